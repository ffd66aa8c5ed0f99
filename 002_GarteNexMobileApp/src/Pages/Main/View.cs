/*
 * Combines the map view and the action-button view into the main page's immutable view value, with
 * both parts set once by the constructor and exposed as Map and Actions. Equality and ordering
 * look at the map first and the actions second. The hash folds the actions in before the map, each
 * through FSharp.Core's generic helpers, so equal parts give equal views and equal hashes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Main;

/// <summary>
/// The main page: the map and the action buttons under it.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for Map, hidden from the debugger so the property shows instead.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Pages.Main.Map.View map;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Pages.Main.Actions.View actions;

    /// <summary>
    /// No null check is made: a null part is kept and later handed as it is to the comparison and
    /// equality helpers.
    /// </summary>
    public View(global::GarteNex.Mobile.App.Pages.Main.Map.View map, global::GarteNex.Mobile.App.Pages.Main.Actions.View actions)
    {
        this.map = map;
        this.actions = actions;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Mobile.App.Pages.Main.Map.View Map => map;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Mobile.App.Pages.Main.Actions.View Actions => actions;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Generic comparer by default; the object overloads cast first, so an argument that is not a
    /// View throws InvalidCastException.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        // If the maps differ, that result is final whatever the actions hold; only equal maps let
        // the video call flag decide.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Map.View>(comp, map, obj.map);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Actions.View>(comp, actions, obj.actions);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Actions come first although they are declared second: from 0 this gives -1640531527 plus
        // the actions hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Actions.View>(comp, actions) + ((hash << 6) + (hash >> 2)));
        // The map's hash is added to the earlier hash shifted left by 6 and right by 2, so the
        // same two hashes in swapped roles would give a different result.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Map.View>(comp, map) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null is unequal, and the actions are compared only once the maps match.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Map.View>(comp, map, obj.map)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Actions.View>(comp, actions, obj.actions);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Map.View>(map, obj.map)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Actions.View>(actions, obj.actions);

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
