/*
 * Marks that an established outgoing call began to hang up by holding that established state
 * together with the instant disconnection started. Values are immutable, and equality, ordering
 * and hashing use both fields. Comparison and equality check Previous first and fall back to Time,
 * while the hash mixes Time in before Previous. Overloads that take an IComparer or
 * IEqualityComparer hand it to both fields, and the others use F#'s generic comparers.
 * EstablishedOutgoingCall is therefore judged by whatever comparison and hashing it defines
 * itself.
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
    /// An established outgoing call that began to hang up at Time.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct DisconnectingOutgoingCall : IEquatable<DisconnectingOutgoingCall>, IStructuralEquatable, IComparable<DisconnectingOutgoingCall>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The established state being disconnected; it outranks time when ordering and is tested
        /// first for equality.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EstablishedOutgoingCall previous;

        /// <summary>
        /// When hanging up began; two times naming the same UTC instant in different offsets
        /// compare and test as equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public EstablishedOutgoingCall Previous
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

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DisconnectingOutgoingCall))]
        public DisconnectingOutgoingCall(EstablishedOutgoingCall previous, DateTimeOffset time)
        {
            this.previous = previous;
            this.time = time;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DisconnectingOutgoingCall, string>, Unit, string, string, DisconnectingOutgoingCall>("%+A")).Invoke(this);
        }

        public int CompareTo(DisconnectingOutgoingCall obj)
        {
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Unboxing cast: null or any other type throws rather than giving an ordering.
            return this.CompareTo((DisconnectingOutgoingCall)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return this.CompareWith((DisconnectingOutgoingCall)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(DisconnectingOutgoingCall other, IComparer comp)
        {
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<EstablishedOutgoingCall>(comp, this.previous, other.previous);
            // A nonzero result from Previous is final; Time is never looked at, even if the two
            // times differ widely.
            if (result != 0)
            {
                return result;
            }

            // Only when Previous ties does time order the values, earlier UTC instant first.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // hash is still 0 here, so the shift term is 0 and this step gives -1640531527 plus
            // the hash of time.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((hash << 6) + (hash >> 2)));
            // Mixes previous in on top of the time step: if that step gave h1, the result is
            // -1640531527 + hash(previous) + (h1 << 6) + (h1 >> 2), so the same two fields folded
            // in the other order would give a different number.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<EstablishedOutgoingCall>(comp, this.previous) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(DisconnectingOutgoingCall obj, IEqualityComparer comp)
        {
            // The && stops early, so time is compared only when the previous states match under
            // comp.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<EstablishedOutgoingCall>(comp, this.previous, obj.previous)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is DisconnectingOutgoingCall other && this.Equals(other, comp);
        }

        public bool Equals(DisconnectingOutgoingCall obj)
        {
            // Same order of fields, using F# equivalence-relation equality with no comparer, in
            // step with the parameterless GetHashCode.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<EstablishedOutgoingCall>(this.previous, obj.previous)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time);
        }

        public override bool Equals(object obj)
        {
            // False for null or a boxed value of another type.
            return obj is DisconnectingOutgoingCall other && this.Equals(other);
        }
    }
}
