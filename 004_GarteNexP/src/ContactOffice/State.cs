/*
 * Holds a contact office's state as an immutable value: an optional name, a set of tag strings and
 * two sets of phone numbers, one private and one public. Equality, ordering and hashing are all
 * structural over these four fields. Comparison walks the fields in declaration order and stops at
 * the first difference, while the hash folds them in reverse order. ToString prints the whole
 * record with F#'s "%+A" format, which includes field names.
 */
using System;
using System.Collections;
using GarteNex.Shared;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
{
    /// <summary>
    /// A value option, so a missing name is ValueNone and is never signalled by null.
    /// </summary>
    internal readonly FSharpValueOption<string> name;
    internal readonly FSharpSet<string> tags;
    internal readonly FSharpSet<PhoneNumber> privatePhoneNumbers;
    internal readonly FSharpSet<PhoneNumber> publicPhoneNumbers;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<string> Name => name;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpSet<string> Tags => tags;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpSet<PhoneNumber> PrivatePhoneNumbers => privatePhoneNumbers;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpSet<PhoneNumber> PublicPhoneNumbers => publicPhoneNumbers;

    /// <summary>
    /// Stores the arguments without checks, so nothing here stops one phone number from being in
    /// both the private and the public set.
    /// </summary>
    public State(FSharpValueOption<string> name, FSharpSet<string> tags, FSharpSet<PhoneNumber> privatePhoneNumbers, FSharpSet<PhoneNumber> publicPhoneNumbers)
    {
        this.name = name;
        this.tags = tags;
        this.privatePhoneNumbers = privatePhoneNumbers;
        this.publicPhoneNumbers = publicPhoneNumbers;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<State, string>>(
            new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    public int CompareTo(State obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((State)obj);

    /// <summary>
    /// Lexicographic ordering by field. For example, with equal names, tags {"a"} against {"b"}
    /// decides the result, and neither phone set is compared. A non-State argument makes the cast
    /// throw.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (State)obj;

        int result = name.CompareTo(other.name, comp);
        if (result != 0)
        {
            return result;
        }

        // Set comparison goes through the generic comparer, so the result follows the element
        // ordering under comp.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, tags, other.tags);
        if (result != 0)
        {
            return result;
        }

        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, privatePhoneNumbers, other.privatePhoneNumbers);
        if (result != 0)
        {
            return result;
        }

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, publicPhoneNumbers, other.publicPhoneNumbers);
    }

    /// <summary>
    /// Mixes each field into the running hash with shifts of 6 and 2 and a constant, starting from
    /// the public phone numbers and ending with the name. Because each step depends on the previous
    /// one, the same values in different fields give different hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, publicPhoneNumbers) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, privatePhoneNumbers) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, tags) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (name.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Uses the same comp for every field, so states that are equal here also hash alike under
    /// GetHashCode(comp).
    /// </summary>
    public bool Equals(State obj, IEqualityComparer comp) =>
        name.Equals(obj.name, comp)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, tags, obj.tags)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, privatePhoneNumbers, obj.privatePhoneNumbers)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, publicPhoneNumbers, obj.publicPhoneNumbers);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// Uses F# equivalence-relation equality without an external comparer. This is the path taken
    /// through IEquatable and by the override below.
    /// </summary>
    public bool Equals(State obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(name, obj.name)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(tags, obj.tags)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(privatePhoneNumbers, obj.privatePhoneNumbers)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(publicPhoneNumbers, obj.publicPhoneNumbers);

    /// <summary>
    /// Returns false for null or any non-State value rather than throwing, unlike
    /// CompareTo(object).
    /// </summary>
    public override bool Equals(object obj) => obj is State other && Equals(other);
}
