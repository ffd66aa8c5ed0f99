/*
 * Immutable value recording that the incoming call held in Previous, a ReceivedIncomingCall, has
 * been being answered since Time. Equality, hashing and ordering run structurally over those two
 * fields through FSharp.Core's generic helpers. Every CompareTo overload funnels into CompareWith,
 * which orders by Previous and then by Time, and the hash folds in Time before Previous. Previous
 * is compared, hashed and checked for equality as a whole, so two answering states match only when
 * their received calls match as well.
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
    /// An incoming call being answered since Time.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct AnsweringIncomingCall : IEquatable<AnsweringIncomingCall>, IStructuralEquatable, IComparable<AnsweringIncomingCall>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The call as it was received, kept whole; it takes part in every equality, hash and
        /// ordering below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReceivedIncomingCall previous;

        /// <summary>
        /// The moment answering began.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ReceivedIncomingCall Previous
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

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AnsweringIncomingCall))]
        public AnsweringIncomingCall(ReceivedIncomingCall previous, DateTimeOffset time)
        {
            this.previous = previous;
            this.time = time;
        }

        public override string ToString()
        {
            // Renders the value with FSharp.Core's structured %+A formatting.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AnsweringIncomingCall, string>, Unit, string, string, AnsweringIncomingCall>("%+A")).Invoke(this);
        }

        public int CompareTo(AnsweringIncomingCall obj)
        {
            // Supplies GenericComparer, so the typed order matches the structural one called with
            // that comparer.
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Unboxing cast: a null or an object of another type throws instead of returning an
            // order.
            return this.CompareTo((AnsweringIncomingCall)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The caller's comparer is kept and passed down, so it also reaches the fields inside
            // Previous.
            return this.CompareWith((AnsweringIncomingCall)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(AnsweringIncomingCall other, IComparer comp)
        {
            // The received call decides unless the two are equal; comp is passed into it.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ReceivedIncomingCall>(comp, this.previous, other.previous);
            if (result != 0)
            {
                return result;
            }

            // DateTimeOffset compares by UTC instant, so the same moment written with different
            // offsets ties and gives 0.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // From 0, this step gives -1640531527 plus the Time hash. The next step adds the
            // Previous hash to that value shifted left 6 plus shifted right 2, and the constant
            // again.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ReceivedIncomingCall>(comp, this.previous) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(AnsweringIncomingCall obj, IEqualityComparer comp)
        {
            // Previous must match under comp first; when it differs, && skips the Time check.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ReceivedIncomingCall>(comp, this.previous, obj.previous)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is AnsweringIncomingCall other && this.Equals(other, comp);
        }

        public bool Equals(AnsweringIncomingCall obj)
        {
            // Uses FSharp.Core's equivalence-relation equality for both fields, with no external
            // comparer.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ReceivedIncomingCall>(this.previous, obj.previous)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time);
        }

        public override bool Equals(object obj)
        {
            // A null or a boxed value of another type gives false instead of throwing.
            return obj is AnsweringIncomingCall other && this.Equals(other);
        }
    }
}
