/*
 * Holds the domestic violence topic's view as a one-field F# record struct wrapping an optional
 * DomesticViolence page. Equality, hashing and ordering all defer to F# generic operations on that
 * single field. Because FSharpValueOption defaults to ValueNone, default(View) stands for the
 * topic list.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence;

/// <summary>
/// The domestic violence topic: the page chosen in it, or ValueNone for its list.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolence> domesticViolenceOption;

    public View(FSharpValueOption<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolence> domesticViolenceOption)
    {
        this.domesticViolenceOption = domesticViolenceOption;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolence> DomesticViolenceOption => domesticViolenceOption;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing null into this struct throws NullReferenceException, and a boxed value of another
    /// type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        int result;
        // With a single field, the result is just the generic comparison of the two options
        // through comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolence>>(comp, domesticViolenceOption, obj.domesticViolenceOption);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Hash starts at 0, so the shift term adds nothing: a field hash of 5 gives -1640531527 +
        // 5 = -1640531522.
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolence>>(comp, domesticViolenceOption) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Uses the same generic comparer as the equality path, so values that are equal hash alike.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(View obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolence>>(comp, domesticViolenceOption, obj.domesticViolenceOption);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Uses F# equivalence-relation equality, under which NaN equals NaN; the comparer overload
    /// leaves that choice to comp.
    /// </summary>
    public bool Equals(View obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolence>>(domesticViolenceOption, obj.domesticViolenceOption);

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
