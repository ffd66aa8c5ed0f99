/*
 * Carries one requested change to a profile as an immutable record: five per-field update choices
 * and a list of address edits, all fixed by the constructor. Equality, hashing and ordering are
 * structural over all six fields. Comparison and equality go in declaration order and stop at the
 * first difference, while hashing folds the fields in reverse. Nothing here checks the values or
 * looks at stored state.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;

namespace GarteNex.P.MobileUser
{
    /// <summary>
    /// A change to a user's profile: how each of the five fields is treated, and the addresses to
    /// set (ValueSome) or remove (ValueNone) by key. Addresses not listed stay as they are.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct UpdateCommand<Address> : IEquatable<UpdateCommand<Address>>, IStructuralEquatable, IComparable<UpdateCommand<Address>>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Wraps a value option, so three requests are possible: keep the stored first name, set it
        /// with ValueSome, or clear it with ValueNone. UpdateMethod is a class, so in a default
        /// UpdateCommand this field and the four below are null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly UpdateMethod<FSharpValueOption<FirstName>> firstName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly UpdateMethod<FSharpValueOption<LastName>> lastName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly UpdateMethod<FSharpValueOption<BirthDate>> birthDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly UpdateMethod<FSharpValueOption<EmergencyContact>> emergencyContact;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly UpdateMethod<FSharpValueOption<UsesGesl>> usesGesl;

        /// <summary>
        /// The list order counts: the same entries in another order make a command that is not
        /// Equal to this one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Identified<AddressKey, FSharpValueOption<Address<Address>>>> addresses;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public UpdateMethod<FSharpValueOption<FirstName>> FirstName => firstName;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public UpdateMethod<FSharpValueOption<LastName>> LastName => lastName;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public UpdateMethod<FSharpValueOption<BirthDate>> BirthDate => birthDate;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public UpdateMethod<FSharpValueOption<EmergencyContact>> EmergencyContact => emergencyContact;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public UpdateMethod<FSharpValueOption<UsesGesl>> UsesGesl => usesGesl;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpList<Identified<AddressKey, FSharpValueOption<Address<Address>>>> Addresses => addresses;

        /// <summary>
        /// Stores the six values as given. Null is accepted for any of them, and no field is
        /// checked against another.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UpdateCommand<>))]
        public UpdateCommand(
            UpdateMethod<FSharpValueOption<FirstName>> firstName,
            UpdateMethod<FSharpValueOption<LastName>> lastName,
            UpdateMethod<FSharpValueOption<BirthDate>> birthDate,
            UpdateMethod<FSharpValueOption<EmergencyContact>> emergencyContact,
            UpdateMethod<FSharpValueOption<UsesGesl>> usesGesl,
            FSharpList<Identified<AddressKey, FSharpValueOption<Address<Address>>>> addresses)
        {
            this.firstName = firstName;
            this.lastName = lastName;
            this.birthDate = birthDate;
            this.emergencyContact = emergencyContact;
            this.usesGesl = usesGesl;
            this.addresses = addresses;
        }

        /// <summary>
        /// F# "%+A" formatting prints the record with each field name and value.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateCommand<Address>, string>, Unit, string, string, UpdateCommand<Address>>("%+A")).Invoke(this);

        /// <summary>
        /// Boxes this value so it takes the same path as comparison with a caller-supplied
        /// comparer.
        /// </summary>
        public int CompareTo(UpdateCommand<Address> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// Unboxes directly, so a null or an object of another type throws.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((UpdateCommand<Address>)obj);

        /// <summary>
        /// Fields compare in declaration order; a later field decides only when the earlier ones tie.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Unboxing throws when obj is null or is not an UpdateCommand of the same Address
            // type.
            var other = (UpdateCommand<Address>)obj;
            // Example: a command that modifies the first name sorts before one that leaves it
            // unmodified, because Modify orders before LeaveUnmodified. The remaining fields are
            // then never looked at.
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, firstName, other.firstName);
            if (num != 0) return num;
            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, lastName, other.lastName);
            if (num != 0) return num;
            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, birthDate, other.birthDate);
            if (num != 0) return num;
            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, emergencyContact, other.emergencyContact);
            if (num != 0) return num;
            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, usesGesl, other.usesGesl);
            if (num != 0) return num;
            // F# lists compare item by item, and a list that is a prefix of the other sorts first,
            // so an empty address list sorts before any non-empty one.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, addresses, other.addresses);
        }

        /// <summary>
        /// Fields are folded last to first, each step mixing the running hash shifted both ways.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            // Seeded at 0, so on the first step the shift terms vanish and the result is the
            // constant plus the hash of addresses.
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, addresses) + ((num << 6) + (num >> 2)));
            // Worked step: if num were 4, (4 << 6) + (4 >> 2) is 256 + 1 = 257, which is added to
            // this field's hash and the constant. The sums may overflow, and in an unchecked
            // context they wrap around.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, usesGesl) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, emergencyContact) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, birthDate) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, lastName) + ((num << 6) + (num >> 2)));
            // firstName's hash is added last and is not shifted at all.
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, firstName) + ((num << 6) + (num >> 2)));
        }

        /// <summary>
        /// Uses the F# generic equality comparer for every field.
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// The &amp;&amp; chain stops at the first field that differs, so later fields are not
        /// compared.
        /// </summary>
        public bool Equals(UpdateCommand<Address> obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, firstName, obj.firstName)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, lastName, obj.lastName)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, birthDate, obj.birthDate)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, emergencyContact, obj.emergencyContact)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, usesGesl, obj.usesGesl)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, addresses, obj.addresses);

        /// <summary>
        /// Null or any other type gives false instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is UpdateCommand<Address> other && Equals(other, comp);

        /// <summary>
        /// The same field-by-field test without a caller comparer, using F# equality that treats
        /// each value as equal to itself.
        /// </summary>
        public bool Equals(UpdateCommand<Address> obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(firstName, obj.firstName)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lastName, obj.lastName)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(birthDate, obj.birthDate)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(emergencyContact, obj.emergencyContact)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(usesGesl, obj.usesGesl)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(addresses, obj.addresses);

        public override bool Equals(object obj) => obj is UpdateCommand<Address> other && Equals(other);
    }
}
