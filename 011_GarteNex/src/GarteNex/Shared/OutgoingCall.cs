/*
 * Pairs the dialed PhoneNumber with the call's OutgoingCallStatus in an immutable struct, with
 * field-by-field equality, hashing and ordering. Every comparison path goes through CompareWith,
 * which orders by number first and status second. Both equality paths need both fields to match.
 * The object overloads of CompareTo unbox their argument, so a null or foreign object throws
 * instead of comparing.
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
    /// A call placed to a number, and how far it got.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct OutgoingCall : IEquatable<OutgoingCall>, IStructuralEquatable, IComparable<OutgoingCall>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PhoneNumber to;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly OutgoingCallStatus status;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public PhoneNumber To
        {
            [DebuggerNonUserCode]
            get { return this.to; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public OutgoingCallStatus Status
        {
            [DebuggerNonUserCode]
            get { return this.status; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OutgoingCall))]
        public OutgoingCall(PhoneNumber to, OutgoingCallStatus status)
        {
            this.to = to;
            this.status = status;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OutgoingCall, string>, Unit, string, string, OutgoingCall>("%+A")).Invoke(this);
        }

        public int CompareTo(OutgoingCall obj)
        {
            // Routes through CompareWith with the F# generic comparer, so the number-then-status
            // order is defined in one place.
            return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Unboxing throws NullReferenceException for null and InvalidCastException for any
            // other type.
            return this.CompareTo((OutgoingCall)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return this.CompareWith((OutgoingCall)obj, comp);
        }

        /// <summary>
        /// Fields are compared in declaration order; the first that differs decides.
        /// </summary>
        private int CompareWith(OutgoingCall other, IComparer comp)
        {
            // The number decides first. Calls to different numbers order like the numbers whatever
            // their status, and status is compared only when the numbers match.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<PhoneNumber>(comp, this.to, other.to);
            if (result != 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<OutgoingCallStatus>(comp, this.status, other.status);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Status is hashed before the number, the reverse of the comparison order. With hash
            // starting at 0, this step gives -1640531527 plus the status hash, and that value
            // shifted left by 6 plus itself shifted right by 2 feeds the number step. Swapping the
            // two steps changes every hash.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<OutgoingCallStatus>(comp, this.status) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PhoneNumber>(comp, this.to) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(OutgoingCall obj, IEqualityComparer comp)
        {
            // The && short-circuits, so the statuses are compared only when the numbers are equal.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PhoneNumber>(comp, this.to, obj.to)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<OutgoingCallStatus>(comp, this.status, obj.status);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The pattern match returns false for null and for other types, while
            // CompareTo(object) throws for them.
            return obj is OutgoingCall other && this.Equals(other, comp);
        }

        public bool Equals(OutgoingCall obj)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PhoneNumber>(this.to, obj.to)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<OutgoingCallStatus>(this.status, obj.status);
        }

        public override bool Equals(object obj)
        {
            return obj is OutgoingCall other && this.Equals(other);
        }
    }
}
