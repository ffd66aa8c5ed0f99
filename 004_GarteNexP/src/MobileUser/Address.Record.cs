/*
 * Holds one profile address, generic in its content type T, by pairing an AddressType, the content
 * and an optional Geolocation. Every member either stores these three fields or compares them
 * through FSharp.Core generic helpers. For two addresses of the same kind, the content's own
 * equality and ordering decide, while AddressType contributes its case number. The typed CompareTo
 * boxes the struct and reuses the IComparer overload with the generic comparer, so both sort the
 * same way.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.P.MobileUser
{
    /// <summary>
    /// One address in a user's profile: what kind of place it is, its content (for the app, a
    /// GeorgianAddress) and, if the user marked it, its point on the map. Equality, hashing and
    /// ordering use all three fields.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct Address<T> : IEquatable<Address<T>>, IStructuralEquatable, IComparable<Address<T>>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// AddressType is a class, so a default Address holds null here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddressType type;

        /// <summary>
        /// Compared and hashed by T's own rules. A T without an ordering makes CompareTo fail at
        /// run time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly T content;

        /// <summary>
        /// ValueNone when no point was given. It still takes part in equality, so the same place
        /// with and without a point counts as two different addresses.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<Geolocation> location;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public AddressType Type
        {
            [DebuggerNonUserCode]
            get => type;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public T Content
        {
            [DebuggerNonUserCode]
            get => content;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpValueOption<Geolocation> Location
        {
            [DebuggerNonUserCode]
            get => location;
        }

        /// <summary>
        /// Stores the three values as given. Nothing checks that the location matches the content.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Address<>))]
        public Address(AddressType type, T content, FSharpValueOption<Geolocation> location)
        {
            this.type = type;
            this.content = content;
            this.location = location;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Address<T>, string>, Unit, string, string, Address<T>>("%+A")).Invoke(this);

        public int CompareTo(Address<T> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// Unboxes directly, so a null or an object of another type throws.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((Address<T>)obj);

        /// <summary>
        /// Type first, then content, then location; the first difference decides.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Unboxing needs an Address of the same T. Anything else throws.
            var other = (Address<T>)obj;
            // Example: Home (tag 0) against Work (tag 1) returns a negative value here, before the
            // content is read.
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, type, other.type);
            if (num != 0)
            {
                return num;
            }
            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, content, other.content);
            if (num != 0)
            {
                return num;
            }
            // Reached only when both type and content tie. An address without a location sorts
            // before one with a location.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, location, other.location);
        }

        /// <summary>
        /// Fields are folded last to first, each step mixing the running hash shifted both ways.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Starting from 0, num becomes -1640531527 plus the location's hash. The content and
            // type steps then build on that value.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, location) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, content) + ((num << 6) + (num >> 2)));
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, type) + ((num << 6) + (num >> 2)));
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Short-circuits, so a type mismatch returns false without comparing content.
        /// </summary>
        public bool Equals(Address<T> obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, type, obj.type)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, content, obj.content)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, location, obj.location);

        public bool Equals(object obj, IEqualityComparer comp) => obj is Address<T> other && Equals(other, comp);

        /// <summary>
        /// Same field order, but with FSharp.Core's ER equality, which counts a floating-point NaN
        /// as equal to itself.
        /// </summary>
        public bool Equals(Address<T> obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(type, obj.type)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(content, obj.content)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(location, obj.location);

        public override bool Equals(object obj) => obj is Address<T> other && Equals(other);
    }
}
