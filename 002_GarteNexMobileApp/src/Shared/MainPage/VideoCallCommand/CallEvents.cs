/*
 * Defines five small call-related event records, each a separate struct holding one timestamp, so
 * the type says which event happened and Time says when. In every struct, equality, ordering and
 * hashing depend only on that timestamp, whether reached through the typed, untyped or
 * comparer-based interfaces. Events of two different kinds never compare equal through
 * Equals(object), even with the same Time. Mixing kinds in CompareTo(object) throws instead of
 * returning an order. ToString formats each value with F# structured printing.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand
{
    /// <summary>
    /// Immutable value holding one timestamp. default(LocationSendSucceededEvent) is still possible
    /// for a struct, and its Time is default(DateTimeOffset).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct LocationSendSucceededEvent : IEquatable<LocationSendSucceededEvent>, IStructuralEquatable, IComparable<LocationSendSucceededEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The only state in the struct; every comparison, hash and equality check below reads just
        /// this field.
        /// </summary>
        internal readonly DateTimeOffset _time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time => _time;

        /// <summary>
        /// Stores the given time as it is, offset included, without checking its value.
        /// </summary>
        public LocationSendSucceededEvent(DateTimeOffset time)
        {
            _time = time;
        }

        /// <summary>
        /// Builds a formatter for the F# "%+A" pattern, which prints the record structurally with
        /// its field, and applies it to this value.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LocationSendSucceededEvent, string>>(
                new PrintfFormat<FSharpFunc<LocationSendSucceededEvent, string>, Unit, string, string, LocationSendSucceededEvent>("%+A")).Invoke(this);

        /// <summary>
        /// DateTimeOffset compares UTC instants, so 12:00 +00:00 and 14:00 +02:00 compare as 0 even
        /// though their offsets differ.
        /// </summary>
        public int CompareTo(LocationSendSucceededEvent obj) => _time.CompareTo(obj._time);

        /// <summary>
        /// Unboxes without a type test, so another type such as a boxed CallFailedEvent throws
        /// InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((LocationSendSucceededEvent)obj);

        /// <summary>
        /// The supplied comparer, not DateTimeOffset's own rules, decides the order; the argument
        /// is cast with the same throwing behaviour as the untyped CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => comp.Compare(_time, ((LocationSendSucceededEvent)obj)._time);

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Because hash starts at 0, both shift terms add 0, leaving the fixed constant plus
            // comp's hash of the time. A comparer that hashes the time to h gives h - 1640531527.
            hash = -1640531527 + (comp.GetHashCode(_time) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Adding -1640531527 and subtracting 1640531527 give the same value. So this matches the
        /// comparer version whenever comp uses DateTimeOffset's own hash, and equal times always
        /// hash alike, as Equals requires.
        /// </summary>
        public override int GetHashCode() => _time.GetHashCode() - 1640531527;

        /// <summary>
        /// Equality is left entirely to comp, applied to the two time fields.
        /// </summary>
        public bool Equals(LocationSendSucceededEvent obj, IEqualityComparer comp) => comp.Equals(_time, obj._time);

        /// <summary>
        /// For null or any other type, the pattern fails and the method returns false rather than
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is LocationSendSucceededEvent other && Equals(other, comp);

        /// <summary>
        /// Two times at the same instant but with different offsets are equal here, which agrees
        /// with CompareTo returning 0 for them.
        /// </summary>
        public bool Equals(LocationSendSucceededEvent obj) => _time.Equals(obj._time);

        public override bool Equals(object obj) => obj is LocationSendSucceededEvent other && Equals(other);
    }

    /// <summary>
    /// Same shape as the struct above, but for a failed call. Only the type tells it apart from
    /// other events carrying an identical time.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct CallFailedEvent : IEquatable<CallFailedEvent>, IStructuralEquatable, IComparable<CallFailedEvent>, IComparable, IStructuralComparable
    {
        internal readonly DateTimeOffset _time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time => _time;

        public CallFailedEvent(DateTimeOffset time)
        {
            _time = time;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallFailedEvent, string>>(
                new PrintfFormat<FSharpFunc<CallFailedEvent, string>, Unit, string, string, CallFailedEvent>("%+A")).Invoke(this);

        public int CompareTo(CallFailedEvent obj) => _time.CompareTo(obj._time);

        public int CompareTo(object obj) => CompareTo((CallFailedEvent)obj);

        /// <summary>
        /// A boxed event of another kind fails the cast here before comp is ever called.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => comp.Compare(_time, ((CallFailedEvent)obj)._time);

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (comp.GetHashCode(_time) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// For equal times this gives the same result as GetHashCode(IEqualityComparer) with a
        /// comparer that uses DateTimeOffset's own hash.
        /// </summary>
        public override int GetHashCode() => _time.GetHashCode() - 1640531527;

        public bool Equals(CallFailedEvent obj, IEqualityComparer comp) => comp.Equals(_time, obj._time);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is CallFailedEvent other && Equals(other, comp);

        public bool Equals(CallFailedEvent obj) => _time.Equals(obj._time);

        public override bool Equals(object obj) => obj is CallFailedEvent other && Equals(other);
    }

    /// <summary>
    /// Marks a call that has started connecting, holding only the moment it was raised.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct CallConnectingEvent : IEquatable<CallConnectingEvent>, IStructuralEquatable, IComparable<CallConnectingEvent>, IComparable, IStructuralComparable
    {
        internal readonly DateTimeOffset _time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time => _time;

        public CallConnectingEvent(DateTimeOffset time)
        {
            _time = time;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallConnectingEvent, string>>(
                new PrintfFormat<FSharpFunc<CallConnectingEvent, string>, Unit, string, string, CallConnectingEvent>("%+A")).Invoke(this);

        public int CompareTo(CallConnectingEvent obj) => _time.CompareTo(obj._time);

        /// <summary>
        /// Throws rather than ordering events of different kinds, so a mixed collection of these
        /// events cannot be sorted through IComparable.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((CallConnectingEvent)obj);

        public int CompareTo(object obj, IComparer comp) => comp.Compare(_time, ((CallConnectingEvent)obj)._time);

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (comp.GetHashCode(_time) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => _time.GetHashCode() - 1640531527;

        public bool Equals(CallConnectingEvent obj, IEqualityComparer comp) => comp.Equals(_time, obj._time);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is CallConnectingEvent other && Equals(other, comp);

        public bool Equals(CallConnectingEvent obj) => _time.Equals(obj._time);

        public override bool Equals(object obj) => obj is CallConnectingEvent other && Equals(other);
    }

    /// <summary>
    /// Marks a connected call. Its equality and ordering use the time alone, exactly as in the
    /// other event structs.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct CallConnectedEvent : IEquatable<CallConnectedEvent>, IStructuralEquatable, IComparable<CallConnectedEvent>, IComparable, IStructuralComparable
    {
        internal readonly DateTimeOffset _time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time => _time;

        public CallConnectedEvent(DateTimeOffset time)
        {
            _time = time;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallConnectedEvent, string>>(
                new PrintfFormat<FSharpFunc<CallConnectedEvent, string>, Unit, string, string, CallConnectedEvent>("%+A")).Invoke(this);

        public int CompareTo(CallConnectedEvent obj) => _time.CompareTo(obj._time);

        public int CompareTo(object obj) => CompareTo((CallConnectedEvent)obj);

        public int CompareTo(object obj, IComparer comp) => comp.Compare(_time, ((CallConnectedEvent)obj)._time);

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (comp.GetHashCode(_time) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => _time.GetHashCode() - 1640531527;

        /// <summary>
        /// With a reference-equality comparer, each boxed time is a distinct object, so equal times
        /// may compare unequal; the comparer's behaviour decides the result.
        /// </summary>
        public bool Equals(CallConnectedEvent obj, IEqualityComparer comp) => comp.Equals(_time, obj._time);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is CallConnectedEvent other && Equals(other, comp);

        public bool Equals(CallConnectedEvent obj) => _time.Equals(obj._time);

        public override bool Equals(object obj) => obj is CallConnectedEvent other && Equals(other);
    }

    /// <summary>
    /// Event with one timestamp; nothing else in the type distinguishes one instance from another.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ClearedEvent : IEquatable<ClearedEvent>, IStructuralEquatable, IComparable<ClearedEvent>, IComparable, IStructuralComparable
    {
        internal readonly DateTimeOffset _time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time => _time;

        public ClearedEvent(DateTimeOffset time)
        {
            _time = time;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ClearedEvent, string>>(
                new PrintfFormat<FSharpFunc<ClearedEvent, string>, Unit, string, string, ClearedEvent>("%+A")).Invoke(this);

        public int CompareTo(ClearedEvent obj) => _time.CompareTo(obj._time);

        public int CompareTo(object obj) => CompareTo((ClearedEvent)obj);

        public int CompareTo(object obj, IComparer comp) => comp.Compare(_time, ((ClearedEvent)obj)._time);

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (comp.GetHashCode(_time) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => _time.GetHashCode() - 1640531527;

        public bool Equals(ClearedEvent obj, IEqualityComparer comp) => comp.Equals(_time, obj._time);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is ClearedEvent other && Equals(other, comp);

        /// <summary>
        /// Compares instants, so times recorded with different offsets can still match.
        /// </summary>
        public bool Equals(ClearedEvent obj) => _time.Equals(obj._time);

        /// <summary>
        /// Returns false for boxed events of the other four kinds, even when their Time is the
        /// same.
        /// </summary>
        public override bool Equals(object obj) => obj is ClearedEvent other && Equals(other);
    }
}
