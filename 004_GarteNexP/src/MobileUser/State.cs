/*
 * Two immutable value records are defined here, each with structural equality, hashing and
 * ordering: State holds five optional profile values plus a map from AddressKey to AddressValue,
 * and AddressValue pairs an address with an integer order. Both types compare field by field in
 * declaration order and stop at the first difference. Hashes fold the fields through one shared
 * mixing step in reverse order. Each type has two equality paths, one that threads a caller's
 * IEqualityComparer through every field and one that uses generic equality without a comparer.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct State<Address> : IEquatable<State<Address>>, IStructuralEquatable, IComparable<State<Address>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Mixing constant added at every hash-combine step; the same value is used in AddressValue, so
    /// both types mix hashes alike.
    /// </summary>
    private const int HashSeed = -1640531527;

    /// <summary>
    /// Each optional field is a value option, so an absent value is ValueNone rather than null and
    /// takes part in equality, ordering and hashing like any other value.
    /// </summary>
    internal readonly FSharpValueOption<FirstName> firstName;
    internal readonly FSharpValueOption<LastName> lastName;
    internal readonly FSharpValueOption<BirthDate> birthDate;
    internal readonly FSharpValueOption<EmergencyContact> emergencyContact;
    internal readonly FSharpValueOption<UsesGesl> usesGesl;
    /// <summary>
    /// Entries are looked up by AddressKey; the integer order inside each AddressValue is separate
    /// from the map's own key ordering.
    /// </summary>
    internal readonly FSharpMap<GarteNex.Shared.MobileUser.AddressKey, AddressValue<Address>> addresses;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<FirstName> FirstName => firstName;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<LastName> LastName => lastName;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<BirthDate> BirthDate => birthDate;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpValueOption<EmergencyContact> EmergencyContact => emergencyContact;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpValueOption<UsesGesl> UsesGesl => usesGesl;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpMap<GarteNex.Shared.MobileUser.AddressKey, AddressValue<Address>> Addresses => addresses;

    public State(
        FSharpValueOption<FirstName> firstName,
        FSharpValueOption<LastName> lastName,
        FSharpValueOption<BirthDate> birthDate,
        FSharpValueOption<EmergencyContact> emergencyContact,
        FSharpValueOption<UsesGesl> usesGesl,
        FSharpMap<GarteNex.Shared.MobileUser.AddressKey, AddressValue<Address>> addresses)
    {
        this.firstName = firstName;
        this.lastName = lastName;
        this.birthDate = birthDate;
        this.emergencyContact = emergencyContact;
        this.usesGesl = usesGesl;
        this.addresses = addresses;
    }

    /// <summary>
    /// Renders the record through structured printing with the "%+A" format, so the output lists
    /// the record's fields.
    /// </summary>
    public override string ToString()
    {
        var format = new PrintfFormat<FSharpFunc<State<Address>, string>, Unit, string, string, State<Address>>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<State<Address>, string>>(format).Invoke(this);
    }

    public int CompareTo(State<Address> obj) => Compare(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument fails when unboxed to this struct, and an object of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State<Address>)obj);

    public int CompareTo(object obj, IComparer comp) => Compare((State<Address>)obj, comp);

    /// <summary>
    /// Lexicographic order: firstName decides first, and later fields are consulted only on ties,
    /// with the addresses map deciding last through generic comparison.
    /// </summary>
    private int Compare(State<Address> other, IComparer comparer)
    {
        int result = firstName.CompareTo((object)other.firstName, comparer);
        if (result != 0)
        {
            return result;
        }

        result = lastName.CompareTo((object)other.lastName, comparer);
        if (result != 0)
        {
            return result;
        }

        result = birthDate.CompareTo((object)other.birthDate, comparer);
        if (result != 0)
        {
            return result;
        }

        result = emergencyContact.CompareTo((object)other.emergencyContact, comparer);
        if (result != 0)
        {
            return result;
        }

        result = usesGesl.CompareTo((object)other.usesGesl, comparer);
        if (result != 0)
        {
            return result;
        }

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, addresses, other.addresses);
    }

    /// <summary>
    /// Fields are folded from addresses back to firstName, the reverse of the comparison order.
    /// Equal states give equal hashes because every field that equality checks is also hashed.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, addresses));
        hash = CombineHash(hash, usesGesl.GetHashCode(comp));
        hash = CombineHash(hash, emergencyContact.GetHashCode(comp));
        hash = CombineHash(hash, birthDate.GetHashCode(comp));
        hash = CombineHash(hash, lastName.GetHashCode(comp));
        hash = CombineHash(hash, firstName.GetHashCode(comp));
        return hash;
    }

    /// <summary>
    /// Each step shifts the running hash left 6 and right 2 and adds the next value plus HashSeed.
    /// From hash 0 with value 5, the result is HashSeed + 5.
    /// </summary>
    private static int CombineHash(int hash, int value) => HashSeed + (value + ((hash << 6) + (hash >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits at the first unequal field, in the same order Compare uses.
    /// </summary>
    public bool Equals(State<Address> obj, IEqualityComparer comp)
    {
        return firstName.Equals((object)obj.firstName, comp)
            && lastName.Equals((object)obj.lastName, comp)
            && birthDate.Equals((object)obj.birthDate, comp)
            && emergencyContact.Equals((object)obj.emergencyContact, comp)
            && usesGesl.Equals((object)obj.usesGesl, comp)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, addresses, obj.addresses);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Returns false for null or any object that is not a State of the same type argument.
        return obj is State<Address> other && Equals(other, comp);
    }

    /// <summary>
    /// Uses generic equality in its equivalence-relation form for each field rather than the
    /// comparer-based path, so results can differ from Equals(obj, comp) for field values whose
    /// equality depends on that mode.
    /// </summary>
    public bool Equals(State<Address> obj)
    {
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(firstName, obj.firstName)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lastName, obj.lastName)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(birthDate, obj.birthDate)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(emergencyContact, obj.emergencyContact)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(usesGesl, obj.usesGesl)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(addresses, obj.addresses);
    }

    public override bool Equals(object obj)
    {
        return obj is State<Address> other && Equals(other);
    }
}

/// <summary>
/// Stored as a value in State's address map, carrying the address together with its order position.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AddressValue<T> : IEquatable<AddressValue<T>>, IStructuralEquatable, IComparable<AddressValue<T>>, IComparable, IStructuralComparable
{
    private const int HashSeed = -1640531527;

    internal readonly Address<T> address;
    internal readonly int order;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Address<T> Address => address;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int Order => order;

    public AddressValue(Address<T> address, int order)
    {
        this.address = address;
        this.order = order;
    }

    public override string ToString()
    {
        var format = new PrintfFormat<FSharpFunc<AddressValue<T>, string>, Unit, string, string, AddressValue<T>>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AddressValue<T>, string>>(format).Invoke(this);
    }

    public int CompareTo(AddressValue<T> obj) => Compare(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((AddressValue<T>)obj);

    public int CompareTo(object obj, IComparer comp) => Compare((AddressValue<T>)obj, comp);

    private int Compare(AddressValue<T> other, IComparer comparer)
    {
        int result = address.CompareTo((object)other.address, comparer);
        if (result != 0)
        {
            return result;
        }

        // Yields exactly 1, 0 or -1 without subtracting the two orders, which avoids integer
        // overflow. For orders 3 and 5, this gives 0 - 1 = -1.
        return (order > other.order ? 1 : 0) - (order < other.order ? 1 : 0);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Order is hashed first and address second, starting from 0, so the result is the two-step
        // fold of HashSeed steps.
        hash = HashSeed + (order + ((hash << 6) + (hash >> 2)));
        hash = HashSeed + (address.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(AddressValue<T> obj, IEqualityComparer comp)
    {
        // Address equality is checked first and order only if the addresses match.
        return address.Equals(obj.address, comp) && order == obj.order;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is AddressValue<T> other && Equals(other, comp);
    }

    public bool Equals(AddressValue<T> obj)
    {
        // Calls the address's own Equals without a comparer, which mirrors the comparer-free path
        // in State.
        return address.Equals(obj.address) && order == obj.order;
    }

    public override bool Equals(object obj)
    {
        return obj is AddressValue<T> other && Equals(other);
    }
}
