/*
 * Defines three immutable event records for the operator session: two pair a Status with a time,
 * and one holds only a time. Each supplies equality, ordering and hashing field by field, through
 * either a supplied IEqualityComparer or IComparer or LanguagePrimitives' generic ones. Events can
 * therefore serve as dictionary keys, be sorted or be compared by value. The two Status-bearing
 * structs share identical logic and differ only in type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession
{
    [Serializable]
    public readonly struct StatusProposalCancelledEvent : IEquatable<StatusProposalCancelledEvent>, IStructuralEquatable, IComparable<StatusProposalCancelledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Set only in the constructor, so a value never changes once built;
        /// default(StatusProposalCancelledEvent) holds the default Status and
        /// DateTimeOffset.MinValue.
        /// </summary>
        internal readonly Status statusValue;
        internal readonly DateTimeOffset timeValue;

        /// <summary>
        /// Keeps this type's fields and properties when the trimmer keeps this constructor, so
        /// reflection over them still finds them after trimming.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StatusProposalCancelledEvent))]
        public StatusProposalCancelledEvent(Status status, DateTimeOffset time)
        {
            statusValue = status;
            timeValue = time;
        }

        public Status Status => statusValue;
        public DateTimeOffset Time => timeValue;

        public override string ToString() => $"{{ Status = {Status}; Time = {Time} }}";

        public int CompareTo(StatusProposalCancelledEvent obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((StatusProposalCancelledEvent)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((StatusProposalCancelledEvent)obj, comp);

        /// <summary>
        /// Orders by Status first and uses Time only to break ties; two events with equal Status at
        /// 09:00 and 10:00 give a negative result, so the earlier one sorts first.
        /// </summary>
        private int CompareTo(StatusProposalCancelledEvent other, IComparer comp)
        {
            int result = comp.Compare(statusValue, other.statusValue);
            if (result != 0)
            {
                return result;
            }
            return comp.Compare(timeValue, other.timeValue);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Hashes Time first and then Status, the reverse of the comparison order. The second
            // step mixes in the first result: h = K + H(status) + (h1 << 6) + (h1 >> 2), where h1
            // = K + H(time) and K is -1640531527.
            hash = -1640531527 + (comp.GetHashCode(timeValue) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (comp.GetHashCode(statusValue) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(StatusProposalCancelledEvent obj, IEqualityComparer comp) =>
            comp.Equals(statusValue, obj.statusValue) && comp.Equals(timeValue, obj.timeValue);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is StatusProposalCancelledEvent other && Equals(other, comp);

        /// <summary>
        /// DateTimeOffset.Equals compares instants, so 12:00 +00:00 and 13:00 +01:00 count as equal
        /// times even though their offsets differ.
        /// </summary>
        public bool Equals(StatusProposalCancelledEvent obj) =>
            EqualityComparer<Status>.Default.Equals(statusValue, obj.statusValue) && timeValue.Equals(obj.timeValue);

        public override bool Equals(object obj) => obj is StatusProposalCancelledEvent other && Equals(other);
    }

    /// <summary>
    /// Same layout and rules as StatusProposalCancelledEvent, but as a distinct type, an accepted
    /// and a cancelled event with equal fields are never equal, because the Equals(object)
    /// overloads check the exact type.
    /// </summary>
    [Serializable]
    public readonly struct StatusProposalAcceptedEvent : IEquatable<StatusProposalAcceptedEvent>, IStructuralEquatable, IComparable<StatusProposalAcceptedEvent>, IComparable, IStructuralComparable
    {
        internal readonly Status statusValue;
        internal readonly DateTimeOffset timeValue;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StatusProposalAcceptedEvent))]
        public StatusProposalAcceptedEvent(Status status, DateTimeOffset time)
        {
            statusValue = status;
            timeValue = time;
        }

        public Status Status => statusValue;
        public DateTimeOffset Time => timeValue;

        public override string ToString() => $"{{ Status = {Status}; Time = {Time} }}";

        public int CompareTo(StatusProposalAcceptedEvent obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((StatusProposalAcceptedEvent)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((StatusProposalAcceptedEvent)obj, comp);

        private int CompareTo(StatusProposalAcceptedEvent other, IComparer comp)
        {
            int result = comp.Compare(statusValue, other.statusValue);
            if (result != 0)
            {
                return result;
            }
            return comp.Compare(timeValue, other.timeValue);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (comp.GetHashCode(timeValue) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (comp.GetHashCode(statusValue) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(StatusProposalAcceptedEvent obj, IEqualityComparer comp) =>
            comp.Equals(statusValue, obj.statusValue) && comp.Equals(timeValue, obj.timeValue);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is StatusProposalAcceptedEvent other && Equals(other, comp);

        public bool Equals(StatusProposalAcceptedEvent obj) =>
            EqualityComparer<Status>.Default.Equals(statusValue, obj.statusValue) && timeValue.Equals(obj.timeValue);

        public override bool Equals(object obj) => obj is StatusProposalAcceptedEvent other && Equals(other);
    }

    /// <summary>
    /// Carries only a time, so equality, ordering and hashing reduce to those of that single
    /// DateTimeOffset.
    /// </summary>
    [Serializable]
    public readonly struct EndedEvent : IEquatable<EndedEvent>, IStructuralEquatable, IComparable<EndedEvent>, IComparable, IStructuralComparable
    {
        internal readonly DateTimeOffset timeValue;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EndedEvent))]
        public EndedEvent(DateTimeOffset time)
        {
            timeValue = time;
        }

        public DateTimeOffset Time => timeValue;

        public override string ToString() => $"{{ Time = {Time} }}";

        /// <summary>
        /// Compares through the generic comparer, so a result below 0 means this event's time is
        /// the earlier instant.
        /// </summary>
        public int CompareTo(EndedEvent obj) => LanguagePrimitives.GenericComparer.Compare(timeValue, obj.timeValue);

        public int CompareTo(object obj) => CompareTo((EndedEvent)obj);

        /// <summary>
        /// Like the other CompareTo(object) overloads, unboxes obj and throws if it is null or not
        /// an EndedEvent.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => comp.Compare(timeValue, ((EndedEvent)obj).timeValue);

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // With hash starting at 0, this is simply -1640531527 plus the time's hash.
            hash = -1640531527 + (comp.GetHashCode(timeValue) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(EndedEvent obj, IEqualityComparer comp) => comp.Equals(timeValue, obj.timeValue);

        public bool Equals(object obj, IEqualityComparer comp) => obj is EndedEvent other && Equals(other, comp);

        /// <summary>
        /// Matches by instant, not by offset, for the same reason as the Status-bearing events.
        /// </summary>
        public bool Equals(EndedEvent obj) => timeValue.Equals(obj.timeValue);

        public override bool Equals(object obj) => obj is EndedEvent other && Equals(other);
    }
}
