/*
 * Holds the final record of an incoming call: the step it had reached when cleared, when it ended
 * and an optional hang-up value, all set once by the constructor. Equality, hashing and ordering
 * are structural over the same three fields, so equal values hash alike and can be used as keys or
 * sorted. Ordering weighs the step before the time. The comparer-taking interface methods pass the
 * given comparer down into each field, while the plain overloads supply the F# library defaults.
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
    /// An incoming call that ended at Time, with the step it was at and, where known, who hung up.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ClearedIncomingCall : IEquatable<ClearedIncomingCall>, IStructuralEquatable, IComparable<ClearedIncomingCall>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ClearedIncomingCallPrevious previous;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;

        /// <summary>
        /// Holds ValueNone when no hang-up value was supplied.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<HangUp> hangUp;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ClearedIncomingCallPrevious Previous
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
        /// Stores the arguments without checks; a null previous is accepted, and
        /// default(ClearedIncomingCall) also leaves Previous null.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedIncomingCall))]
        public ClearedIncomingCall(ClearedIncomingCallPrevious previous, DateTimeOffset time, FSharpValueOption<HangUp> hangUp)
        {
            this.previous = previous;
            this.time = time;
            this.hangUp = hangUp;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClearedIncomingCall, string>, Unit, string, string, ClearedIncomingCall>("%+A")).Invoke(this);
        }

        public int CompareTo(ClearedIncomingCall obj)
        {
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Unboxes the argument, so null throws NullReferenceException and any other boxed type
        /// throws InvalidCastException instead of yielding a sign.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ClearedIncomingCall)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return this.CompareWith((ClearedIncomingCall)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(ClearedIncomingCall other, IComparer comp)
        {
            // The step decides first: a call cleared while Received (tag 0) sorts before one
            // cleared while Established (tag 2) even if it ended later, because this result is
            // already negative and returns here.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ClearedIncomingCallPrevious>(comp, this.previous, other.previous);
            if (result != 0)
            {
                return result;
            }

            // Reached only when both steps and their payloads compare equal; DateTimeOffset
            // compares the UTC instant, so the same moment written with two offsets ties here.
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
            if (result != 0)
            {
                return result;
            }

            // Last tie-breaker; under the library's option ordering ValueNone sorts before any
            // ValueSome.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<HangUp>>(comp, this.hangUp, other.hangUp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Folds the fields in reverse declaration order, hangUp, time, then previous; each
            // step adds the constant, the field's hash and the running hash shifted left by 6 and
            // right by 2. From 0, the first step is just the constant plus hangUp's hash. All
            // three fields take part, so values that Equals calls equal always hash alike.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<HangUp>>(comp, this.hangUp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ClearedIncomingCallPrevious>(comp, this.previous) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ClearedIncomingCall obj, IEqualityComparer comp)
        {
            // Short-circuits in declaration order: a differing previous skips the time and hangUp
            // checks, and the supplied comparer is passed down into the step's payload.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ClearedIncomingCallPrevious>(comp, this.previous, obj.previous)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<HangUp>>(comp, this.hangUp, obj.hangUp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // A null or any object that is not a boxed ClearedIncomingCall gives false rather than
            // throwing.
            return obj is ClearedIncomingCall other && this.Equals(other, comp);
        }

        public bool Equals(ClearedIncomingCall obj)
        {
            // Uses the library's equivalence-relation equality rather than a passed comparer.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ClearedIncomingCallPrevious>(this.previous, obj.previous)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<HangUp>>(this.hangUp, obj.hangUp);
        }

        public override bool Equals(object obj)
        {
            return obj is ClearedIncomingCall other && this.Equals(other);
        }
    }
}
