/*
 * Wraps the outcome of building the profile page in a one-case union. That outcome is an
 * FSharpResult whose Ok side is an OkView identified by an initiator key and whose Error side is
 * an ErrorView. NewView builds a value and Item reads the result back. Ordering, equality and
 * hashing are handed in full to the F# library's generic operations on that result, so two pages
 * compare as their results do.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// The profile page: the form for the signed-in user's profile, or the screen shown while it can't
/// be shown.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkView>, global::GarteNex.Mobile.App.Pages.Profile.ErrorView> item;

    [DebuggerNonUserCode]
    internal View(FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkView>, global::GarteNex.Mobile.App.Pages.Profile.ErrorView> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static View NewView(FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkView>, global::GarteNex.Mobile.App.Pages.Profile.ErrorView> item) => new(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => 0;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkView>, global::GarteNex.Mobile.App.Pages.Profile.ErrorView> Item => item;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the library's generic comparer; the IComparer overload lets a caller pass another.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An argument of another type throws InvalidCastException from the cast; null becomes a null
    /// View and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    private int CompareTo(View obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        // With one case there is no tag to compare first, so the wrapped results alone decide the
        // order.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkView>, global::GarteNex.Mobile.App.Pages.Profile.ErrorView>>(comp, item, obj.item);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // With hash starting at 0 the shift terms vanish, so the result is the fixed constant plus
        // the wrapped result's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkView>, global::GarteNex.Mobile.App.Pages.Profile.ErrorView>>(comp, item) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Uses the passed comparer on the wrapped result; a null View is never equal.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkView>, global::GarteNex.Mobile.App.Pages.Profile.ErrorView>>(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Uses the library's equivalence-relation equality on the wrapped result rather than a passed
    /// comparer.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.Initiator.Key, global::GarteNex.Mobile.App.Pages.Profile.OkView>, global::GarteNex.Mobile.App.Pages.Profile.ErrorView>>(item, obj.item);

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
