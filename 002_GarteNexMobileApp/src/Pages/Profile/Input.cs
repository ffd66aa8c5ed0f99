/*
 * Holds everything entered in the profile form: first and last name, birth date, emergency
 * contact, the UsesGesl answer, and the addresses as a MonoidMap from AddressKey to AddressInput.
 * An instance never changes. InputModule builds one holding a single field and takes the rest from
 * Empty. Append pairs each field with its counterpart through that field type's own Append. The
 * five plain fields are FormInput values over MVOption, and the addresses are appended as one map
 * by MonoidMap.Append. Equality, hashing and ordering go field by field over all six fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// What was entered in the profile form, field by field; a field left alone holds nothing.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Input : IEquatable<Input>, IStructuralEquatable, IComparable<Input>, IComparable, IStructuralComparable, global::GarteNex.Platform.Domain.IMonoid<Input>
{
    /// <summary>
    /// First-name text behind FirstName; InputModule reads and replaces it directly as cxd.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> cxd;

    /// <summary>
    /// Last-name text behind LastName, read directly by InputModule as cxe.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> cxe;

    /// <summary>
    /// Birth date behind BirthDate; it holds a value option of BirthDate rather than text.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>> cxf;

    /// <summary>
    /// Emergency-contact text behind EmergencyContact, kept as a raw string; the typed
    /// EmergencyContact exists only in the result of its entry's validation.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> cxg;

    /// <summary>
    /// UsesGesl answer behind UsesGesl, held as a value option so that having no answer can be
    /// represented.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>> cxh;

    /// <summary>
    /// Addresses by AddressKey. InputModule reads cxi.Item as the underlying F# map and changes one
    /// address at a time through a map holding that key alone.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Domain.MonoidMap<global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Mobile.App.Pages.Profile.AddressInput> cxi;

    /// <summary>
    /// Stores the six inputs as given, in field order, and checks none of them. InputModule calls
    /// it with five fields copied from another instance to replace just one.
    /// </summary>
    public Input(global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> cxd, global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> cxe, global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>> cxf, global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> cxg, global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>> cxh, global::GarteNex.Platform.Domain.MonoidMap<global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Mobile.App.Pages.Profile.AddressInput> cxi)
    {
        this.cxd = cxd;
        this.cxe = cxe;
        this.cxf = cxf;
        this.cxg = cxg;
        this.cxh = cxh;
        this.cxi = cxi;
    }

    /// <summary>
    /// CompilationMapping indexes 0 to 5 give F# reflection and the %A printing the field order;
    /// they must follow constructor order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> FirstName => cxd;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> LastName => cxe;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>> BirthDate => cxf;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>> EmergencyContact => cxg;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>> UsesGesl => cxh;

    /// <summary>
    /// Index 5: the addresses come last, so they are compared last and hashed first.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public global::GarteNex.Platform.Domain.MonoidMap<global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Mobile.App.Pages.Profile.AddressInput> Addresses => cxi;

    /// <summary>
    /// Nothing entered in any field.
    /// </summary>
    public static Input Empty => new Input(global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(), global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(), global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>>>(), global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(), global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>>>(), global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Domain.MonoidMap<global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Mobile.App.Pages.Profile.AddressInput>>());

    /// <summary>
    /// Field by field, what m2 holds wins over m1.
    /// </summary>
    public static Input Append(Input m1, Input m2) => new Input(global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>.Append(m1.cxd, m2.cxd), global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>.Append(m1.cxe, m2.cxe), global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>>.Append(m1.cxf, m2.cxf), global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>.Append(m1.cxg, m2.cxg), global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>>.Append(m1.cxh, m2.cxh), global::GarteNex.Platform.Domain.MonoidMap<global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Mobile.App.Pages.Profile.AddressInput>.Append(m1.cxi, m2.cxi));

    /// <summary>
    /// F# structured formatting via %A with the + flag; it prints all six fields by name, the
    /// address map included.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Input, string>, Unit, string, string, Input>("%+A")).Invoke(this);

    /// <summary>
    /// Uses F#'s generic comparer for every field, the address map included.
    /// </summary>
    public int CompareTo(Input obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Another type throws InvalidCastException at the cast; null compares as 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Input)obj);

    /// <summary>
    /// Same casting rules, with the caller's comparer passed on to each field.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((Input)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(Input obj, IComparer comp)
    {
        if (obj is null)
        {
            // Any instance sorts after null.
            return 1;
        }
        int result;
        // Example: two inputs with the same first and last names but different birth dates pass
        // the first two checks with 0, and the birth-date comparison decides.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cxd, obj.cxd);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cxe, obj.cxe);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>>>(comp, cxf, obj.cxf);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cxg, obj.cxg);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>>>(comp, cxh, obj.cxh);
        if (result != 0)
        {
            return result;
        }
        // The address maps are compared only when all five plain fields tie.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Domain.MonoidMap<global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Mobile.App.Pages.Profile.AddressInput>>(comp, cxi, obj.cxi);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Folds the six field hashes in reverse order, addresses first and first name last. Each
        // step computes -1640531527 + (fieldHash + (hash << 6) + (hash >> 2)), starting from hash
        // = 0.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Domain.MonoidMap<global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Mobile.App.Pages.Profile.AddressInput>>(comp, cxi) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>>>(comp, cxh) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cxg) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>>>(comp, cxf) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cxe) + ((hash << 6) + (hash >> 2)));
        // The first name is added without mixing at the last step. Two inputs that differ only in
        // first name therefore end with totals that differ by exactly the difference of their
        // first-name hashes, in int arithmetic.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cxd) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Delegates to the comparer-taking overload with F#'s generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null gives false. The six fields are checked in declaration order with the caller's
    /// comparer, stopping at the first pair that differs, so two inputs with different first names
    /// never reach the address maps.
    /// </summary>
    public bool Equals(Input obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cxd, obj.cxd)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cxe, obj.cxe)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>>>(comp, cxf, obj.cxf)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(comp, cxg, obj.cxg)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>>>(comp, cxh, obj.cxh)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Domain.MonoidMap<global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Mobile.App.Pages.Profile.AddressInput>>(comp, cxi, obj.cxi);

    /// <summary>
    /// Null or another type gives false instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Input other && Equals(other, comp);

    /// <summary>
    /// No comparer argument: each field, the address map included, uses F#'s ER
    /// (equivalence-relation) equality, again stopping at the first difference.
    /// </summary>
    public bool Equals(Input obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(cxd, obj.cxd)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(cxe, obj.cxe)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.BirthDate>>>>(cxf, obj.cxf)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<string>>>(cxg, obj.cxg)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.FormInput<global::GarteNex.Platform.Domain.MVOption<FSharpValueOption<global::GarteNex.P.MobileUser.UsesGesl>>>>(cxh, obj.cxh)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Domain.MonoidMap<global::GarteNex.Shared.MobileUser.AddressKey, global::GarteNex.Mobile.App.Pages.Profile.AddressInput>>(cxi, obj.cxi);

    public override bool Equals(object obj) => obj is Input other && Equals(other);
}
