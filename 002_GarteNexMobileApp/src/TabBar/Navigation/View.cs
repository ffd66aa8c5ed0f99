/*
 * Holds the tab bar's navigation state as an immutable record of an optional selected item and a
 * connectivity flag. It gives structural equality, hashing and ordering over those two fields.
 * Every comparison, equality and hash overload funnels into a form that takes a comparer, and the
 * parameterless forms supply F#'s generic comparer or equality comparer. Equality and comparison
 * look at the item first and the flag second, while the hash folds them in the reverse order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.TabBar.Navigation;

/// <summary>
/// The tabs: the one of the page shown (if any), and whether to show that some data could not be
/// followed live.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// ValueNone when no tab's page is shown; being a struct option, the none case holds no
    /// reference to check for null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem> navigationItem;

    /// <summary>
    /// True when the connectivity warning should show; as the last field compared, it only
    /// separates views whose items are equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool connectivityIssues;

    /// <summary>
    /// Stores both arguments as given, with no validation.
    /// </summary>
    public View(FSharpValueOption<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem> navigationItem, bool connectivityIssues)
    {
        this.navigationItem = navigationItem;
        this.connectivityIssues = connectivityIssues;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem> NavigationItem => navigationItem;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool ConnectivityIssues => connectivityIssues;

    /// <summary>
    /// Uses F#'s %+A structured printing, so the text lists each field with its name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException for a non-View argument, while a null argument casts to
    /// null and compares as less than this instance.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        // Any instance sorts after null, which is why the result is 1 rather than 0 or -1.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // The item decides the order unless both items compare equal.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem>>(comp, navigationItem, obj.navigationItem);
        if (result != 0)
        {
            return result;
        }
        // Reached only when the items tie.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, connectivityIssues, obj.connectivityIssues);
    }

    /// <summary>
    /// Hashes with the supplied comparer so that structural hashing stays consistent with
    /// Equals(View, IEqualityComparer).
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // From hash 0 the shift terms are 0, so after this step hash is -1640531527 plus the
        // flag's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, connectivityIssues) + ((hash << 6) + (hash >> 2)));
        // That value is shifted and mixed into the item's step, so the same pair always yields the
        // same hash, but changing the fold order would change every hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem>>(comp, navigationItem) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Uses the supplied comparer field by field and stops at the first mismatch; a null obj is
    /// never equal.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem>>(comp, navigationItem, obj.navigationItem)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, connectivityIssues, obj.connectivityIssues);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Uses F#'s equivalence-relation equality, so every value equals itself; it stops at the first
    /// unequal field.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem>>(navigationItem, obj.navigationItem)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<bool>(connectivityIssues, obj.connectivityIssues);

    /// <summary>
    /// Returns false for null or any non-View.
    /// </summary>
    public override bool Equals(object obj) => obj is View other && Equals(other);
}
