/*
 * Holds the signed-in screen as an immutable pair of a body view and a tab bar view, set once by
 * the constructor and read through Body and TabBar. Equality, ordering and hashing are structural,
 * passing each field to FSharp.Core's generic helpers, so two instances built from equal parts are
 * equal and hash alike. Ordering looks at the body first and falls back to the tab bar, while the
 * hash mixes the tab bar in before the body.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

/// <summary>
/// The signed-in screen: the page and the tab bar.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class OkView : IEquatable<OkView>, IStructuralEquatable, IComparable<OkView>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing store for Body, hidden from the debugger's field list so that only the property
    /// shows.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Body.View body;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.TabBar.View tabBar;

    /// <summary>
    /// Stores both parts as given with no null check, so whatever is passed here later reaches the
    /// comparison and equality helpers unchanged.
    /// </summary>
    public OkView(global::GarteNex.Mobile.App.Body.View body, global::GarteNex.Mobile.App.TabBar.View tabBar)
    {
        this.body = body;
        this.tabBar = tabBar;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Mobile.App.Body.View Body => body;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Mobile.App.TabBar.View TabBar => tabBar;

    /// <summary>
    /// Renders with FSharp.Core's structured %+A format, so the text lists the record's fields
    /// rather than only the type name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OkView, string>, Unit, string, string, OkView>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the generic comparer when the caller supplies none; the object overloads cast first, so
    /// a null argument passes through as a null OkView while an argument of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(OkView obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((OkView)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((OkView)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(OkView obj, IComparer comp)
    {
        // Any instance sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // For example, if the bodies compare as -1, then -1 is returned at once and the tab bars
        // are never examined.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Body.View>(comp, body, obj.body);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.TabBar.View>(comp, tabBar, obj.tabBar);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // The tab bar is folded in first although it is declared second; starting from 0 the shift
        // terms add nothing, so after this line hash is -1640531527 plus the tab bar's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.TabBar.View>(comp, tabBar) + ((hash << 6) + (hash >> 2)));
        // The body's hash is added to the previous hash shifted left by 6 and right by 2, so the
        // result depends on which part holds which value.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Body.View>(comp, body) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null argument gives false, and the tab bars are compared only after the bodies match.
    /// </summary>
    public bool Equals(OkView obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Body.View>(comp, body, obj.body)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.TabBar.View>(comp, tabBar, obj.tabBar);

    public bool Equals(object obj, IEqualityComparer comp) => obj is OkView other && Equals(other, comp);

    /// <summary>
    /// Applies the same field-by-field test through the ER helpers, which take no comparer
    /// argument.
    /// </summary>
    public bool Equals(OkView obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Body.View>(body, obj.body)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.TabBar.View>(tabBar, obj.tabBar);

    public override bool Equals(object obj) => obj is OkView other && Equals(other);
}
