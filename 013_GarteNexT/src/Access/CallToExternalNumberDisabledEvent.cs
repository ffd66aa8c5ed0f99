/*
 * Holds one DateTimeOffset as an immutable value type and gives it structural equality, hashing,
 * ordering and formatted text through FSharp.Core's generic comparison helpers. Every comparison,
 * equality test and hash looks only at that time, so two instances with equal times behave as the
 * same key in dictionaries and sorted sets. The overloads that take an IComparer or
 * IEqualityComparer pass that comparer down to the time field. The overloads without one use the
 * library's GenericComparer or GenericEqualityComparer.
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
    public readonly struct CallToExternalNumberDisabledEvent : IEquatable<CallToExternalNumberDisabledEvent>, IStructuralEquatable, IComparable<CallToExternalNumberDisabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for Time. Only the constructor sets it, so a default instance carries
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
        /// Keeps the struct's public and non-public fields and properties when the app is trimmed,
        /// because the "%+A" formatting in ToString reads them by reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CallToExternalNumberDisabledEvent))]
        public CallToExternalNumberDisabledEvent(DateTimeOffset time)
        {
            this.time = time;
        }
        public override string ToString()
        {
            // The "%+A" format prints the record structurally, with each field name next to its
            // value.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallToExternalNumberDisabledEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CallToExternalNumberDisabledEvent, string>, Unit, string, string, CallToExternalNumberDisabledEvent>("%+A")).Invoke(this);
        }
        public int CompareTo(CallToExternalNumberDisabledEvent obj)
        {
            CallToExternalNumberDisabledEvent other = obj;
            // Orders by Time alone; a negative result means this event's time comes before the
            // other's.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, other.time);
        }
        public int CompareTo(object obj)
        {
            // Unboxing throws InvalidCastException when obj is another type, and
            // NullReferenceException when obj is null.
            return this.CompareTo((CallToExternalNumberDisabledEvent)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            CallToExternalNumberDisabledEvent unboxed = (CallToExternalNumberDisabledEvent)obj;
            CallToExternalNumberDisabledEvent other = unboxed;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // num starts at 0, so both shifts add nothing and the result is -1640531527 plus the
            // comparer's hash of time, wrapping on overflow in the default unchecked context.
            num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + (num << 6) + (num >> 2);
            return num;
        }
        public override int GetHashCode()
        {
            // Routes through the comparer overload so both hash paths agree when the default
            // comparer is used.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(CallToExternalNumberDisabledEvent obj, IEqualityComparer comp)
        {
            CallToExternalNumberDisabledEvent other = obj;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object candidate = obj;
            // Null or any other type gives false instead of throwing.
            if (candidate is CallToExternalNumberDisabledEvent)
            {
                CallToExternalNumberDisabledEvent other = (CallToExternalNumberDisabledEvent)obj;
                return this.Equals(other, comp);
            }
            return false;
        }
        public bool Equals(CallToExternalNumberDisabledEvent obj)
        {
            CallToExternalNumberDisabledEvent other = obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, other.time);
        }
        public override bool Equals(object obj)
        {
            object candidate = obj;
            if (candidate is CallToExternalNumberDisabledEvent)
            {
                CallToExternalNumberDisabledEvent other = (CallToExternalNumberDisabledEvent)obj;
                return this.Equals(other);
            }
            return false;
        }
    }
}
