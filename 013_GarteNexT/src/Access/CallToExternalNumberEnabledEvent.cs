/*
 * Wraps a single DateTimeOffset in an immutable record-style struct whose equality, hash and
 * ordering all come from that value alone. Comparison and equality hand the two time fields to
 * FSharp.Core's generic helpers, using either a caller-supplied comparer or the library default.
 * Two events with the same time are therefore equal, hash alike and compare as 0. ToString renders
 * the record with F# structured formatting.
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
    public readonly struct CallToExternalNumberEnabledEvent : IEquatable<CallToExternalNumberEnabledEvent>, IStructuralEquatable, IComparable<CallToExternalNumberEnabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Assigned only in the constructor; a default-constructed instance holds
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
        /// Preserves all fields and properties of this type under trimming, so the reflection-based
        /// "%+A" printing in ToString can still find them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CallToExternalNumberEnabledEvent))]
        public CallToExternalNumberEnabledEvent(DateTimeOffset time)
        {
            this.time = time;
        }
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallToExternalNumberEnabledEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CallToExternalNumberEnabledEvent, string>, Unit, string, string, CallToExternalNumberEnabledEvent>("%+A")).Invoke(this);
        }
        public int CompareTo(CallToExternalNumberEnabledEvent obj)
        {
            CallToExternalNumberEnabledEvent other = obj;
            // A result below zero means this time sorts earlier, above zero later, and zero equal.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, other.time);
        }
        public int CompareTo(object obj)
        {
            // The cast fails with InvalidCastException for a different type, and with
            // NullReferenceException for null.
            return this.CompareTo((CallToExternalNumberEnabledEvent)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            CallToExternalNumberEnabledEvent unboxed = (CallToExternalNumberEnabledEvent)obj;
            CallToExternalNumberEnabledEvent other = unboxed;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // The shift terms are zero on this first and only step, so the hash equals -1640531527
            // plus the comparer's hash of time; overflow wraps rather than throws unless checked
            // arithmetic is enabled.
            num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + (num << 6) + (num >> 2);
            return num;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(CallToExternalNumberEnabledEvent obj, IEqualityComparer comp)
        {
            CallToExternalNumberEnabledEvent other = obj;
            // Equality depends on the supplied comparer's view of the two time values and nothing
            // else.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object candidate = obj;
            // A non-matching type or null returns false, so this never throws on foreign objects.
            if (candidate is CallToExternalNumberEnabledEvent)
            {
                CallToExternalNumberEnabledEvent other = (CallToExternalNumberEnabledEvent)obj;
                return this.Equals(other, comp);
            }
            return false;
        }
        public bool Equals(CallToExternalNumberEnabledEvent obj)
        {
            CallToExternalNumberEnabledEvent other = obj;
            // The comparer-free path uses FSharp.Core's default equality for the time field.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, other.time);
        }
        public override bool Equals(object obj)
        {
            object candidate = obj;
            if (candidate is CallToExternalNumberEnabledEvent)
            {
                CallToExternalNumberEnabledEvent other = (CallToExternalNumberEnabledEvent)obj;
                return this.Equals(other);
            }
            return false;
        }
    }
}
