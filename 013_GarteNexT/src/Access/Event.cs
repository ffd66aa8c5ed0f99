/*
 * Represents a change to access rights as an F# union of 28 cases, each a nested subclass that
 * carries one payload item and a fixed tag from 0 to 27. Outside this assembly, values can only be
 * built through the static NewX factories, because the constructors are internal. Callers then
 * branch on Tag or an IsX property and downcast to read Item. Equality, hashing and ordering all
 * switch on the tag first and then hand the payload to F# generic comparison, so two events match
 * only when they are the same case with matching items.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

/// <summary>
/// A change to an employee's access rights. StateModule.reducer applies each to the rights it
/// names.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Names for the numbers stored in _tag, so a switch over Tag can use names instead of
    /// literals. Each value must equal the number its case class passes to the base constructor and
    /// the number in its UnionCase attribute. Every Updated or Enabled case has an even number, and
    /// its Removed or Disabled partner has the next odd number, so in CompareTo each partner sorts
    /// directly after it.
    /// </summary>
    public static class Tags
    {
        /// <summary>
        /// As the lowest number, this case sorts before every other case in CompareTo, whatever the
        /// items hold.
        /// </summary>
        public const int MineListCallsAccessUpdated = 0;
        public const int MineListCallsAccessRemoved = 1;
        public const int AnyListCallsAccessUpdated = 2;
        public const int AnyListCallsAccessRemoved = 3;
        public const int CallsLiveListenEnabled = 4;
        public const int CallsLiveListenDisabled = 5;
        public const int CallToExternalNumberEnabled = 6;
        public const int CallToExternalNumberDisabled = 7;
        public const int EmployeeDetailsAccessUpdated = 8;
        public const int EmployeeDetailsAccessDisabled = 9;
        public const int MessagingSessionsAccessEnabled = 10;
        public const int MessagingSessionsAccessDisabled = 11;
        public const int PhoneBookAccessEnabled = 12;
        public const int PhoneBookAccessDisabled = 13;
        public const int OperatorSessionAccessEnabled = 14;
        public const int OperatorSessionAccessDisabled = 15;
        public const int OperatorDirectionsAccessEnabled = 16;
        public const int OperatorDirectionsAccessDisabled = 17;
        public const int StatusesAccessEnabled = 18;
        public const int StatusesAccessDisabled = 19;
        public const int ExportAccessEnabled = 20;
        public const int ExportAccessDisabled = 21;
        public const int MineConversationStatusesAccessUpdated = 22;
        public const int MineConversationStatusesAccessRemoved = 23;
        public const int AnyConversationStatusesAccessUpdated = 24;
        public const int AnyConversationStatusesAccessRemoved = 25;
        public const int SearchAccessEnabled = 26;
        /// <summary>
        /// This is the highest number, giving 28 cases in all; the switches in CompareTo,
        /// GetHashCode and both Equals overloads each have a branch for every value from 0 up to
        /// this one.
        /// </summary>
        public const int SearchAccessDisabled = 27;
    }

    /// <summary>
    /// Written once by the base constructor and readonly afterwards; every IsX property, the first
    /// step of CompareTo and the seed of each hash branch read it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so code outside this assembly cannot derive new cases; each
    /// nested case class calls it with its own number. The DynamicDependency keeps Event's fields,
    /// nested types and properties through trimming, since %A formatting finds the case classes and
    /// their Item by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Public read of _tag, to compare against the Event.Tags constants; for example, Tag ==
    /// Tags.ExportAccessEnabled is the same test as IsExportAccessEnabled.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Builds case 0; outside this assembly this factory is the only way to get one, because the
    /// case constructor is internal. Nothing checks item, so Item later returns whatever was
    /// passed.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewMineListCallsAccessUpdated(MineListCallsAccessUpdatedEvent item) => new MineListCallsAccessUpdated(item);

    /// <summary>
    /// This is a tag test only: since each shown case class passes its own fixed number to the base
    /// constructor, Tag == 0 holds exactly for MineListCallsAccessUpdated objects among those
    /// cases, with no type check needed.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMineListCallsAccessUpdated
    {
        [DebuggerNonUserCode] get => Tag == 0;
    }

    /// <summary>
    /// Builds case 1, the partner of case 0; in any sort, every MineListCallsAccessRemoved lands
    /// directly after all MineListCallsAccessUpdated values, whatever their items.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewMineListCallsAccessRemoved(MineListCallsAccessRemovedEvent item) => new MineListCallsAccessRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMineListCallsAccessRemoved
    {
        [DebuggerNonUserCode] get => Tag == 1;
    }

    /// <summary>
    /// Builds case 2, which orders after both MineList cases (tags 0 and 1) regardless of item,
    /// because CompareTo looks at tags before items.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewAnyListCallsAccessUpdated(AnyListCallsAccessUpdatedEvent item) => new AnyListCallsAccessUpdated(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAnyListCallsAccessUpdated
    {
        [DebuggerNonUserCode] get => Tag == 2;
    }

    /// <summary>
    /// Builds case 3; it never equals an AnyListCallsAccessUpdated, even one holding a matching
    /// item, because Equals rejects differing tags first.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event NewAnyListCallsAccessRemoved(AnyListCallsAccessRemovedEvent item) => new AnyListCallsAccessRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAnyListCallsAccessRemoved
    {
        [DebuggerNonUserCode] get => Tag == 3;
    }

    /// <summary>
    /// Builds case 4, the first Enabled case; the result's Tag is 4, and only
    /// IsCallsLiveListenEnabled reports true on it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Event NewCallsLiveListenEnabled(CallsLiveListenEnabledEvent item) => new CallsLiveListenEnabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCallsLiveListenEnabled
    {
        [DebuggerNonUserCode] get => Tag == 4;
    }

    /// <summary>
    /// Builds case 5; its hash is seeded with 5, which adds 321 to the item-based part, against 257
    /// for case 4 with the same item hash.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Event NewCallsLiveListenDisabled(CallsLiveListenDisabledEvent item) => new CallsLiveListenDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCallsLiveListenDisabled
    {
        [DebuggerNonUserCode] get => Tag == 5;
    }

    /// <summary>
    /// Builds case 6; each call wraps the item in a new CallToExternalNumberEnabled object, so two
    /// calls give distinct objects that still compare equal when their items do.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Event NewCallToExternalNumberEnabled(CallToExternalNumberEnabledEvent item) => new CallToExternalNumberEnabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCallToExternalNumberEnabled
    {
        [DebuggerNonUserCode] get => Tag == 6;
    }

    /// <summary>
    /// Builds case 7; compared with a case-6 value, the result is 1 (tag 7 minus tag 6) before
    /// either item is inspected.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Event NewCallToExternalNumberDisabled(CallToExternalNumberDisabledEvent item) => new CallToExternalNumberDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCallToExternalNumberDisabled
    {
        [DebuggerNonUserCode] get => Tag == 7;
    }

    /// <summary>
    /// Builds case 8, an Updated case whose partner at 9 is named Disabled rather than Removed; the
    /// numbering still pairs them as even and odd.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static Event NewEmployeeDetailsAccessUpdated(EmployeeDetailsAccessUpdatedEvent item) => new EmployeeDetailsAccessUpdated(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEmployeeDetailsAccessUpdated
    {
        [DebuggerNonUserCode] get => Tag == 8;
    }

    /// <summary>
    /// Builds case 9; IsEmployeeDetailsAccessDisabled is the tag test that identifies it without a
    /// type check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    public static Event NewEmployeeDetailsAccessDisabled(EmployeeDetailsAccessDisabledEvent item) => new EmployeeDetailsAccessDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEmployeeDetailsAccessDisabled
    {
        [DebuggerNonUserCode] get => Tag == 9;
    }

    /// <summary>
    /// Builds case 10; from tag subtraction alone it compares as 10 against case 0 and as -17
    /// against case 27.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
    public static Event NewMessagingSessionsAccessEnabled(MessagingSessionsAccessEnabledEvent item) => new MessagingSessionsAccessEnabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMessagingSessionsAccessEnabled
    {
        [DebuggerNonUserCode] get => Tag == 10;
    }

    /// <summary>
    /// Builds case 11, whose payload type MessagingSessionsAccessDisabledEvent is distinct from the
    /// payload type of case 10, so the two cases never share an item type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
    public static Event NewMessagingSessionsAccessDisabled(MessagingSessionsAccessDisabledEvent item) => new MessagingSessionsAccessDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMessagingSessionsAccessDisabled
    {
        [DebuggerNonUserCode] get => Tag == 11;
    }

    /// <summary>
    /// Builds case 12; ToString on the result prints the case name PhoneBookAccessEnabled together
    /// with its item through %A.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
    public static Event NewPhoneBookAccessEnabled(PhoneBookAccessEnabledEvent item) => new PhoneBookAccessEnabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPhoneBookAccessEnabled
    {
        [DebuggerNonUserCode] get => Tag == 12;
    }

    /// <summary>
    /// Builds case 13; a switch on Tag can match it with Tags.PhoneBookAccessDisabled rather than
    /// the literal 13.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
    public static Event NewPhoneBookAccessDisabled(PhoneBookAccessDisabledEvent item) => new PhoneBookAccessDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPhoneBookAccessDisabled
    {
        [DebuggerNonUserCode] get => Tag == 13;
    }

    /// <summary>
    /// Builds case 14; like every factory here its declared return type is Event, so callers
    /// downcast to OperatorSessionAccessEnabled to read Item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
    public static Event NewOperatorSessionAccessEnabled(OperatorSessionAccessEnabledEvent item) => new OperatorSessionAccessEnabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOperatorSessionAccessEnabled
    {
        [DebuggerNonUserCode] get => Tag == 14;
    }

    /// <summary>
    /// Builds case 15, the partner of case 14; when sorted, these two sit between the PhoneBook
    /// cases (12, 13) and the OperatorDirections cases (16, 17).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
    public static Event NewOperatorSessionAccessDisabled(OperatorSessionAccessDisabledEvent item) => new OperatorSessionAccessDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOperatorSessionAccessDisabled
    {
        [DebuggerNonUserCode] get => Tag == 15;
    }

    /// <summary>
    /// Builds case 16; the number 16 in its UnionCase attribute must stay equal to
    /// Tags.OperatorDirectionsAccessEnabled and to the base(16) call in its class.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
    public static Event NewOperatorDirectionsAccessEnabled(OperatorDirectionsAccessEnabledEvent item) => new OperatorDirectionsAccessEnabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOperatorDirectionsAccessEnabled
    {
        [DebuggerNonUserCode] get => Tag == 16;
    }

    /// <summary>
    /// Builds case 17; two such values are equal exactly when their
    /// OperatorDirectionsAccessDisabledEvent items are equal under F# generic equality.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
    public static Event NewOperatorDirectionsAccessDisabled(OperatorDirectionsAccessDisabledEvent item) => new OperatorDirectionsAccessDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOperatorDirectionsAccessDisabled
    {
        [DebuggerNonUserCode] get => Tag == 17;
    }

    /// <summary>
    /// Builds case 18; Tag reads 18 and IsStatusesAccessEnabled is true, while every other IsX
    /// property is false.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
    public static Event NewStatusesAccessEnabled(StatusesAccessEnabledEvent item) => new StatusesAccessEnabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStatusesAccessEnabled
    {
        [DebuggerNonUserCode] get => Tag == 18;
    }

    /// <summary>
    /// Builds case 19; compared with a StatusesAccessEnabled value it returns 1, so a sorted list
    /// puts the whole Disabled group after the Enabled group.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
    public static Event NewStatusesAccessDisabled(StatusesAccessDisabledEvent item) => new StatusesAccessDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStatusesAccessDisabled
    {
        [DebuggerNonUserCode] get => Tag == 19;
    }

    /// <summary>
    /// Builds case 20; like every case, its debugger view comes from __DebugDisplay through the
    /// DebuggerDisplay attribute on its class.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
    public static Event NewExportAccessEnabled(ExportAccessEnabledEvent item) => new ExportAccessEnabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsExportAccessEnabled
    {
        [DebuggerNonUserCode] get => Tag == 20;
    }

    /// <summary>
    /// Builds case 21; the item passed here is the only data the value carries besides its tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
    public static Event NewExportAccessDisabled(ExportAccessDisabledEvent item) => new ExportAccessDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsExportAccessDisabled
    {
        [DebuggerNonUserCode] get => Tag == 21;
    }

    /// <summary>
    /// Builds case 22, which opens the second Updated/Removed pair of Mine cases after 0 and 1; in
    /// sort order the two pairs are 22 tags apart, with every other case in between.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
    public static Event NewMineConversationStatusesAccessUpdated(MineConversationStatusesAccessUpdatedEvent item) => new MineConversationStatusesAccessUpdated(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMineConversationStatusesAccessUpdated
    {
        [DebuggerNonUserCode] get => Tag == 22;
    }

    /// <summary>
    /// Builds case 23; for the same item hash, its hash is exactly 64 higher than the hash of case
    /// 22.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
    public static Event NewMineConversationStatusesAccessRemoved(MineConversationStatusesAccessRemovedEvent item) => new MineConversationStatusesAccessRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMineConversationStatusesAccessRemoved
    {
        [DebuggerNonUserCode] get => Tag == 23;
    }

    /// <summary>
    /// Builds case 24; among values of this case, order depends only on comparing their
    /// AnyConversationStatusesAccessUpdatedEvent items.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
    public static Event NewAnyConversationStatusesAccessUpdated(AnyConversationStatusesAccessUpdatedEvent item) => new AnyConversationStatusesAccessUpdated(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAnyConversationStatusesAccessUpdated
    {
        [DebuggerNonUserCode] get => Tag == 24;
    }

    /// <summary>
    /// Builds case 25; Equals(object) on the result returns false for any object that is not an
    /// Event, rather than throwing.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
    public static Event NewAnyConversationStatusesAccessRemoved(AnyConversationStatusesAccessRemovedEvent item) => new AnyConversationStatusesAccessRemoved(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAnyConversationStatusesAccessRemoved
    {
        [DebuggerNonUserCode] get => Tag == 25;
    }

    /// <summary>
    /// Builds case 26, the last Enabled case; it sorts after every case except
    /// SearchAccessDisabled.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 26)]
    public static Event NewSearchAccessEnabled(SearchAccessEnabledEvent item) => new SearchAccessEnabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSearchAccessEnabled
    {
        [DebuggerNonUserCode] get => Tag == 26;
    }

    /// <summary>
    /// Builds case 27, the highest tag; it sorts after every other case and gets the largest hash
    /// offset, 1734.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 27)]
    public static Event NewSearchAccessDisabled(SearchAccessDisabledEvent item) => new SearchAccessDisabled(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSearchAccessDisabled
    {
        // True only for tag 27; NewSearchAccessDisabled is the factory that produces such a value.
        [DebuggerNonUserCode] get => Tag == 27;
    }

    /// <summary>
    /// Object for case 0: item is its only state, stored once by the internal constructor; base(0)
    /// sets the tag that every switch in Event relies on to cast back to this class.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MineListCallsAccessUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MineListCallsAccessUpdatedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal MineListCallsAccessUpdated(MineListCallsAccessUpdatedEvent item)
            : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// (Field, 0, 0) marks Item as field 0 of union case 0; F# reflection and %A formatting use
        /// this to find and print the payload.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public MineListCallsAccessUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 1; it passes 1 to Event's constructor, and that number alone routes it to
    /// case 1 of each switch.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MineListCallsAccessRemoved : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MineListCallsAccessRemovedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal MineListCallsAccessRemoved(MineListCallsAccessRemovedEvent item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public MineListCallsAccessRemovedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 2; the class is public, so callers can downcast an Event to it, but its
    /// constructor is internal, leaving NewAnyListCallsAccessUpdated as the way in from outside.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AnyListCallsAccessUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AnyListCallsAccessUpdatedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal AnyListCallsAccessUpdated(AnyListCallsAccessUpdatedEvent item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public AnyListCallsAccessUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 3, holding an AnyListCallsAccessRemovedEvent; Item returns the stored field
    /// as it is.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AnyListCallsAccessRemoved : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AnyListCallsAccessRemovedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal AnyListCallsAccessRemoved(AnyListCallsAccessRemovedEvent item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public AnyListCallsAccessRemovedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 4; Tag, IsCallsLiveListenEnabled and the case-4 branches agree with this
    /// class only because its constructor passes base(4).
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CallsLiveListenEnabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallsLiveListenEnabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal CallsLiveListenEnabled(CallsLiveListenEnabledEvent item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public CallsLiveListenEnabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 5; the (Field, 5, 0) mapping on its Item ties the payload to union case 5.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CallsLiveListenDisabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallsLiveListenDisabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal CallsLiveListenDisabled(CallsLiveListenDisabledEvent item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public CallsLiveListenDisabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 6; the DebuggerDisplay on this class calls the inherited __DebugDisplay, so
    /// the debugger shows it in %A form.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CallToExternalNumberEnabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallToExternalNumberEnabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal CallToExternalNumberEnabled(CallToExternalNumberEnabledEvent item)
            : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public CallToExternalNumberEnabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 7, with a single readonly item; nothing in the class can change the item
    /// after construction.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CallToExternalNumberDisabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallToExternalNumberDisabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal CallToExternalNumberDisabled(CallToExternalNumberDisabledEvent item)
            : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public CallToExternalNumberDisabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 8; its payload type EmployeeDetailsAccessUpdatedEvent is what Equals and
    /// CompareTo hand to F# generic comparison.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class EmployeeDetailsAccessUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EmployeeDetailsAccessUpdatedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal EmployeeDetailsAccessUpdated(EmployeeDetailsAccessUpdatedEvent item)
            : base(8)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public EmployeeDetailsAccessUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 9; code outside the assembly can only obtain one through
    /// NewEmployeeDetailsAccessDisabled.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class EmployeeDetailsAccessDisabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EmployeeDetailsAccessDisabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal EmployeeDetailsAccessDisabled(EmployeeDetailsAccessDisabledEvent item)
            : base(9)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode]
        public EmployeeDetailsAccessDisabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 10; the Equals branches for tag 10 cast both sides to this class to get at
    /// item.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MessagingSessionsAccessEnabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MessagingSessionsAccessEnabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal MessagingSessionsAccessEnabled(MessagingSessionsAccessEnabledEvent item)
            : base(10)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        [DebuggerNonUserCode]
        public MessagingSessionsAccessEnabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 11; like Event itself it carries Serializable, so runtime serialization
    /// accepts it as it does the base type.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MessagingSessionsAccessDisabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MessagingSessionsAccessDisabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal MessagingSessionsAccessDisabled(MessagingSessionsAccessDisabledEvent item)
            : base(11)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        [DebuggerNonUserCode]
        public MessagingSessionsAccessDisabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 12; the item field is internal, so code in this assembly, including Event's
    /// own switches, reads it directly instead of going through Item.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PhoneBookAccessEnabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PhoneBookAccessEnabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal PhoneBookAccessEnabled(PhoneBookAccessEnabledEvent item)
            : base(12)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        [DebuggerNonUserCode]
        public PhoneBookAccessEnabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 13, holding a PhoneBookAccessDisabledEvent; like every case class it
    /// declares no equality members of its own and uses Event's sealed Equals and GetHashCode.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PhoneBookAccessDisabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PhoneBookAccessDisabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal PhoneBookAccessDisabled(PhoneBookAccessDisabledEvent item)
            : base(13)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        [DebuggerNonUserCode]
        public PhoneBookAccessDisabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 14; compared with a case-15 value it is always lower, because CompareTo
    /// returns 14 - 15 = -1 before reaching the items.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class OperatorSessionAccessEnabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly OperatorSessionAccessEnabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal OperatorSessionAccessEnabled(OperatorSessionAccessEnabledEvent item)
            : base(14)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        [DebuggerNonUserCode]
        public OperatorSessionAccessEnabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 15; an OperatorSessionAccessDisabledEvent is its whole payload.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class OperatorSessionAccessDisabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly OperatorSessionAccessDisabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal OperatorSessionAccessDisabled(OperatorSessionAccessDisabledEvent item)
            : base(15)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        [DebuggerNonUserCode]
        public OperatorSessionAccessDisabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 16; its tag, its UnionCase number and Tags.OperatorDirectionsAccessEnabled
    /// are all the same 16.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class OperatorDirectionsAccessEnabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly OperatorDirectionsAccessEnabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal OperatorDirectionsAccessEnabled(OperatorDirectionsAccessEnabledEvent item)
            : base(16)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        [DebuggerNonUserCode]
        public OperatorDirectionsAccessEnabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 17; the case-17 branch of GetHashCode seeds num with 17 before adding this
    /// object's item hash.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class OperatorDirectionsAccessDisabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly OperatorDirectionsAccessDisabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal OperatorDirectionsAccessDisabled(OperatorDirectionsAccessDisabledEvent item)
            : base(17)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        [DebuggerNonUserCode]
        public OperatorDirectionsAccessDisabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 18; IsStatusesAccessEnabled reads true on it because base(18) stored 18 in
    /// _tag.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class StatusesAccessEnabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StatusesAccessEnabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal StatusesAccessEnabled(StatusesAccessEnabledEvent item)
            : base(18)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
        [DebuggerNonUserCode]
        public StatusesAccessEnabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 19; the class is not sealed, but with an internal constructor only code in
    /// this assembly can derive from it.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class StatusesAccessDisabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StatusesAccessDisabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal StatusesAccessDisabled(StatusesAccessDisabledEvent item)
            : base(19)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
        [DebuggerNonUserCode]
        public StatusesAccessDisabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 20, holding an ExportAccessEnabledEvent; Tag on it equals
    /// Tags.ExportAccessEnabled.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ExportAccessEnabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ExportAccessEnabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal ExportAccessEnabled(ExportAccessEnabledEvent item)
            : base(20)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
        [DebuggerNonUserCode]
        public ExportAccessEnabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 21; the (Field, 21, 0) mapping on its Item marks that payload as the first
    /// and only field of case 21.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ExportAccessDisabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ExportAccessDisabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal ExportAccessDisabled(ExportAccessDisabledEvent item)
            : base(21)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
        [DebuggerNonUserCode]
        public ExportAccessDisabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 22; the casts in the case-22 branches of each switch depend on base(22)
    /// matching those labels.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MineConversationStatusesAccessUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MineConversationStatusesAccessUpdatedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal MineConversationStatusesAccessUpdated(MineConversationStatusesAccessUpdatedEvent item)
            : base(22)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
        [DebuggerNonUserCode]
        public MineConversationStatusesAccessUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 23, carrying a MineConversationStatusesAccessRemovedEvent as its only
    /// payload.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MineConversationStatusesAccessRemoved : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MineConversationStatusesAccessRemovedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal MineConversationStatusesAccessRemoved(MineConversationStatusesAccessRemovedEvent item)
            : base(23)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
        [DebuggerNonUserCode]
        public MineConversationStatusesAccessRemovedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 24; two of these order by their items, while against any other case the tag
    /// difference decides.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AnyConversationStatusesAccessUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AnyConversationStatusesAccessUpdatedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal AnyConversationStatusesAccessUpdated(AnyConversationStatusesAccessUpdatedEvent item)
            : base(24)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 24, 0)]
        [DebuggerNonUserCode]
        public AnyConversationStatusesAccessUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 25; it holds one AnyConversationStatusesAccessRemovedEvent and nothing else.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AnyConversationStatusesAccessRemoved : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AnyConversationStatusesAccessRemovedEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal AnyConversationStatusesAccessRemoved(AnyConversationStatusesAccessRemovedEvent item)
            : base(25)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 25, 0)]
        [DebuggerNonUserCode]
        public AnyConversationStatusesAccessRemovedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 26; outside the assembly, NewSearchAccessEnabled is the only path to its
    /// constructor.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class SearchAccessEnabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SearchAccessEnabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal SearchAccessEnabled(SearchAccessEnabledEvent item)
            : base(26)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 26, 0)]
        [DebuggerNonUserCode]
        public SearchAccessEnabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Object for case 27, the last case; adding a case after it means a new tag 28, a new Tags
    /// constant and a branch in each of the four switches below.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class SearchAccessDisabled : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SearchAccessDisabledEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal SearchAccessDisabled(SearchAccessDisabledEvent item)
            : base(27)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 27, 0)]
        [DebuggerNonUserCode]
        public SearchAccessDisabledEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Feeds the DebuggerDisplay attribute on Event and on every case class; the nq there shows the
    /// returned string without quotes.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// %+A prints the case name followed by its item, using F# structured formatting through
    /// reflection.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    /// <summary>
    /// A null obj reaches the null check in the comparer overload and yields 1.
    /// </summary>
    public int CompareTo(Event obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Event obj throws InvalidCastException here; null casts to a null Event and also yields
    /// 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // A non-Event obj throws InvalidCastException at this cast, while null gets through to the
        // check below.
        var other = (Event)obj;
        if (other is null) return 1;
        // Different cases order by tag distance, not by item: tag 3 against tag 10 returns -7, so
        // callers should test only the sign. Tags lie in 0..27, so the subtraction cannot
        // overflow.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        // From here on the tags are equal, so each branch can cast both sides to the same case
        // class and let comp order the two items.
        switch (_tag)
        {
            // Two MineListCallsAccessUpdated values: their order is whatever comp gives for their
            // MineListCallsAccessUpdatedEvent items, and equal items return 0.
            case 0:
            {
                var a = (MineListCallsAccessUpdated)this;
                var b = (MineListCallsAccessUpdated)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 1:
            {
                var a = (MineListCallsAccessRemoved)this;
                var b = (MineListCallsAccessRemoved)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 2:
            {
                var a = (AnyListCallsAccessUpdated)this;
                var b = (AnyListCallsAccessUpdated)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 3:
            {
                var a = (AnyListCallsAccessRemoved)this;
                var b = (AnyListCallsAccessRemoved)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 4:
            {
                var a = (CallsLiveListenEnabled)this;
                var b = (CallsLiveListenEnabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 5:
            {
                var a = (CallsLiveListenDisabled)this;
                var b = (CallsLiveListenDisabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Both sides hold CallToExternalNumberEnabledEvent items; passing comp through means
            // the IStructuralComparable path and CompareTo(Event) can use different comparers for
            // the items.
            case 6:
            {
                var a = (CallToExternalNumberEnabled)this;
                var b = (CallToExternalNumberEnabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 7:
            {
                var a = (CallToExternalNumberDisabled)this;
                var b = (CallToExternalNumberDisabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 8:
            {
                var a = (EmployeeDetailsAccessUpdated)this;
                var b = (EmployeeDetailsAccessUpdated)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 9:
            {
                var a = (EmployeeDetailsAccessDisabled)this;
                var b = (EmployeeDetailsAccessDisabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 10:
            {
                var a = (MessagingSessionsAccessEnabled)this;
                var b = (MessagingSessionsAccessEnabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 11:
            {
                var a = (MessagingSessionsAccessDisabled)this;
                var b = (MessagingSessionsAccessDisabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 12:
            {
                var a = (PhoneBookAccessEnabled)this;
                var b = (PhoneBookAccessEnabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 13:
            {
                var a = (PhoneBookAccessDisabled)this;
                var b = (PhoneBookAccessDisabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 14:
            {
                var a = (OperatorSessionAccessEnabled)this;
                var b = (OperatorSessionAccessEnabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 15:
            {
                var a = (OperatorSessionAccessDisabled)this;
                var b = (OperatorSessionAccessDisabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 16:
            {
                var a = (OperatorDirectionsAccessEnabled)this;
                var b = (OperatorDirectionsAccessEnabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 17:
            {
                var a = (OperatorDirectionsAccessDisabled)this;
                var b = (OperatorDirectionsAccessDisabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Tag 18 on both sides; the result is the item comparison alone, since no other field
            // exists in a case object.
            case 18:
            {
                var a = (StatusesAccessEnabled)this;
                var b = (StatusesAccessEnabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 19:
            {
                var a = (StatusesAccessDisabled)this;
                var b = (StatusesAccessDisabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 20:
            {
                var a = (ExportAccessEnabled)this;
                var b = (ExportAccessEnabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 21:
            {
                var a = (ExportAccessDisabled)this;
                var b = (ExportAccessDisabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 22:
            {
                var a = (MineConversationStatusesAccessUpdated)this;
                var b = (MineConversationStatusesAccessUpdated)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 23:
            {
                var a = (MineConversationStatusesAccessRemoved)this;
                var b = (MineConversationStatusesAccessRemoved)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 24:
            {
                var a = (AnyConversationStatusesAccessUpdated)this;
                var b = (AnyConversationStatusesAccessUpdated)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 25:
            {
                var a = (AnyConversationStatusesAccessRemoved)this;
                var b = (AnyConversationStatusesAccessRemoved)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 26:
            {
                var a = (SearchAccessEnabled)this;
                var b = (SearchAccessEnabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Tag 27, the last branch: two SearchAccessDisabled values ordered by their items.
            case 27:
            {
                var a = (SearchAccessDisabled)this;
                var b = (SearchAccessDisabled)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            default:
                return 0;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        // Each branch seeds num with the case's tag, mixes in the item's hash from comp and
        // returns. Offsets from the tag are all distinct, so the same item hash gives a different
        // result in each case.
        switch (_tag)
        {
            case 0:
            {
                var a = (MineListCallsAccessUpdated)this;
                num = 0;
                // num is 0 here, so the shift term is 0 and the hash is -1640531527 + h; an item
                // hash of 100 gives -1640531427.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 1:
            {
                var a = (MineListCallsAccessRemoved)this;
                num = 1;
                // (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the hash is -1640531527 + h + 64, which is
                // 64 above case 0 for the same item hash.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 2:
            {
                var a = (AnyListCallsAccessUpdated)this;
                num = 2;
                // (2 << 6) + (2 >> 2) = 128 + 0 = 128; the right-shift part stays 0 for tags below
                // 4.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 3:
            {
                var a = (AnyListCallsAccessRemoved)this;
                num = 3;
                // (3 << 6) + (3 >> 2) = 192 + 0 = 192, giving -1640531527 + h + 192.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 4:
            {
                var a = (CallsLiveListenEnabled)this;
                num = 4;
                // (4 << 6) + (4 >> 2) = 256 + 1 = 257; from tag 4 on, the right shift starts
                // adding to the offset.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 5:
            {
                var a = (CallsLiveListenDisabled)this;
                num = 5;
                // (5 << 6) + (5 >> 2) = 320 + 1 = 321, giving -1640531527 + h + 321.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 6:
            {
                var a = (CallToExternalNumberEnabled)this;
                num = 6;
                // Offset 384 + 1 = 385 is added to -1640531527 + h for this case.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 7:
            {
                var a = (CallToExternalNumberDisabled)this;
                num = 7;
                // (7 << 6) + (7 >> 2) = 448 + 1 = 449 on top of -1640531527 + h.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 8:
            {
                var a = (EmployeeDetailsAccessUpdated)this;
                num = 8;
                // (8 << 6) + (8 >> 2) = 512 + 2 = 514; the right shift now contributes 2.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 9:
            {
                var a = (EmployeeDetailsAccessDisabled)this;
                num = 9;
                // (9 << 6) + (9 >> 2) = 576 + 2 = 578, giving -1640531527 + h + 578.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 10:
            {
                var a = (MessagingSessionsAccessEnabled)this;
                num = 10;
                // (10 << 6) + (10 >> 2) = 640 + 2 = 642, so an item hash of 0 gives -1640530885.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 11:
            {
                var a = (MessagingSessionsAccessDisabled)this;
                num = 11;
                // Offset 704 + 2 = 706 for tag 11, added to -1640531527 + h.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 12:
            {
                var a = (PhoneBookAccessEnabled)this;
                num = 12;
                // (12 << 6) + (12 >> 2) = 768 + 3 = 771.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 13:
            {
                var a = (PhoneBookAccessDisabled)this;
                num = 13;
                // (13 << 6) + (13 >> 2) = 832 + 3 = 835, giving -1640531527 + h + 835.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 14:
            {
                var a = (OperatorSessionAccessEnabled)this;
                num = 14;
                // Offset 896 + 3 = 899 for tag 14.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 15:
            {
                var a = (OperatorSessionAccessDisabled)this;
                num = 15;
                // (15 << 6) + (15 >> 2) = 960 + 3 = 963, which is 64 above case 14 for the same
                // item hash.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 16:
            {
                var a = (OperatorDirectionsAccessEnabled)this;
                num = 16;
                // (16 << 6) + (16 >> 2) = 1024 + 4 = 1028; the right shift now contributes 4.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 17:
            {
                var a = (OperatorDirectionsAccessDisabled)this;
                num = 17;
                // (17 << 6) + (17 >> 2) = 1088 + 4 = 1092.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 18:
            {
                var a = (StatusesAccessEnabled)this;
                num = 18;
                // Offset 1152 + 4 = 1156 for tag 18, added to -1640531527 + h.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 19:
            {
                var a = (StatusesAccessDisabled)this;
                num = 19;
                // (19 << 6) + (19 >> 2) = 1216 + 4 = 1220.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 20:
            {
                var a = (ExportAccessEnabled)this;
                num = 20;
                // (20 << 6) + (20 >> 2) = 1280 + 5 = 1285.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 21:
            {
                var a = (ExportAccessDisabled)this;
                num = 21;
                // Offset 1344 + 5 = 1349, giving -1640531527 + h + 1349.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 22:
            {
                var a = (MineConversationStatusesAccessUpdated)this;
                num = 22;
                // (22 << 6) + (22 >> 2) = 1408 + 5 = 1413.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 23:
            {
                var a = (MineConversationStatusesAccessRemoved)this;
                num = 23;
                // (23 << 6) + (23 >> 2) = 1472 + 5 = 1477, which is 64 above case 22 for the same
                // item hash.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 24:
            {
                var a = (AnyConversationStatusesAccessUpdated)this;
                num = 24;
                // (24 << 6) + (24 >> 2) = 1536 + 6 = 1542.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 25:
            {
                var a = (AnyConversationStatusesAccessRemoved)this;
                num = 25;
                // Offset 1600 + 6 = 1606 for tag 25.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 26:
            {
                var a = (SearchAccessEnabled)this;
                num = 26;
                // (26 << 6) + (26 >> 2) = 1664 + 6 = 1670.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 27:
            {
                var a = (SearchAccessDisabled)this;
                num = 27;
                // (27 << 6) + (27 >> 2) = 1728 + 6 = 1734, the largest offset, so the offsets
                // across all cases run from 0 to 1734 with no two alike.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                return _tag;
        }
    }

    /// <summary>
    /// Sealed, so no case class can change it; it passes the F# generic equality comparer to the
    /// switch above, making both GetHashCode overloads agree when that comparer is given.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Event obj, IEqualityComparer comp)
    {
        // Null or a different case is unequal straight away, before any item is looked at; an
        // ExportAccessEnabled and an ExportAccessDisabled, for example, are never equal.
        if (obj is null || _tag != obj._tag) return false;
        // Tags match, so obj is the same case class as this and both casts in each branch succeed;
        // the items are compared with the comp passed in.
        switch (_tag)
        {
            // Tag 0 on both sides: equal only if the two MineListCallsAccessUpdatedEvent items are
            // equal under comp.
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((MineListCallsAccessUpdated)this).item, ((MineListCallsAccessUpdated)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((MineListCallsAccessRemoved)this).item, ((MineListCallsAccessRemoved)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AnyListCallsAccessUpdated)this).item, ((AnyListCallsAccessUpdated)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AnyListCallsAccessRemoved)this).item, ((AnyListCallsAccessRemoved)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((CallsLiveListenEnabled)this).item, ((CallsLiveListenEnabled)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((CallsLiveListenDisabled)this).item, ((CallsLiveListenDisabled)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((CallToExternalNumberEnabled)this).item, ((CallToExternalNumberEnabled)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((CallToExternalNumberDisabled)this).item, ((CallToExternalNumberDisabled)obj).item);
            case 8:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((EmployeeDetailsAccessUpdated)this).item, ((EmployeeDetailsAccessUpdated)obj).item);
            case 9:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((EmployeeDetailsAccessDisabled)this).item, ((EmployeeDetailsAccessDisabled)obj).item);
            case 10:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((MessagingSessionsAccessEnabled)this).item, ((MessagingSessionsAccessEnabled)obj).item);
            case 11:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((MessagingSessionsAccessDisabled)this).item, ((MessagingSessionsAccessDisabled)obj).item);
            case 12:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PhoneBookAccessEnabled)this).item, ((PhoneBookAccessEnabled)obj).item);
            // Tag 13: the result rests entirely on comp's verdict for the two
            // PhoneBookAccessDisabledEvent items.
            case 13:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PhoneBookAccessDisabled)this).item, ((PhoneBookAccessDisabled)obj).item);
            case 14:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((OperatorSessionAccessEnabled)this).item, ((OperatorSessionAccessEnabled)obj).item);
            case 15:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((OperatorSessionAccessDisabled)this).item, ((OperatorSessionAccessDisabled)obj).item);
            case 16:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((OperatorDirectionsAccessEnabled)this).item, ((OperatorDirectionsAccessEnabled)obj).item);
            case 17:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((OperatorDirectionsAccessDisabled)this).item, ((OperatorDirectionsAccessDisabled)obj).item);
            case 18:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((StatusesAccessEnabled)this).item, ((StatusesAccessEnabled)obj).item);
            case 19:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((StatusesAccessDisabled)this).item, ((StatusesAccessDisabled)obj).item);
            case 20:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((ExportAccessEnabled)this).item, ((ExportAccessEnabled)obj).item);
            case 21:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((ExportAccessDisabled)this).item, ((ExportAccessDisabled)obj).item);
            case 22:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((MineConversationStatusesAccessUpdated)this).item, ((MineConversationStatusesAccessUpdated)obj).item);
            case 23:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((MineConversationStatusesAccessRemoved)this).item, ((MineConversationStatusesAccessRemoved)obj).item);
            case 24:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AnyConversationStatusesAccessUpdated)this).item, ((AnyConversationStatusesAccessUpdated)obj).item);
            case 25:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AnyConversationStatusesAccessRemoved)this).item, ((AnyConversationStatusesAccessRemoved)obj).item);
            case 26:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((SearchAccessEnabled)this).item, ((SearchAccessEnabled)obj).item);
            // Tag 27: the same rule, applied to SearchAccessDisabledEvent items.
            case 27:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((SearchAccessDisabled)this).item, ((SearchAccessDisabled)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Returns false rather than throwing for a null or non-Event obj, unlike CompareTo(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    public bool Equals(Event obj)
    {
        // Same shape as the comparer overload, but the items are compared with F# ER generic
        // equality, under which NaN equals itself, instead of a caller-supplied comparer.
        if (obj is null || _tag != obj._tag) return false;
        // Tags already match here, so each branch casts both sides to that case's class before
        // comparing items.
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((MineListCallsAccessUpdated)this).item, ((MineListCallsAccessUpdated)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((MineListCallsAccessRemoved)this).item, ((MineListCallsAccessRemoved)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AnyListCallsAccessUpdated)this).item, ((AnyListCallsAccessUpdated)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AnyListCallsAccessRemoved)this).item, ((AnyListCallsAccessRemoved)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((CallsLiveListenEnabled)this).item, ((CallsLiveListenEnabled)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((CallsLiveListenDisabled)this).item, ((CallsLiveListenDisabled)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((CallToExternalNumberEnabled)this).item, ((CallToExternalNumberEnabled)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((CallToExternalNumberDisabled)this).item, ((CallToExternalNumberDisabled)obj).item);
            case 8:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((EmployeeDetailsAccessUpdated)this).item, ((EmployeeDetailsAccessUpdated)obj).item);
            case 9:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((EmployeeDetailsAccessDisabled)this).item, ((EmployeeDetailsAccessDisabled)obj).item);
            case 10:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((MessagingSessionsAccessEnabled)this).item, ((MessagingSessionsAccessEnabled)obj).item);
            case 11:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((MessagingSessionsAccessDisabled)this).item, ((MessagingSessionsAccessDisabled)obj).item);
            case 12:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PhoneBookAccessEnabled)this).item, ((PhoneBookAccessEnabled)obj).item);
            case 13:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PhoneBookAccessDisabled)this).item, ((PhoneBookAccessDisabled)obj).item);
            case 14:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((OperatorSessionAccessEnabled)this).item, ((OperatorSessionAccessEnabled)obj).item);
            case 15:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((OperatorSessionAccessDisabled)this).item, ((OperatorSessionAccessDisabled)obj).item);
            case 16:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((OperatorDirectionsAccessEnabled)this).item, ((OperatorDirectionsAccessEnabled)obj).item);
            case 17:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((OperatorDirectionsAccessDisabled)this).item, ((OperatorDirectionsAccessDisabled)obj).item);
            case 18:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((StatusesAccessEnabled)this).item, ((StatusesAccessEnabled)obj).item);
            case 19:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((StatusesAccessDisabled)this).item, ((StatusesAccessDisabled)obj).item);
            case 20:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((ExportAccessEnabled)this).item, ((ExportAccessEnabled)obj).item);
            case 21:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((ExportAccessDisabled)this).item, ((ExportAccessDisabled)obj).item);
            case 22:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((MineConversationStatusesAccessUpdated)this).item, ((MineConversationStatusesAccessUpdated)obj).item);
            case 23:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((MineConversationStatusesAccessRemoved)this).item, ((MineConversationStatusesAccessRemoved)obj).item);
            case 24:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AnyConversationStatusesAccessUpdated)this).item, ((AnyConversationStatusesAccessUpdated)obj).item);
            case 25:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AnyConversationStatusesAccessRemoved)this).item, ((AnyConversationStatusesAccessRemoved)obj).item);
            case 26:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((SearchAccessEnabled)this).item, ((SearchAccessEnabled)obj).item);
            case 27:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((SearchAccessDisabled)this).item, ((SearchAccessDisabled)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed, so every case class shares this equality; after a type test it routes to the ER
    /// overload above, and null or other types give false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event other && Equals(other);
}
