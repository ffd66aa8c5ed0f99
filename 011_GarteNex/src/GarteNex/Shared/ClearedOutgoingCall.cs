/*
 * Holds the final record of an outgoing call: the step it had reached when cleared, when it ended
 * and an optional hang-up value, fixed at construction. It mirrors the incoming-call record field
 * for field, so equality, hashing and ordering work the same way over its own step type, and a
 * value of one type is never equal to a value of the other. Ordering weighs the step before the
 * time.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Shared
{
    /// <summary>
    /// An outgoing call that ended at Time, with the step it was at and, where known, who hung up.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ClearedOutgoingCall : IEquatable<ClearedOutgoingCall>, IStructuralEquatable, IComparable<ClearedOutgoingCall>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ClearedOutgoingCallPrevious previous;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;

        /// <summary>
        /// ValueNone when no hang-up value was supplied.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<HangUp> hangUp;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ClearedOutgoingCallPrevious Previous
        {
            [DebuggerNonUserCode]
            get { return this.previous; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTimeOffset Time
        {
            [DebuggerNonUserCode]
            get { return this.time; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpValueOption<HangUp> HangUp
        {
            [DebuggerNonUserCode]
            get { return this.hangUp; }
        }

        /// <summary>
        /// No checks; default(ClearedOutgoingCall) has a null Previous, and a null previous can be
        /// passed explicitly too.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedOutgoingCall))]
        public ClearedOutgoingCall(ClearedOutgoingCallPrevious previous, DateTimeOffset time, FSharpValueOption<HangUp> hangUp)
        {
            this.previous = previous;
            this.time = time;
            this.hangUp = hangUp;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClearedOutgoingCall, string>, Unit, string, string, ClearedOutgoingCall>("%+A")).Invoke(this);
        }

        public int CompareTo(ClearedOutgoingCall obj)
        {
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Unboxing: null throws NullReferenceException, and another boxed type throws
            // InvalidCastException.
            return this.CompareTo((ClearedOutgoingCall)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return this.CompareWith((ClearedOutgoingCall)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(ClearedOutgoingCall other, IComparer comp)
        {
            // A call cleared while Dialing (tag 0) sorts before one cleared while Disconnecting
            // (tag 2) however their times compare, since this result is already negative.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ClearedOutgoingCallPrevious>(comp, this.previous, other.previous);
            if (result != 0)
            {
                return result;
            }

            // Only reached on equal steps and payloads; DateTimeOffset compares UTC instants, so
            // offsets alone do not separate two times.
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
            if (result != 0)
            {
                return result;
            }

            // ValueNone sorts before any ValueSome.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<HangUp>>(comp, this.hangUp, other.hangUp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Same fold as the incoming record: hangUp, time, then previous, each step adding the
            // constant, the field hash and (hash << 6) + (hash >> 2). Swapping the field order
            // changes the values but not whether equal values hash alike.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<HangUp>>(comp, this.hangUp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ClearedOutgoingCallPrevious>(comp, this.previous) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ClearedOutgoingCall obj, IEqualityComparer comp)
        {
            // Stops at the first field that differs; the supplied comparer also governs comparison
            // inside the step's payload.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ClearedOutgoingCallPrevious>(comp, this.previous, obj.previous)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<HangUp>>(comp, this.hangUp, obj.hangUp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null or a non-ClearedOutgoingCall object gives false, never an exception.
            return obj is ClearedOutgoingCall other && this.Equals(other, comp);
        }

        public bool Equals(ClearedOutgoingCall obj)
        {
            // Equivalence-relation equality from the F# library, used when no comparer is given.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ClearedOutgoingCallPrevious>(this.previous, obj.previous)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<HangUp>>(this.hangUp, obj.hangUp);
        }

        public override bool Equals(object obj)
        {
            return obj is ClearedOutgoingCall other && this.Equals(other);
        }
    }
}
