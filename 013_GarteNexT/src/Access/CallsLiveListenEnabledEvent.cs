/*
 * Stores one DateTimeOffset in a read-only struct with value semantics. Equality, hashing and
 * ordering are all derived from that time through FSharp.Core's generic comparison functions.
 * Every comparer-taking overload forwards its comparer to the time field. The plain overloads use
 * the library defaults, so both routes agree on equality and order. Text output comes from F#
 * structured printing.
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
    public readonly struct CallsLiveListenEnabledEvent : IEquatable<CallsLiveListenEnabledEvent>, IStructuralEquatable, IComparable<CallsLiveListenEnabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Set only through the constructor; default(CallsLiveListenEnabledEvent) carries
        /// default(DateTimeOffset) here.
        /// </summary>
        internal readonly DateTimeOffset time;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time {
            get {
                return this.time;
            }
        }
        /// <summary>
        /// Keeps fields and properties through trimming so the reflective "%+A" printer in ToString
        /// still sees them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CallsLiveListenEnabledEvent))]
        public CallsLiveListenEnabledEvent(DateTimeOffset time)
        {
            this.time = time;
        }
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallsLiveListenEnabledEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CallsLiveListenEnabledEvent, string>, Unit, string, string, CallsLiveListenEnabledEvent>("%+A")).Invoke(this);
        }
        public int CompareTo(CallsLiveListenEnabledEvent obj)
        {
            CallsLiveListenEnabledEvent other = obj;
            // Compares by Time only: negative when this is earlier, positive when later, zero when
            // the times match.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, other.time);
        }
        public int CompareTo(object obj)
        {
            // An object of another type throws InvalidCastException; null throws
            // NullReferenceException on unboxing.
            return this.CompareTo((CallsLiveListenEnabledEvent)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            CallsLiveListenEnabledEvent unboxed = (CallsLiveListenEnabledEvent)obj;
            CallsLiveListenEnabledEvent other = unboxed;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // This single mixing step, from num = 0, reduces to -1640531527 plus the comparer's
            // time hash, with wraparound on overflow in an unchecked context.
            num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + (num << 6) + (num >> 2);
            return num;
        }
        public override int GetHashCode()
        {
            // Delegates to the comparer overload so both hash entry points agree for default
            // equality.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(CallsLiveListenEnabledEvent obj, IEqualityComparer comp)
        {
            CallsLiveListenEnabledEvent other = obj;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object candidate = obj;
            // Returns false for null or a foreign type instead of throwing.
            if (candidate is CallsLiveListenEnabledEvent)
            {
                CallsLiveListenEnabledEvent other = (CallsLiveListenEnabledEvent)obj;
                return this.Equals(other, comp);
            }
            return false;
        }
        public bool Equals(CallsLiveListenEnabledEvent obj)
        {
            CallsLiveListenEnabledEvent other = obj;
            // Default equality on the time field, with no comparer supplied.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, other.time);
        }
        public override bool Equals(object obj)
        {
            object candidate = obj;
            if (candidate is CallsLiveListenEnabledEvent)
            {
                CallsLiveListenEnabledEvent other = (CallsLiveListenEnabledEvent)obj;
                return this.Equals(other);
            }
            return false;
        }
    }
}
