/*
 * Defines three immutable value types in F#-compiled form: two records that each carry one
 * DateTimeOffset, and a single-case union that wraps an optional StartedState. Equality, hashing
 * and ordering all delegate to F# LanguagePrimitives helpers over the single field, so two values
 * compare exactly as their fields do. ToString renders the value through an F# printf "%+A"
 * formatter. Each field is set once in the constructor and never changes, so there is no order of
 * calls to respect.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.CallCommand
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct LocationSendSucceededEvent :
        IEquatable<LocationSendSucceededEvent>, IStructuralEquatable,
        IComparable<LocationSendSucceededEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// This is the only field, so two events with the same timestamp are equal, hash equally
        /// and compare as zero.
        /// </summary>
        private readonly DateTimeOffset time;

        public LocationSendSucceededEvent(DateTimeOffset time)
        {
            this.time = time;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time => time;

        /// <summary>
        /// Builds a new F# printf format object on every call and applies it to this value; "%+A"
        /// prints the record structurally with its field names.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LocationSendSucceededEvent, string>>(
                new PrintfFormat<FSharpFunc<LocationSendSucceededEvent, string>, Unit, string, string, LocationSendSucceededEvent>("%+A"))
                .Invoke(this);

        public int CompareTo(LocationSendSucceededEvent obj) =>
            LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, time, obj.time);

        /// <summary>
        /// Passing an object of another type throws InvalidCastException. Passing null throws
        /// NullReferenceException, because null cannot be unboxed to a struct.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((LocationSendSucceededEvent)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (LocationSendSucceededEvent)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
        }

        /// <summary>
        /// Offsets the field's hash by a fixed constant, so equal events still produce equal
        /// hashes.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) =>
            -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time);

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(LocationSendSucceededEvent obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is LocationSendSucceededEvent other && Equals(other, comp);

        /// <summary>
        /// DateTimeOffset.Equals compares the UTC instant. For example, 10:00 at +02:00 equals
        /// 08:00 at +00:00, even though the offsets differ.
        /// </summary>
        public bool Equals(LocationSendSucceededEvent obj) => time.Equals(obj.time);

        public override bool Equals(object obj) =>
            obj is LocationSendSucceededEvent other && Equals(other);
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ClearedEvent :
        IEquatable<ClearedEvent>, IStructuralEquatable,
        IComparable<ClearedEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Mirrors LocationSendSucceededEvent exactly: the one timestamp drives equality, ordering
        /// and hashing.
        /// </summary>
        private readonly DateTimeOffset time;

        public ClearedEvent(DateTimeOffset time)
        {
            this.time = time;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time => time;

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ClearedEvent, string>>(
                new PrintfFormat<FSharpFunc<ClearedEvent, string>, Unit, string, string, ClearedEvent>("%+A"))
                .Invoke(this);

        public int CompareTo(ClearedEvent obj) =>
            LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, time, obj.time);

        public int CompareTo(object obj) => CompareTo((ClearedEvent)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ClearedEvent)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
        }

        public int GetHashCode(IEqualityComparer comp) =>
            -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time);

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(ClearedEvent obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is ClearedEvent other && Equals(other, comp);

        public bool Equals(ClearedEvent obj) => time.Equals(obj.time);

        public override bool Equals(object obj) =>
            obj is ClearedEvent other && Equals(other);
    }

    /// <summary>
    /// A single-case union: Tag is fixed at 0, and NewState is the only public way to build a
    /// value.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct State :
        IEquatable<State>, IStructuralEquatable,
        IComparable<State>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Holds either ValueNone or ValueSome with a StartedState; a default(State) holds
        /// ValueNone.
        /// </summary>
        private readonly FSharpValueOption<StartedState> item;

        private State(FSharpValueOption<StartedState> item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static State NewState(FSharpValueOption<StartedState> item) => new State(item);

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public FSharpValueOption<StartedState> Item => item;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => 0;

        /// <summary>
        /// The debugger uses a different format specifier here than ToString does, so debugger
        /// output can differ from ToString output.
        /// </summary>
        internal object __DebugDisplay() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<State, string>>(
                new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+0.8A"))
                .Invoke(this);

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<State, string>>(
                new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A"))
                .Invoke(this);

        /// <summary>
        /// Delegates to FSharpValueOption structural comparison. Under F# union ordering, ValueNone
        /// sorts before any ValueSome, and two ValueSome values compare their wrapped StartedState.
        /// </summary>
        public int CompareTo(State obj) =>
            item.CompareTo((object)obj.item, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((State)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (State)obj;
            return item.CompareTo((object)other.item, comp);
        }

        /// <summary>
        /// As in the event records, the wrapped option's hash is offset by the same constant.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) =>
            -1640531527 + item.GetHashCode(comp);

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Uses whatever comparer the caller supplies, so the result can differ from Equals(State)
        /// when a custom comparer is given.
        /// </summary>
        public bool Equals(State obj, IEqualityComparer comp) =>
            item.Equals((object)obj.item, comp);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is State other && Equals(other, comp);

        /// <summary>
        /// Equivalence-relation equality, under which a floating-point NaN nested in StartedState
        /// counts as equal to itself; this keeps Equals consistent for dictionary keys.
        /// </summary>
        public bool Equals(State obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

        public override bool Equals(object obj) =>
            obj is State other && Equals(other);
    }
}
