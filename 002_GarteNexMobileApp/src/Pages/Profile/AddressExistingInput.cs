/*
 * Holds the raw input for one address as an immutable record of four fields: the address type and
 * the map location, each wrapped in FormInput, the Georgian address input, and an MVOption<int>
 * exposed as addressAdditionalCode. Empty builds each field from Monoid.Empty for its type. Append
 * combines two records by calling each field type's own Append with m1's field first, so how two
 * values merge is decided inside those field types and not here. Equality, ordering and hashing
 * are structural over the four fields and go through FSharp.Core's generic intrinsics, either with
 * a comparer the caller supplies or with the library's default one. Two records are equal only
 * when all four fields are.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// What was entered for one address: its type, the address, its place on the map, and its order
/// among the addresses added.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AddressExistingInput : IEquatable<AddressExistingInput>, IStructuralEquatable, IComparable<AddressExistingInput>, IComparable, IStructuralComparable, global::GarteNex.Platform.Domain.IMonoid<AddressExistingInput>
{
    /// <summary>
    /// Backs addressType; both CompareTo and Equals test it first, so a difference here settles
    /// them before any other field is looked at.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>>> cwn;

    /// <summary>
    /// Backs addressRepresentationGeorgian; unlike cwn and cwp it has no FormInput or MVOption
    /// wrapper, so its empty value and append behaviour come from GeorgianAddressInput itself.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput cwo;

    /// <summary>
    /// Backs geolocation; the innermost FSharpValueOption can itself be ValueNone, so a location
    /// can be absent inside the wrappers as well.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.Geolocation>>> cwp;

    /// <summary>
    /// Backs addressAdditionalCode; like cwo it is not wrapped in FormInput, and it is the last
    /// field compared and tested for equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Domain.MVOption<int> cwq;

    /// <summary>
    /// Stores the four arguments as given, with no validation of its own.
    /// </summary>
    public AddressExistingInput(global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>>> cwn, global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput cwo, global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.Geolocation>>> cwp, global::GarteNex.Platform.Domain.MVOption<int> cwq)
    {
        this.cwn = cwn;
        this.cwo = cwo;
        this.cwp = cwp;
        this.cwq = cwq;
    }

    /// <summary>
    /// Read-only accessors over the fields: a record never changes after construction, so changing
    /// one field means building a new instance, for example through Append.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>>> addressType => cwn;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput addressRepresentationGeorgian => cwo;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.Geolocation>>> geolocation => cwp;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public global::GarteNex.Platform.Domain.MVOption<int> addressAdditionalCode => cwq;

    /// <summary>
    /// Nothing entered in any field.
    /// </summary>
    public static AddressExistingInput Empty => new AddressExistingInput(global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>>>>(), global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput>(), global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.Geolocation>>>>(), global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Domain.MVOption<int>>());

    /// <summary>
    /// Field by field, what m2 holds wins over m1.
    /// </summary>
    public static AddressExistingInput Append(AddressExistingInput m1, AddressExistingInput m2) => new AddressExistingInput(global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>>>.Append(m1.cwn, m2.cwn), global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput.Append(m1.cwo, m2.cwo), global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.Geolocation>>>.Append(m1.cwp, m2.cwp), global::GarteNex.Platform.Domain.MVOption<int>.Append(m1.cwq, m2.cwq));

    /// <summary>
    /// Prints through F#'s structured %A formatting with the + flag, so the text depends on how
    /// each field type formats itself.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AddressExistingInput, string>, Unit, string, string, AddressExistingInput>("%+A")).Invoke(this);

    /// <summary>
    /// Falls back to FSharp.Core's generic comparer, so callers without their own comparer get the
    /// same field-by-field order.
    /// </summary>
    public int CompareTo(AddressExistingInput obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type; a null argument passes
    /// the cast and reaches the null check, which returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AddressExistingInput)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((AddressExistingInput)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(AddressExistingInput obj, IComparer comp)
    {
        // A null other record counts as smaller, so this instance compares as greater.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // The address type decides first: two records whose types differ are ordered by type even
        // when their later fields would order them the other way.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>>>>(comp, cwn, obj.cwn);
        // Any non-zero result ends the comparison here; the same early return follows each later
        // field.
        if (result != 0)
        {
            return result;
        }
        // Reached only when the address types tie.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput>(comp, cwo, obj.cwo);
        if (result != 0)
        {
            return result;
        }
        // Reached only when both the type and the Georgian address tie.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.Geolocation>>>>(comp, cwp, obj.cwp);
        if (result != 0)
        {
            return result;
        }
        // The additional code breaks the last tie; if it is equal too, the records compare as 0.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Domain.MVOption<int>>(comp, cwq, obj.cwq);
    }

    /// <summary>
    /// Mixes the four field hashes into one int, visiting the fields in reverse declaration order,
    /// cwq first and cwn last.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Each step adds the field's hash, the constant -1640531527 and (hash << 6) + (hash >> 2)
        // of the running value; on this first step hash is 0, so the result is just -1640531527
        // plus the hash of cwq. In an unchecked context the sums wrap instead of throwing.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Domain.MVOption<int>>(comp, cwq) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.Geolocation>>>>(comp, cwp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput>(comp, cwo) + ((hash << 6) + (hash >> 2)));
        // Since each step shifts the previous result, swapping the values of two fields generally
        // changes the final hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>>>>(comp, cwn) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Uses FSharp.Core's generic equality comparer when none is given.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first field that differs, testing in the same order as CompareTo; a null other
    /// record is never equal.
    /// </summary>
    public bool Equals(AddressExistingInput obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>>>>(comp, cwn, obj.cwn)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput>(comp, cwo, obj.cwo)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.Geolocation>>>>(comp, cwp, obj.cwp)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Domain.MVOption<int>>(comp, cwq, obj.cwq);

    /// <summary>
    /// Unlike CompareTo(object), an object of another type yields false instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is AddressExistingInput other && Equals(other, comp);

    /// <summary>
    /// Same four checks in the same order, but through FSharp.Core's ER equality intrinsic, which
    /// takes no comparer.
    /// </summary>
    public bool Equals(AddressExistingInput obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.AddressType>>>>(cwn, obj.cwn)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput>(cwo, obj.cwo)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.Shared.Geolocation>>>>(cwp, obj.cwp)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Domain.MVOption<int>>(cwq, obj.cwq);

    /// <summary>
    /// False for null and for any object that is not an AddressExistingInput.
    /// </summary>
    public override bool Equals(object obj) => obj is AddressExistingInput other && Equals(other);
}
