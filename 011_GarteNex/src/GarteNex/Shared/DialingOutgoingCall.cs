/*
 * Records the instant an outgoing call started dialling as an immutable value. Equality, ordering,
 * hashing and printing all come from that one DateTimeOffset. The typed CompareTo goes through
 * CompareWith with F#'s generic comparer, while the IComparer and IEqualityComparer overloads let
 * a caller supply its own. DateTimeOffset equality and ordering work on the UTC instant, so the
 * same moment written in two different offsets gives equal values.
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
    /// An outgoing call being dialled since Time.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct DialingOutgoingCall : IEquatable<DialingOutgoingCall>, IStructuralEquatable, IComparable<DialingOutgoingCall>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for Time, set once by the constructor; default(DialingOutgoingCall)
        /// carries a zero-tick DateTimeOffset with offset zero.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time
        {
            [DebuggerNonUserCode]
            get { return this.time; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DialingOutgoingCall))]
        public DialingOutgoingCall(DateTimeOffset time)
        {
            this.time = time;
        }

        public override string ToString()
        {
            // Renders with F#'s structured %+A format, which prints the record with its field name
            // and value.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DialingOutgoingCall, string>, Unit, string, string, DialingOutgoingCall>("%+A")).Invoke(this);
        }

        public int CompareTo(DialingOutgoingCall obj)
        {
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Unboxing cast: a null or a boxed value of another type throws rather than producing
            // an ordering.
            return this.CompareTo((DialingOutgoingCall)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return this.CompareWith((DialingOutgoingCall)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(DialingOutgoingCall other, IComparer comp)
        {
            // With the default GenericComparer this orders by UTC instant, so 10:00 +02:00 and
            // 08:00 +00:00 compare as 0.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Starting from 0 the shift term adds nothing, so the result is -1640531527 plus the
            // field's hash; for a field hash of 10 that gives -1640531517.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(DialingOutgoingCall obj, IEqualityComparer comp)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is DialingOutgoingCall other && this.Equals(other, comp);
        }

        public bool Equals(DialingOutgoingCall obj)
        {
            // Uses F# equivalence-relation equality with no comparer, so it agrees with the
            // parameterless GetHashCode rather than with a comparer passed to the other overload.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time);
        }

        public override bool Equals(object obj)
        {
            // Gives false for null or a boxed value of any other type instead of throwing.
            return obj is DialingOutgoingCall other && this.Equals(other);
        }
    }
}
