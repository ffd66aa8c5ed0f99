/*
 * Holds one Georgian address while it is being entered, as three form inputs: region, district and
 * the remaining free text. An instance never changes after construction. Append builds a new one
 * by merging each pair of inputs through FormInput.Append, and Empty fills all three from
 * Monoid.Empty. Equality, hashing and ordering all go field by field over the same three inputs,
 * so instances with equal inputs are equal, hash alike and sort as equal. InputModule builds these
 * inside an AddressExistingInput, replacing one of the three inputs and taking the other two from
 * an empty address.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// What was entered for a Georgian address: its region, its district and the rest of it.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class GeorgianAddressInput : IEquatable<GeorgianAddressInput>, IStructuralEquatable, IComparable<GeorgianAddressInput>, IComparable, IStructuralComparable, global::GarteNex.Platform.Domain.IMonoid<GeorgianAddressInput>
{
    /// <summary>
    /// Region input, read through RegionInput; it is hidden from the debugger so that only the
    /// property appears there.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>>> cwk;

    /// <summary>
    /// District input behind DistrictInput; it is stored apart from the region, and nothing here
    /// checks that the district belongs to the chosen region.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>>> cwl;

    /// <summary>
    /// Free-text input for the rest of the address, behind DetailsInput; it holds a string, not a
    /// typed value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> cwm;

    /// <summary>
    /// Stores the three inputs as given and checks none of them; the comparison, hashing and
    /// equality members below read these fields directly.
    /// </summary>
    public GeorgianAddressInput(global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>>> cwk, global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>>> cwl, global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> cwm)
    {
        this.cwk = cwk;
        this.cwl = cwl;
        this.cwm = cwm;
    }

    /// <summary>
    /// CompilationMapping index 0 marks the region as the first field for F# reflection and for the
    /// %A printing in ToString; the indexes follow constructor order and must move with it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>>> RegionInput => cwk;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>>> DistrictInput => cwl;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> DetailsInput => cwm;

    /// <summary>
    /// Nothing entered in any field.
    /// </summary>
    public static GeorgianAddressInput Empty => new GeorgianAddressInput(global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>>>>(), global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>>>>(), global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>());

    /// <summary>
    /// Field by field, what m2 holds wins over m1.
    /// </summary>
    public static GeorgianAddressInput Append(GeorgianAddressInput m1, GeorgianAddressInput m2) => new GeorgianAddressInput(global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>>>.Append(m1.cwk, m2.cwk), global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>>>.Append(m1.cwl, m2.cwl), global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>.Append(m1.cwm, m2.cwm));

    /// <summary>
    /// Uses F# structured formatting through printf's %A with the + flag, so the text shows the
    /// three fields by name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GeorgianAddressInput, string>, Unit, string, string, GeorgianAddressInput>("%+A")).Invoke(this);

    /// <summary>
    /// Uses F#'s generic comparer, which orders the nested form inputs by their own comparison.
    /// </summary>
    public int CompareTo(GeorgianAddressInput obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An object of another type makes the cast throw InvalidCastException; null passes the cast
    /// and then compares as 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((GeorgianAddressInput)obj);

    /// <summary>
    /// Same casting rules as the single-argument overload, but the caller's comparer is passed on
    /// to each field comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((GeorgianAddressInput)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(GeorgianAddressInput obj, IComparer comp)
    {
        if (obj is null)
        {
            // Any instance sorts after null.
            return 1;
        }
        int result;
        // Example: two addresses in different regions are ordered by region alone, whatever their
        // districts or details hold.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>>>>(comp, cwk, obj.cwk);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>>>>(comp, cwl, obj.cwl);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cwm, obj.cwm);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Each step computes hash = -1640531527 + (fieldHash + (hash << 6) + (hash >> 2)),
        // starting from 0 and taking the fields in reverse order: details, district, then region.
        // The details hash is mixed by two more steps, while the region hash is added at the last
        // step without further mixing.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cwm) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>>>>(comp, cwl) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>>>>(comp, cwk) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Delegates to the comparer-taking overload with F#'s generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null gives false. The fields are checked region first with the comparer passed in, and the
    /// check stops at the first pair that differs.
    /// </summary>
    public bool Equals(GeorgianAddressInput obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>>>>(comp, cwk, obj.cwk)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>>>>(comp, cwl, obj.cwl)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cwm, obj.cwm);

    /// <summary>
    /// Null or an object of another type gives false rather than throwing, unlike
    /// CompareTo(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is GeorgianAddressInput other && Equals(other, comp);

    /// <summary>
    /// Takes no comparer: each field uses F#'s ER (equivalence-relation) equality rather than a
    /// caller's comparer.
    /// </summary>
    public bool Equals(GeorgianAddressInput obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.Region>>>>(cwk, obj.cwk)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.GeorgianAddressModule.District>>>>(cwl, obj.cwl)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(cwm, obj.cwm);

    public override bool Equals(object obj) => obj is GeorgianAddressInput other && Equals(other);
}
