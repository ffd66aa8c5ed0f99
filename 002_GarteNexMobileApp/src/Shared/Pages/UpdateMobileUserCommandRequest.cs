/*
 * Carries one profile update as an immutable record. Five fields say how the first name, last
 * name, birth date, emergency contact and the UsesGesl value change, each as an UpdateMethod over
 * an optional value, and a list pairs address keys with optional addresses. The constructor stores
 * its six arguments in cso through cst, in order, and the public properties read them back.
 * Comparison and equality visit the fields from first to last, while hashing folds them from last
 * to first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.P.MobileUser;
using Microsoft.FSharp.Collections;

namespace GarteNex.Mobile.App.Shared.Pages;

/// <summary>
/// The profile form sent to the server: how each field changes, and the addresses to set
/// (ValueSome) or remove (ValueNone).
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class UpdateMobileUserCommandRequest : IEquatable<UpdateMobileUserCommandRequest>, IStructuralEquatable, IComparable<UpdateMobileUserCommandRequest>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Holds the firstName argument, read through FirstName. It is the first key of comparison and
    /// the last field mixed into the hash.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly UpdateMethod<FSharpValueOption<FirstName>> cso;

    /// <summary>
    /// Holds the lastName argument, read through LastName; it is the second key of comparison.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly UpdateMethod<FSharpValueOption<LastName>> csp;

    /// <summary>
    /// Holds the birthDate argument, read through BirthDate; it is the third key of comparison.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly UpdateMethod<FSharpValueOption<BirthDate>> csq;

    /// <summary>
    /// Holds the emergencyContact argument, read through EmergencyContact; it is the fourth key of
    /// comparison.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly UpdateMethod<FSharpValueOption<EmergencyContact>> csr;

    /// <summary>
    /// Holds the usesGesl argument, read through UsesGesl; it is the fifth key of comparison.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly UpdateMethod<FSharpValueOption<UsesGesl>> css;

    /// <summary>
    /// Holds the addresses argument, read through Addresses. It is the last key of comparison and
    /// the first field mixed into the hash. As an F# list it is compared element by element, so the
    /// order of entries matters for both comparison and equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<Address<GarteNex.Shared.GeorgianAddress>>>> cst;

    /// <summary>
    /// Stores each argument exactly as passed, without validation.
    /// </summary>
    public UpdateMobileUserCommandRequest(UpdateMethod<FSharpValueOption<FirstName>> firstName, UpdateMethod<FSharpValueOption<LastName>> lastName, UpdateMethod<FSharpValueOption<BirthDate>> birthDate, UpdateMethod<FSharpValueOption<EmergencyContact>> emergencyContact, UpdateMethod<FSharpValueOption<UsesGesl>> usesGesl, FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<Address<GarteNex.Shared.GeorgianAddress>>>> addresses)
    {
        this.cso = firstName;
        this.csp = lastName;
        this.csq = birthDate;
        this.csr = emergencyContact;
        this.css = usesGesl;
        this.cst = addresses;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public UpdateMethod<FSharpValueOption<FirstName>> FirstName => cso;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public UpdateMethod<FSharpValueOption<LastName>> LastName => csp;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public UpdateMethod<FSharpValueOption<BirthDate>> BirthDate => csq;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public UpdateMethod<FSharpValueOption<EmergencyContact>> EmergencyContact => csr;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public UpdateMethod<FSharpValueOption<UsesGesl>> UsesGesl => css;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<Address<GarteNex.Shared.GeorgianAddress>>>> Addresses => cst;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateMobileUserCommandRequest, string>, Unit, string, string, UpdateMobileUserCommandRequest>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the library's generic comparer for every field.
    /// </summary>
    public int CompareTo(UpdateMobileUserCommandRequest obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((UpdateMobileUserCommandRequest)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((UpdateMobileUserCommandRequest)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(UpdateMobileUserCommandRequest obj, IComparer comp)
    {
        // A null argument sorts first, so any request compares as greater than null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<UpdateMethod<FSharpValueOption<FirstName>>>(comp, cso, obj.cso);
        if (result != 0)
        {
            return result;
        }
        // For example, if the FirstName fields tie and LastName compares as -1, the method returns
        // -1 without looking at BirthDate or any later field.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<UpdateMethod<FSharpValueOption<LastName>>>(comp, csp, obj.csp);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<UpdateMethod<FSharpValueOption<BirthDate>>>(comp, csq, obj.csq);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<UpdateMethod<FSharpValueOption<EmergencyContact>>>(comp, csr, obj.csr);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<UpdateMethod<FSharpValueOption<UsesGesl>>>(comp, css, obj.css);
        if (result != 0)
        {
            return result;
        }
        // Reached only when all five UpdateMethod fields tie; the address lists then decide the
        // result.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<Address<GarteNex.Shared.GeorgianAddress>>>>>(comp, cst, obj.cst);
    }

    /// <summary>
    /// Folds the fields from cst back to cso. Each step sets hash to -1640531527 plus the field's
    /// hash plus (hash &lt;&lt; 6) + (hash &gt;&gt; 2) of the running value. After the first step,
    /// hash is -1640531527 plus the hash of cst. With a running value of 8, for example, the shift
    /// term would be 512 + 2 = 514. Because earlier results are shifted, swapping two field values
    /// generally changes the result.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<Address<GarteNex.Shared.GeorgianAddress>>>>>(comp, cst) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<UpdateMethod<FSharpValueOption<UsesGesl>>>(comp, css) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<UpdateMethod<FSharpValueOption<EmergencyContact>>>(comp, csr) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<UpdateMethod<FSharpValueOption<BirthDate>>>(comp, csq) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<UpdateMethod<FSharpValueOption<LastName>>>(comp, csp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<UpdateMethod<FSharpValueOption<FirstName>>>(comp, cso) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits in field order: it returns false at the first field that differs under comp,
    /// or at once for null.
    /// </summary>
    public bool Equals(UpdateMobileUserCommandRequest obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<UpdateMethod<FSharpValueOption<FirstName>>>(comp, cso, obj.cso)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<UpdateMethod<FSharpValueOption<LastName>>>(comp, csp, obj.csp)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<UpdateMethod<FSharpValueOption<BirthDate>>>(comp, csq, obj.csq)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<UpdateMethod<FSharpValueOption<EmergencyContact>>>(comp, csr, obj.csr)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<UpdateMethod<FSharpValueOption<UsesGesl>>>(comp, css, obj.css)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<Address<GarteNex.Shared.GeorgianAddress>>>>>(comp, cst, obj.cst);

    public bool Equals(object obj, IEqualityComparer comp) => obj is UpdateMobileUserCommandRequest other && Equals(other, comp);

    /// <summary>
    /// Keeps the same order and null rule as the comparer overload but uses the library's ER
    /// equality per field; Equals(object) goes through here.
    /// </summary>
    public bool Equals(UpdateMobileUserCommandRequest obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<UpdateMethod<FSharpValueOption<FirstName>>>(cso, obj.cso)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<UpdateMethod<FSharpValueOption<LastName>>>(csp, obj.csp)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<UpdateMethod<FSharpValueOption<BirthDate>>>(csq, obj.csq)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<UpdateMethod<FSharpValueOption<EmergencyContact>>>(csr, obj.csr)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<UpdateMethod<FSharpValueOption<UsesGesl>>>(css, obj.css)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<Address<GarteNex.Shared.GeorgianAddress>>>>>(cst, obj.cst);

    /// <summary>
    /// Any object that is not an UpdateMobileUserCommandRequest, including null, yields false.
    /// </summary>
    public override bool Equals(object obj) => obj is UpdateMobileUserCommandRequest other && Equals(other);
}
