/*
 * Defines two immutable event records keyed by an AddressKey and stamped with a DateTimeOffset: an
 * update that also carries an Address<Address> value, and a removal that carries only key and
 * time. Both implement value semantics by hand. Equality and ordering walk the fields in a fixed
 * sequence (key, then value, then time), while hashing mixes them in reverse, time first.
 * Structural overloads pass a caller's IEqualityComparer or IComparer down to each field; the
 * plain overloads use FSharp.Core's generic equality and comparison. ToString relies on FSharp
 * printf formatting, which reads the fields by reflection.
 */
namespace GarteNex.P.MobileUser {
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.FSharp.Core;
    using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
#nullable enable
    /// <summary>
    /// The struct's own generic parameter is named Address and is passed straight into the
    /// Address&lt;Address&gt; field, so the type argument chosen for the event decides that field's
    /// type.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct AddressUpdatedEvent<Address> : IEquatable<AddressUpdatedEvent<Address>>, IStructuralEquatable, IComparable<AddressUpdatedEvent<Address>>, IComparable, IStructuralComparable {
        /// <summary>
        /// Backing fields are hidden from the debugger so only the public properties show; they are
        /// set once in the constructor and cannot change afterwards because the struct is readonly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddressKey key;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Address<Address> value;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly System.DateTimeOffset time;

        /// <summary>
        /// The Field index gives this property's position (key 0, value 1, time 2) to FSharp.Core
        /// record reflection.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public AddressKey Key {
            [DebuggerNonUserCode]
            get => this.key;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Address<Address> Value {
            [DebuggerNonUserCode]
            get => this.value;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public System.DateTimeOffset Time {
            [DebuggerNonUserCode]
            get => this.time;
        }

        /// <summary>
        /// DynamicDependency keeps every field and property of the type under trimming, which
        /// matters because ToString reaches them by reflection. Arguments are stored as given, with
        /// no checks.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GarteNex.P.MobileUser.AddressUpdatedEvent<>))]
        public AddressUpdatedEvent(AddressKey key, Address<Address> value, System.DateTimeOffset time) {
            this.key = key;
            this.value = value;
            this.time = time;
        }

        /// <summary>
        /// "%+A" prints the record with its field names; a formatter function is built for this
        /// type and then applied to the current value.
        /// </summary>
        public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<GarteNex.P.MobileUser.AddressUpdatedEvent<Address>, string>>(
            new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<GarteNex.P.MobileUser.AddressUpdatedEvent<Address>, string>, Unit, string, string, GarteNex.P.MobileUser.AddressUpdatedEvent<Address>>("%+A")).Invoke(this);

        /// <summary>
        /// Lexicographic order: a nonzero key result decides at once, otherwise value, then time.
        /// For example, with equal keys and values and times of 10:00 and 11:00 UTC, the result is
        /// negative from the DateTimeOffset comparison.
        /// </summary>
        public int CompareTo(AddressUpdatedEvent<Address> obj) =>
            LanguagePrimitives.HashCompare.GenericComparisonIntrinsic<GarteNex.Shared.MobileUser.AddressKey>(this.key, obj.key) switch {
                int num when num < 0 => num,
                int num2 when num2 > 0 => num2,
                _ => LanguagePrimitives.HashCompare.GenericComparisonIntrinsic<GarteNex.P.MobileUser.Address<Address>>(this.value, obj.value) switch {
                    int num3 when num3 < 0 => num3,
                    int num4 when num4 > 0 => num4,
                    _ => LanguagePrimitives.HashCompare.GenericComparisonIntrinsic<System.DateTimeOffset>(this.time, obj.time)
                }
            };

        /// <summary>
        /// Unboxes obj, so a null or a boxed value of another type throws instead of returning a
        /// result.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((AddressUpdatedEvent<Address>)obj);

        /// <summary>
        /// Same key, value, time order as the typed CompareTo, but comp is used for every field, so
        /// a caller's comparer reaches nested structural fields.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            AddressUpdatedEvent<Address> addressUpdatedEvent = (AddressUpdatedEvent<Address>)obj;
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.MobileUser.AddressKey>(comp, this.key, addressUpdatedEvent.key);
            return num switch {
                int num2 when num2 < 0 => num2,
                int num3 when num3 > 0 => num3,
                _ => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.P.MobileUser.Address<Address>>(comp, this.value, addressUpdatedEvent.value) switch {
                    int num4 when num4 < 0 => num4,
                    int num5 when num5 > 0 => num5,
                    _ => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.DateTimeOffset>(comp, this.time, addressUpdatedEvent.time)
                }
            };
        }

