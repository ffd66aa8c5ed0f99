/*
 * Represents one timestamped value as a read-only struct and implements structural equality,
 * hashing and ordering over that single time. Every equality, hash and comparison member reduces
 * to an operation on the two time fields, delegated to FSharp.Core's generic helpers. Callers can
 * pass their own comparer, or fall back to GenericComparer and GenericEqualityComparer. Instances
 * with the same time are indistinguishable for sets, dictionaries and sorting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
namespace GarteNex.T.Access
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct CallsLiveListenDisabledEvent : IEquatable<CallsLiveListenDisabledEvent>, IStructuralEquatable, IComparable<CallsLiveListenDisabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The only state; written once by the constructor, so default instances hold
        /// default(DateTimeOffset).
        /// </summary>
        internal readonly DateTimeOffset time;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time {
            get {
                return this.time;
            }
        }
        /// <summary>
        /// Marks the struct's fields and properties as dynamically used so trimming keeps them for
        /// the reflection-based "%+A" formatting.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CallsLiveListenDisabledEvent))]
        public CallsLiveListenDisabledEvent(DateTimeOffset time)
        {
            this.time = time;
        }
        public override string ToString()
        {
            // "%+A" produces a structured rendering that labels the Time field with its value.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallsLiveListenDisabledEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CallsLiveListenDisabledEvent, string>, Unit, string, string, CallsLiveListenDisabledEvent>("%+A")).Invoke(this);
        }
        public int CompareTo(CallsLiveListenDisabledEvent obj)
        {
            CallsLiveListenDisabledEvent other = obj;
            // Sort order follows Time only, so a list of these events sorts chronologically.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, other.time);
        }
        public int CompareTo(object obj)
        {
            // Throws InvalidCastException on another type and NullReferenceException on null,
            // since a null cannot unbox to a struct.
            return this.CompareTo((CallsLiveListenDisabledEvent)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            CallsLiveListenDisabledEvent unboxed = (CallsLiveListenDisabledEvent)obj;
            CallsLiveListenDisabledEvent other = unboxed;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Starting from 0, the shifts contribute nothing, leaving -1640531527 plus the time
            // hash; sums past int range wrap in the default unchecked context.
            num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + (num << 6) + (num >> 2);
            return num;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(CallsLiveListenDisabledEvent obj, IEqualityComparer comp)
        {
            CallsLiveListenDisabledEvent other = obj;
            // Equality holds exactly when the supplied comparer reports the two times equal.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object candidate = obj;
            // Anything that is not this struct, null included, compares unequal rather than
            // raising an error.
            if (candidate is CallsLiveListenDisabledEvent)
            {
                CallsLiveListenDisabledEvent other = (CallsLiveListenDisabledEvent)obj;
                return this.Equals(other, comp);
            }
            return false;
        }
        public bool Equals(CallsLiveListenDisabledEvent obj)
        {
            CallsLiveListenDisabledEvent other = obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, other.time);
        }
        public override bool Equals(object obj)
        {
            object candidate = obj;
            if (candidate is CallsLiveListenDisabledEvent)
            {
                CallsLiveListenDisabledEvent other = (CallsLiveListenDisabledEvent)obj;
                return this.Equals(other);
            }
            return false;
        }
    }
}
