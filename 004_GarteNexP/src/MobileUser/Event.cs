/*
 * Represents the events that can happen to a mobile user record. There are twelve cases, each
 * wrapping one payload: an update or a removal for first name, last name, birth date, emergency
 * contact, UsesGesl and an address. Callers create events only through the static New… factories,
 * because the case classes have internal constructors. Each case passes a fixed tag from 0 to 11
 * to the abstract base. The Is… properties, ordering and hashing all work from that tag. Events of
 * different kinds are ordered by the difference of their tags, and only events of the same kind
 * defer to their payload's own comparison, hashing and equality. ToString and the debugger display
 * format the event with FSharp.Core printf, and a proxy class for each case shows only the payload
 * in the debugger.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GarteNex.P.MobileUser
{
    /// <summary>
    /// Abstract base of the union; its nested subclasses are the only cases. The FSharp.Core
    /// SumType mapping lets F# code pattern-match on it, and RequireQualifiedAccess makes F#
    /// callers name each case with the type name. The type parameter is named Address, and only the
    /// AddressUpdated payload uses it. Equality, hashing and comparison for every case live here.
    /// Adding a case means extending together the factories, the Is… properties, both switches,
    /// both Equals chains and the proxy classes.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Event<Address> : global::System.IEquatable<Event<Address>>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Event<Address>>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case discriminator, fixed at construction. Each case constructor passes its own constant
        /// from 0 to 11. CompareTo and GetHashCode cast on this value alone, so it must always
        /// match the runtime subclass.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so only the nested case classes can derive and supply a tag. DynamicDependency
        /// keeps the fields, properties and nested types of Event&lt;&gt; from being trimmed while
        /// this constructor is kept. Reflection-based consumers, such as the %A formatting, reach
        /// those members.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
        [DebuggerNonUserCode]
        internal Event(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Tag 0. Allocates a new case object on each call, so two results built from the same
        /// payload are equal only through Equals, not by reference.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Event<Address> NewFirstNameUpdated(UpdatedEvent<FirstName> item)
        {
            return new Event<Address>.FirstNameUpdated(item);
        }

        /// <summary>
        /// Reads Tag instead of testing the runtime type. This gives the same answer only while the
        /// constructor tags stay in step with the subclasses.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstNameUpdated
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 0; }
        }

        /// <summary>
        /// Tag 1. The RemovedEvent payload is shared with the LastName, BirthDate, EmergencyContact
        /// and UsesGesl removals. The case, not the payload type, tells which field a removal
        /// concerns.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Event<Address> NewFirstNameRemoved(RemovedEvent item)
        {
            return new Event<Address>.FirstNameRemoved(item);
        }

        /// <summary>
        /// True only for events built by NewFirstNameRemoved.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirstNameRemoved
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 1; }
        }

        /// <summary>
        /// Tag 2, the LastName counterpart of NewFirstNameUpdated.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static Event<Address> NewLastNameUpdated(UpdatedEvent<LastName> item)
        {
            return new Event<Address>.LastNameUpdated(item);
        }

        /// <summary>
        /// True only for tag 2.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLastNameUpdated
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 2; }
        }

        /// <summary>
        /// Tag 3. It has the same payload type as tag 1, so a FirstNameRemoved and a
        /// LastNameRemoved with equal payloads still differ: Equals is false, and CompareTo returns
        /// 1 - 3 = -2.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static Event<Address> NewLastNameRemoved(RemovedEvent item)
        {
            return new Event<Address>.LastNameRemoved(item);
        }

        /// <summary>
        /// True only for tag 3.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLastNameRemoved
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 3; }
        }

        /// <summary>
        /// Tag 4, wrapping UpdatedEvent&lt;BirthDate&gt;.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static Event<Address> NewBirthDateUpdated(UpdatedEvent<BirthDate> item)
        {
            return new Event<Address>.BirthDateUpdated(item);
        }

        /// <summary>
        /// True only for tag 4.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBirthDateUpdated
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 4; }
        }

        /// <summary>
        /// Tag 5, another RemovedEvent case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static Event<Address> NewBirthDateRemoved(RemovedEvent item)
        {
            return new Event<Address>.BirthDateRemoved(item);
        }

        /// <summary>
        /// True only for tag 5.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBirthDateRemoved
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 5; }
        }

        /// <summary>
        /// Tag 6, wrapping UpdatedEvent&lt;EmergencyContact&gt;.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static Event<Address> NewEmergencyContactUpdated(UpdatedEvent<EmergencyContact> item)
        {
            return new Event<Address>.EmergencyContactUpdated(item);
        }

        /// <summary>
        /// True only for tag 6.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEmergencyContactUpdated
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 6; }
        }

        /// <summary>
        /// Tag 7, another RemovedEvent case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static Event<Address> NewEmergencyContactRemoved(RemovedEvent item)
        {
            return new Event<Address>.EmergencyContactRemoved(item);
        }

        /// <summary>
        /// True only for tag 7.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEmergencyContactRemoved
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 7; }
        }

        /// <summary>
        /// Tag 8. UsesGesl is wrapped in UpdatedEvent like the other field updates.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        public static Event<Address> NewUsesGeslUpdated(UpdatedEvent<UsesGesl> item)
        {
            return new Event<Address>.UsesGeslUpdated(item);
        }

        /// <summary>
        /// True only for tag 8.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUsesGeslUpdated
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 8; }
        }

        /// <summary>
        /// Tag 9, the last of the cases that take the shared RemovedEvent payload.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
        public static Event<Address> NewUsesGeslRemoved(RemovedEvent item)
        {
            return new Event<Address>.UsesGeslRemoved(item);
        }

        /// <summary>
        /// True only for tag 9.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUsesGeslRemoved
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 9; }
        }

        /// <summary>
        /// Tag 10. This is the only case whose payload depends on the type parameter Address; every
        /// other payload type is the same whatever Address is.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
        public static Event<Address> NewAddressUpdated(AddressUpdatedEvent<Address> item)
        {
            return new Event<Address>.AddressUpdated(item);
        }

        /// <summary>
        /// True only for tag 10.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAddressUpdated
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 10; }
        }

        /// <summary>
        /// Tag 11. Takes AddressRemovedEvent rather than the shared RemovedEvent. As the highest
        /// tag, it is the case the default branches in CompareTo and GetHashCode handle.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
        public static Event<Address> NewAddressRemoved(AddressRemovedEvent item)
        {
            return new Event<Address>.AddressRemoved(item);
        }

        /// <summary>
        /// True only for tag 11.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAddressRemoved
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 11; }
        }

        /// <summary>
        /// Public view of _tag, numbered in the order the factories are declared. This order is
        /// also the sort order between kinds.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag { [DebuggerNonUserCode] get { return this._tag; } }

        /// <summary>
        /// Backs the DebuggerDisplay attribute on the base and on each case. Builds an FSharp.Core
        /// printf formatter from the %+0.8A format string and applies it to this event, payload
        /// included.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() =>
            ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<Event<Address>, string>, Unit, string, string, string>(
                    "%+0.8A"))
                .Invoke(this);

        /// <summary>
        /// Uses the same structured printf formatting with the %+A format string. A fresh formatter
        /// is built on every call.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<Event<Address>, string>, Unit, string, string, Event<Address>>(
                    "%+A"))
                .Invoke(this);

        /// <summary>
        /// Orders events first by kind, then by payload. A null argument sorts below any event, so
        /// CompareTo(null) returns 1.
        /// </summary>
        public int CompareTo(Event<Address> obj)
        {
            if (this == null)
            {
                return obj == null ? 0 : -1;
            }
            // The other event is null, so this one sorts after it.
            if (obj == null)
            {
                return 1;
            }
            // Same kind: hands off to the comparer overload with FSharp.Core's GenericComparer,
            // which compares the payloads structurally.
            if (this._tag == obj._tag)
            {
                return this.CompareTo(
                    obj,
                    LanguagePrimitives.GenericComparer);
            }
            // Different kinds order by tag difference. Tags lie between 0 and 11, so the
            // subtraction cannot overflow. Example: BirthDateUpdated (4) against AddressRemoved
            // (11) gives 4 - 11 = -7, so birth-date events sort first. Callers should test only
            // the sign, not expect -1, 0 or 1.
            return this._tag - obj._tag;
        }

        /// <summary>
        /// Non-generic IComparable entry point. The explicit cast throws InvalidCastException for
        /// an object that is not an Event&lt;Address&gt;. A null argument becomes a null event and
        /// yields 1.
        /// </summary>
        public int CompareTo(object obj) =>
            CompareTo((Event<Address>)obj);

        /// <summary>
        /// IStructuralComparable entry point, also reached from CompareTo(Event&lt;Address&gt;)
        /// once the tags match. comp is passed on to the payload's own CompareTo.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // Explicit cast, so an argument of an unrelated type throws here before any
            // comparison.
            var objTyped = (Event<Address>)obj;
            if (this == null)
            {
                return objTyped == null ? 0 : -1;
            }
            if (objTyped == null)
            {
                return 1;
            }
            // Repeats the kind check because this overload can be called directly, not only after
            // CompareTo(Event<Address>) has checked the tags.
            if (this._tag != objTyped._tag)
            {
                return this._tag - objTyped._tag;
            }
            // Both sides now share a tag, so casting both to the same case class succeeds. Each
            // branch compares only the item payloads.
            switch (this.Tag)
            {
                // Tag 0: compares the two UpdatedEvent<FirstName> payloads under comp.
                case 0:
                    return ((Event<Address>.FirstNameUpdated)this).item.CompareTo(((Event<Address>.FirstNameUpdated)objTyped).item, comp);
                // Tag 1 and the other removal tags compare RemovedEvent payloads; the tag check
                // above already kept different removal kinds apart.
                case 1:
                    return ((Event<Address>.FirstNameRemoved)this).item.CompareTo(((Event<Address>.FirstNameRemoved)objTyped).item, comp);
                case 2:
                    return ((Event<Address>.LastNameUpdated)this).item.CompareTo(((Event<Address>.LastNameUpdated)objTyped).item, comp);
                case 3:
                    return ((Event<Address>.LastNameRemoved)this).item.CompareTo(((Event<Address>.LastNameRemoved)objTyped).item, comp);
                case 4:
                    return ((Event<Address>.BirthDateUpdated)this).item.CompareTo(((Event<Address>.BirthDateUpdated)objTyped).item, comp);
                case 5:
                    return ((Event<Address>.BirthDateRemoved)this).item.CompareTo(((Event<Address>.BirthDateRemoved)objTyped).item, comp);
                case 6:
                    return ((Event<Address>.EmergencyContactUpdated)this).item.CompareTo(((Event<Address>.EmergencyContactUpdated)objTyped).item, comp);
                case 7:
                    return ((Event<Address>.EmergencyContactRemoved)this).item.CompareTo(((Event<Address>.EmergencyContactRemoved)objTyped).item, comp);
                case 8:
                    return ((Event<Address>.UsesGeslUpdated)this).item.CompareTo(((Event<Address>.UsesGeslUpdated)objTyped).item, comp);
                case 9:
                    return ((Event<Address>.UsesGeslRemoved)this).item.CompareTo(((Event<Address>.UsesGeslRemoved)objTyped).item, comp);
                // Tag 10: compares AddressUpdatedEvent<Address> payloads under comp.
                case 10:
                    return ((Event<Address>.AddressUpdated)this).item.CompareTo(((Event<Address>.AddressUpdated)objTyped).item, comp);
                // Tag 11 lands here. Any tag outside 0 to 11 would also land here and throw on the
                // cast to AddressRemoved.
                default:
                    return ((Event<Address>.AddressRemoved)this).item.CompareTo(((Event<Address>.AddressRemoved)objTyped).item, comp);
            }
        }

        /// <summary>
        /// Structural hash: adds the payload hash from comp, a fixed constant and a term derived
        /// from the tag. This makes equal payloads under different kinds usually hash apart.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            // Mirrors the null handling of CompareTo and Equals, giving 0.
            if (this == null)
            {
                return 0;
            }
            // Holds the case's tag for the mixing term (tag << 6) + (tag >> 2).
            int _tag_local;
            switch (this.Tag)
            {
                // Tag 0 adds (0 << 6) + (0 >> 2) = 0, so the hash is the constant plus the payload
                // hash.
                case 0:
                    _tag_local = 0;
                    // The payload hash comes from item.GetHashCode(comp), so it follows whatever
                    // comparer the caller supplied.
                    return -1640531527 + (((Event<Address>.FirstNameUpdated)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                case 1:
                    _tag_local = 1;
                    return -1640531527 + (((Event<Address>.FirstNameRemoved)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                case 2:
                    _tag_local = 2;
                    return -1640531527 + (((Event<Address>.LastNameUpdated)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                // Tag 3 adds (3 << 6) + (3 >> 2) = 192 + 0 = 192.
                case 3:
                    _tag_local = 3;
                    return -1640531527 + (((Event<Address>.LastNameRemoved)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                case 4:
                    _tag_local = 4;
                    return -1640531527 + (((Event<Address>.BirthDateUpdated)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                case 5:
                    _tag_local = 5;
                    return -1640531527 + (((Event<Address>.BirthDateRemoved)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                case 6:
                    _tag_local = 6;
                    return -1640531527 + (((Event<Address>.EmergencyContactUpdated)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                case 7:
                    _tag_local = 7;
                    return -1640531527 + (((Event<Address>.EmergencyContactRemoved)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                case 8:
                    _tag_local = 8;
                    return -1640531527 + (((Event<Address>.UsesGeslUpdated)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                case 9:
                    _tag_local = 9;
                    return -1640531527 + (((Event<Address>.UsesGeslRemoved)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                // Tag 10 adds (10 << 6) + (10 >> 2) = 640 + 2 = 642.
                case 10:
                    _tag_local = 10;
                    return -1640531527 + (((Event<Address>.AddressUpdated)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
                // Tag 11 adds (11 << 6) + (11 >> 2) = 704 + 2 = 706 to the payload hash.
                default:
                    _tag_local = 11;
                    return -1640531527 + (((Event<Address>.AddressRemoved)this).item.GetHashCode(comp) + ((_tag_local << 6) + (_tag_local >> 2)));
            }
        }

        /// <summary>
        /// Sealed, so no case class can replace it. Routes to the structural overload with
        /// FSharp.Core's GenericEqualityComparer.
        /// </summary>
        public sealed override int GetHashCode() =>
            ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Structural equality: true only when both events are the same case and their payloads are
        /// equal under comp. Cases are matched by runtime type with is checks, not by Tag. Because
        /// each disjunct requires both sides to be the same case, different kinds are never equal,
        /// even with equal RemovedEvent payloads.
        /// </summary>
        public bool Equals(Event<Address> obj, global::System.Collections.IEqualityComparer comp) =>
            this == null
                ? obj == null
                : obj != null
                    && ((this is Event<Address>.FirstNameUpdated && obj is Event<Address>.FirstNameUpdated
                        && ((Event<Address>.FirstNameUpdated)this).item.Equals(((Event<Address>.FirstNameUpdated)obj).item, comp))
                        || (this is Event<Address>.FirstNameRemoved && obj is Event<Address>.FirstNameRemoved
                        && ((Event<Address>.FirstNameRemoved)this).item.Equals(((Event<Address>.FirstNameRemoved)obj).item, comp))
                        || (this is Event<Address>.LastNameUpdated && obj is Event<Address>.LastNameUpdated
                        && ((Event<Address>.LastNameUpdated)this).item.Equals(((Event<Address>.LastNameUpdated)obj).item, comp))
                        || (this is Event<Address>.LastNameRemoved && obj is Event<Address>.LastNameRemoved
                        && ((Event<Address>.LastNameRemoved)this).item.Equals(((Event<Address>.LastNameRemoved)obj).item, comp))
                        || (this is Event<Address>.BirthDateUpdated && obj is Event<Address>.BirthDateUpdated
                        && ((Event<Address>.BirthDateUpdated)this).item.Equals(((Event<Address>.BirthDateUpdated)obj).item, comp))
                        || (this is Event<Address>.BirthDateRemoved && obj is Event<Address>.BirthDateRemoved
                        && ((Event<Address>.BirthDateRemoved)this).item.Equals(((Event<Address>.BirthDateRemoved)obj).item, comp))
                        || (this is Event<Address>.EmergencyContactUpdated && obj is Event<Address>.EmergencyContactUpdated
                        && ((Event<Address>.EmergencyContactUpdated)this).item.Equals(((Event<Address>.EmergencyContactUpdated)obj).item, comp))
                        || (this is Event<Address>.EmergencyContactRemoved && obj is Event<Address>.EmergencyContactRemoved
                        && ((Event<Address>.EmergencyContactRemoved)this).item.Equals(((Event<Address>.EmergencyContactRemoved)obj).item, comp))
                        || (this is Event<Address>.UsesGeslUpdated && obj is Event<Address>.UsesGeslUpdated
                        && ((Event<Address>.UsesGeslUpdated)this).item.Equals(((Event<Address>.UsesGeslUpdated)obj).item, comp))
                        || (this is Event<Address>.UsesGeslRemoved && obj is Event<Address>.UsesGeslRemoved
                        && ((Event<Address>.UsesGeslRemoved)this).item.Equals(((Event<Address>.UsesGeslRemoved)obj).item, comp))
                        || (this is Event<Address>.AddressUpdated && obj is Event<Address>.AddressUpdated
                        && ((Event<Address>.AddressUpdated)this).item.Equals(((Event<Address>.AddressUpdated)obj).item, comp))
                        || (this is Event<Address>.AddressRemoved && obj is Event<Address>.AddressRemoved
                        && ((Event<Address>.AddressRemoved)this).item.Equals(((Event<Address>.AddressRemoved)obj).item, comp)));

        /// <summary>
        /// Uses as, so an argument that is not an Event&lt;Address&gt; becomes null and the result
        /// is false.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) =>
            this.Equals(obj as Event<Address>, comp);

        /// <summary>
        /// Performs the same case-by-case match as the structural overload, but compares payloads
        /// with their own Equals, without a comparer.
        /// </summary>
        public bool Equals(Event<Address> obj) =>
            this == null
                ? obj == null
                : obj != null
                    && ((this is Event<Address>.FirstNameUpdated && obj is Event<Address>.FirstNameUpdated
                        && ((Event<Address>.FirstNameUpdated)this).item.Equals(((Event<Address>.FirstNameUpdated)obj).item))
                        || (this is Event<Address>.FirstNameRemoved && obj is Event<Address>.FirstNameRemoved
                        && ((Event<Address>.FirstNameRemoved)this).item.Equals(((Event<Address>.FirstNameRemoved)obj).item))
                        || (this is Event<Address>.LastNameUpdated && obj is Event<Address>.LastNameUpdated
                        && ((Event<Address>.LastNameUpdated)this).item.Equals(((Event<Address>.LastNameUpdated)obj).item))
                        || (this is Event<Address>.LastNameRemoved && obj is Event<Address>.LastNameRemoved
                        && ((Event<Address>.LastNameRemoved)this).item.Equals(((Event<Address>.LastNameRemoved)obj).item))
                        || (this is Event<Address>.BirthDateUpdated && obj is Event<Address>.BirthDateUpdated
                        && ((Event<Address>.BirthDateUpdated)this).item.Equals(((Event<Address>.BirthDateUpdated)obj).item))
                        || (this is Event<Address>.BirthDateRemoved && obj is Event<Address>.BirthDateRemoved
                        && ((Event<Address>.BirthDateRemoved)this).item.Equals(((Event<Address>.BirthDateRemoved)obj).item))
                        || (this is Event<Address>.EmergencyContactUpdated && obj is Event<Address>.EmergencyContactUpdated
                        && ((Event<Address>.EmergencyContactUpdated)this).item.Equals(((Event<Address>.EmergencyContactUpdated)obj).item))
                        || (this is Event<Address>.EmergencyContactRemoved && obj is Event<Address>.EmergencyContactRemoved
                        && ((Event<Address>.EmergencyContactRemoved)this).item.Equals(((Event<Address>.EmergencyContactRemoved)obj).item))
                        || (this is Event<Address>.UsesGeslUpdated && obj is Event<Address>.UsesGeslUpdated
                        && ((Event<Address>.UsesGeslUpdated)this).item.Equals(((Event<Address>.UsesGeslUpdated)obj).item))
                        || (this is Event<Address>.UsesGeslRemoved && obj is Event<Address>.UsesGeslRemoved
                        && ((Event<Address>.UsesGeslRemoved)this).item.Equals(((Event<Address>.UsesGeslRemoved)obj).item))
                        || (this is Event<Address>.AddressUpdated && obj is Event<Address>.AddressUpdated
                        && ((Event<Address>.AddressUpdated)this).item.Equals(((Event<Address>.AddressUpdated)obj).item))
                        || (this is Event<Address>.AddressRemoved && obj is Event<Address>.AddressRemoved
                        && ((Event<Address>.AddressRemoved)this).item.Equals(((Event<Address>.AddressRemoved)obj).item)));

        /// <summary>
        /// Sealed and built on as, so comparing with an object of another type returns false rather
        /// than throwing, unlike CompareTo(object).
        /// </summary>
        public sealed override bool Equals(object obj) =>
            this.Equals(obj as Event<Address>);

        /// <summary>
        /// Case class for tag 0. Its constructor is internal, so code outside the assembly creates
        /// it through NewFirstNameUpdated. The debugger shows it through
        /// FirstNameUpdatedDebugTypeProxy.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.FirstNameUpdatedDebugTypeProxy))]
        public class FirstNameUpdated : Event<Address>
        {
            /// <summary>
            /// Readonly payload, set once in the constructor. Equals, CompareTo, GetHashCode and
            /// the proxy read this field directly rather than through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly UpdatedEvent<FirstName> item;

            /// <summary>
            /// Passes tag 0 to the base. This value must match IsFirstNameUpdated and branch 0 of
            /// both switches.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal FirstNameUpdated(UpdatedEvent<FirstName> item) : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// Public read access to the payload. The CompilationMapping marks it as field 0 of
            /// case 0 for F# reflection.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public UpdatedEvent<FirstName> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 1, created through NewFirstNameRemoved.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.FirstNameRemovedDebugTypeProxy))]
        public class FirstNameRemoved : Event<Address>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly RemovedEvent item;

            /// <summary>
            /// base(1) ties this class to tag 1.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal FirstNameRemoved(RemovedEvent item) : base(1)
            {
                this.item = item;
            }

            /// <summary>
            /// Exposes the RemovedEvent payload as field 0 of case 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public RemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 2, created through NewLastNameUpdated.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.LastNameUpdatedDebugTypeProxy))]
        public class LastNameUpdated : Event<Address>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly UpdatedEvent<LastName> item;

            /// <summary>
            /// base(2) ties this class to tag 2.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal LastNameUpdated(UpdatedEvent<LastName> item) : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public UpdatedEvent<LastName> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 3, created through NewLastNameRemoved.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.LastNameRemovedDebugTypeProxy))]
        public class LastNameRemoved : Event<Address>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly RemovedEvent item;

            /// <summary>
            /// base(3) ties this class to tag 3.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal LastNameRemoved(RemovedEvent item) : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public RemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 4, created through NewBirthDateUpdated.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.BirthDateUpdatedDebugTypeProxy))]
        public class BirthDateUpdated : Event<Address>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly UpdatedEvent<BirthDate> item;

            /// <summary>
            /// base(4) ties this class to tag 4.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal BirthDateUpdated(UpdatedEvent<BirthDate> item) : base(4)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public UpdatedEvent<BirthDate> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 5, created through NewBirthDateRemoved.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.BirthDateRemovedDebugTypeProxy))]
        public class BirthDateRemoved : Event<Address>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly RemovedEvent item;

            /// <summary>
            /// base(5) ties this class to tag 5.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal BirthDateRemoved(RemovedEvent item) : base(5)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public RemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 6, created through NewEmergencyContactUpdated.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.EmergencyContactUpdatedDebugTypeProxy))]
        public class EmergencyContactUpdated : Event<Address>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly UpdatedEvent<EmergencyContact> item;

            /// <summary>
            /// base(6) ties this class to tag 6.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal EmergencyContactUpdated(UpdatedEvent<EmergencyContact> item) : base(6)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public UpdatedEvent<EmergencyContact> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 7, created through NewEmergencyContactRemoved.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.EmergencyContactRemovedDebugTypeProxy))]
        public class EmergencyContactRemoved : Event<Address>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly RemovedEvent item;

            /// <summary>
            /// base(7) ties this class to tag 7.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal EmergencyContactRemoved(RemovedEvent item) : base(7)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            [DebuggerNonUserCode]
            public RemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 8, created through NewUsesGeslUpdated.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.UsesGeslUpdatedDebugTypeProxy))]
        public class UsesGeslUpdated : Event<Address>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly UpdatedEvent<UsesGesl> item;

            /// <summary>
            /// base(8) ties this class to tag 8.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal UsesGeslUpdated(UpdatedEvent<UsesGesl> item) : base(8)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
            [DebuggerNonUserCode]
            public UpdatedEvent<UsesGesl> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 9, created through NewUsesGeslRemoved.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.UsesGeslRemovedDebugTypeProxy))]
        public class UsesGeslRemoved : Event<Address>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly RemovedEvent item;

            /// <summary>
            /// base(9) ties this class to tag 9.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal UsesGeslRemoved(RemovedEvent item) : base(9)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
            [DebuggerNonUserCode]
            public RemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 10, created through NewAddressUpdated. It is the only case whose
        /// payload type varies with Address.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.AddressUpdatedDebugTypeProxy))]
        public class AddressUpdated : Event<Address>
        {
            /// <summary>
            /// Payload typed by the union's own type parameter, so the equality and ordering of
            /// this case depend on what Address is.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AddressUpdatedEvent<Address> item;

            /// <summary>
            /// base(10) ties this class to tag 10.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal AddressUpdated(AddressUpdatedEvent<Address> item) : base(10)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
            [DebuggerNonUserCode]
            public AddressUpdatedEvent<Address> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case class for tag 11, created through NewAddressRemoved. It is the case the default
        /// branches handle.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Event<>.AddressRemovedDebugTypeProxy))]
        public class AddressRemoved : Event<Address>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AddressRemovedEvent item;

            /// <summary>
            /// base(11) ties this class to tag 11.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            internal AddressRemoved(AddressRemovedEvent item) : base(11)
            {
                this.item = item;
            }

            /// <summary>
            /// Exposes the AddressRemovedEvent payload as field 0 of case 11.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
            [DebuggerNonUserCode]
            public AddressRemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for FirstNameUpdated, named in that class's DebuggerTypeProxy attribute.
        /// It shows only Item.
        /// </summary>
        [SpecialName]
        internal class FirstNameUpdatedDebugTypeProxy
        {
            /// <summary>
            /// The inspected case object, hidden from the debugger so only Item appears.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FirstNameUpdated _obj;

            /// <summary>
            /// Constructed by the debugger with the instance being inspected.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public FirstNameUpdatedDebugTypeProxy(FirstNameUpdated obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Reads the internal item field directly, so it shows the same value as the case's own
            /// Item property.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public UpdatedEvent<FirstName> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for FirstNameRemoved, showing its RemovedEvent payload as Item.
        /// </summary>
        [SpecialName]
        internal class FirstNameRemovedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FirstNameRemoved _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public FirstNameRemovedDebugTypeProxy(FirstNameRemoved obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public RemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for LastNameUpdated.
        /// </summary>
        [SpecialName]
        internal class LastNameUpdatedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LastNameUpdated _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public LastNameUpdatedDebugTypeProxy(LastNameUpdated obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public UpdatedEvent<LastName> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for LastNameRemoved.
        /// </summary>
        [SpecialName]
        internal class LastNameRemovedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LastNameRemoved _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public LastNameRemovedDebugTypeProxy(LastNameRemoved obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public RemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for BirthDateUpdated.
        /// </summary>
        [SpecialName]
        internal class BirthDateUpdatedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BirthDateUpdated _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public BirthDateUpdatedDebugTypeProxy(BirthDateUpdated obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public UpdatedEvent<BirthDate> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for BirthDateRemoved.
        /// </summary>
        [SpecialName]
        internal class BirthDateRemovedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BirthDateRemoved _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public BirthDateRemovedDebugTypeProxy(BirthDateRemoved obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public RemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for EmergencyContactUpdated.
        /// </summary>
        [SpecialName]
        internal class EmergencyContactUpdatedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EmergencyContactUpdated _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public EmergencyContactUpdatedDebugTypeProxy(EmergencyContactUpdated obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public UpdatedEvent<EmergencyContact> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for EmergencyContactRemoved.
        /// </summary>
        [SpecialName]
        internal class EmergencyContactRemovedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EmergencyContactRemoved _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public EmergencyContactRemovedDebugTypeProxy(EmergencyContactRemoved obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            [DebuggerNonUserCode]
            public RemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for UsesGeslUpdated.
        /// </summary>
        [SpecialName]
        internal class UsesGeslUpdatedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal UsesGeslUpdated _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public UsesGeslUpdatedDebugTypeProxy(UsesGeslUpdated obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
            [DebuggerNonUserCode]
            public UpdatedEvent<UsesGesl> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for UsesGeslRemoved.
        /// </summary>
        [SpecialName]
        internal class UsesGeslRemovedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal UsesGeslRemoved _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public UsesGeslRemovedDebugTypeProxy(UsesGeslRemoved obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
            [DebuggerNonUserCode]
            public RemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for AddressUpdated. Its Item type follows the union's Address type
        /// parameter.
        /// </summary>
        [SpecialName]
        internal class AddressUpdatedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AddressUpdated _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public AddressUpdatedDebugTypeProxy(AddressUpdated obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
            [DebuggerNonUserCode]
            public AddressUpdatedEvent<Address> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for AddressRemoved, showing the AddressRemovedEvent payload.
        /// </summary>
        [SpecialName]
        internal class AddressRemovedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AddressRemoved _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<>))]
            [DebuggerNonUserCode]
            public AddressRemovedDebugTypeProxy(AddressRemoved obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
            [DebuggerNonUserCode]
            public AddressRemovedEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
    }
}