        /// <summary>
        /// Mixes the fields from last to first, each step computing num = -1640531527 + (fieldHash
        /// + (num &lt;&lt; 6) + (num &gt;&gt; 2)). Starting from num = 0, the first step is just
        /// -1640531527 plus the time hash; the shifts then make field order matter. Additions wrap
        /// on overflow in the default unchecked context.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int num = 0;

            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTimeOffset>(comp, this.time) + (num << 6) + (num >> 2));

            // Value and key hash through their own comparer-taking GetHashCode, so comp reaches
            // nested fields. Every field that Equals compares is hashed here.
            num = -1640531527 + (this.value.GetHashCode(comp) + (num << 6) + (num >> 2));
            return -1640531527 + (this.key.GetHashCode(comp) + (num << 6) + (num >> 2));
        }

        /// <summary>
        /// Delegates to the structural overload with FSharp.Core's generic equality comparer.
        /// </summary>
        public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Short-circuits: a key mismatch returns false without touching value or time, and a value
        /// mismatch skips time. The key is passed as object to reach its structural Equals.
        /// </summary>
        public bool Equals(AddressUpdatedEvent<Address> obj, IEqualityComparer comp) => this.key.Equals(
            (object)obj.key, comp) ? this.value.Equals(
            obj.value, comp) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.DateTimeOffset>(
            comp, this.time, obj.time) : false : false;

        /// <summary>
        /// The type test turns null or another type into false before the cast, unlike
        /// CompareTo(object), which throws.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            object obj2 = obj;

            return obj2 is GarteNex.P.MobileUser.AddressUpdatedEvent<Address> ? this.Equals((GarteNex.P.MobileUser.AddressUpdatedEvent<Address>)obj, comp) : false;
        }

        /// <summary>
        /// Same short-circuit order without a comparer. Times count as equal when they mark the
        /// same UTC instant, even if their offsets differ.
        /// </summary>
        public bool Equals(AddressUpdatedEvent<Address> obj) => this.key.Equals(
            obj.key) ? this.value.Equals(
            obj.value) ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.DateTimeOffset>(this.time, obj.time) : false : false;

        /// <summary>
        /// Null or any other type returns false; a match is unboxed and handed to the typed Equals.
        /// </summary>
        public override bool Equals(object obj) => obj switch {
            GarteNex.P.MobileUser.AddressUpdatedEvent<Address> => this.Equals((GarteNex.P.MobileUser.AddressUpdatedEvent<Address>)obj),
            _ => false
        };
    }

    /// <summary>
    /// Removal record holding only key and time; its equality, hashing and ordering follow the
    /// update record with the value step dropped.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct AddressRemovedEvent
       : IEquatable<AddressRemovedEvent>, IStructuralEquatable, IComparable<AddressRemovedEvent>, IComparable, IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddressKey key;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly System.DateTimeOffset time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public AddressKey Key {
            [DebuggerNonUserCode]
            get => this.key;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public System.DateTimeOffset Time {
            [DebuggerNonUserCode]
            get => this.time;
        }

        /// <summary>
        /// Stores both arguments unchecked; DynamicDependency keeps the members that ToString reads
        /// by reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GarteNex.P.MobileUser.AddressRemovedEvent))]
        public AddressRemovedEvent(AddressKey key, System.DateTimeOffset time) {
            this.key = key;
            this.time = time;
        }

        public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<GarteNex.P.MobileUser.AddressRemovedEvent, string>>(
            new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<GarteNex.P.MobileUser.AddressRemovedEvent, string>, Unit, string, string, GarteNex.P.MobileUser.AddressRemovedEvent>("%+A")).Invoke(this);

        /// <summary>
        /// The key decides first, and only equal keys fall through to time, so removals of one key
        /// sort by when they happened.
        /// </summary>
        public int CompareTo(AddressRemovedEvent obj) => LanguagePrimitives.HashCompare.GenericComparisonIntrinsic<GarteNex.Shared.MobileUser.AddressKey>(
            this.key, obj.key) switch {
                int num when num < 0 => num,
                int num2 when num2 > 0 => num2,
                _ => LanguagePrimitives.HashCompare.GenericComparisonIntrinsic<System.DateTimeOffset>(this.time, obj.time)
            };

        /// <summary>
        /// Throws on null or a boxed object of another type, because the unboxing cast cannot
        /// succeed.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((AddressRemovedEvent)obj);

        /// <summary>
        /// Passes comp to both field comparisons, in the same key-then-time order.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            GarteNex.P.MobileUser.AddressRemovedEvent addressRemovedEvent = (GarteNex.P.MobileUser.AddressRemovedEvent)obj;
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.MobileUser.AddressKey>(
            comp, this.key, addressRemovedEvent.key);

            return num switch {
                int num2 when num2 < 0 => num2,
                int num3 when num3 > 0 => num3,
                _ => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.DateTimeOffset>(
    comp, this.time, addressRemovedEvent.time)
            };
        }

        /// <summary>
        /// Two mixing steps instead of three: time first from num = 0, then key, using the same
        /// constant and shifts as the update record.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int num = 0;

            num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTimeOffset>(comp, this.time) + (num << 6) + (num >> 2)));
            return -1640531527 + (this.key.GetHashCode(comp) + (num << 6) + (num >> 2));
        }

        public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// A key mismatch returns false without comparing time.
        /// </summary>
        public bool Equals(AddressRemovedEvent obj, IEqualityComparer comp) => this.key.Equals((object)obj.key, comp) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.DateTimeOffset>(comp, this.time, obj.time) : false;

        public bool Equals(object obj, IEqualityComparer comp) {
            object obj2 = obj;

            return obj2 is GarteNex.P.MobileUser.AddressRemovedEvent ? this.Equals((GarteNex.P.MobileUser.AddressRemovedEvent)obj, comp) : false;
        }

        /// <summary>
        /// Times match by UTC instant, as DateTimeOffset equality defines.
        /// </summary>
        public bool Equals(AddressRemovedEvent obj) => this.key.Equals(obj.key) ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.DateTimeOffset>(this.time, obj.time) : false;

        /// <summary>
        /// Null or another type yields false rather than throwing.
        /// </summary>
        public override bool Equals(object obj) => obj switch {
            GarteNex.P.MobileUser.AddressRemovedEvent => this.Equals((GarteNex.P.MobileUser.AddressRemovedEvent)obj),
            _ => false
        };
    }
#nullable restore
}
