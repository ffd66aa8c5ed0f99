/*
 * Records an optional SendSmsAccess together with a DateTimeOffset in an immutable record-style
 * struct with structural equality, hashing and ordering. Comparison and equality look at sendSms
 * first and only consult time when the sendSms values tie or match, so the option acts as the
 * primary key and time as the tiebreaker. Hashing mixes both fields, time first and then sendSms,
 * through the same add-and-shift step. How sendSms values order and compare among themselves is
 * left to FSharpValueOption's own structural members. Each comparer-taking overload threads its
 * comparer into both fields; the plain overloads use FSharp.Core defaults.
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
    public readonly struct MessagingSessionsAccessEnabledEvent : IEquatable<MessagingSessionsAccessEnabledEvent>, IStructuralEquatable, IComparable<MessagingSessionsAccessEnabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Either ValueNone or ValueSome carrying a SendSmsAccess. As a value option it needs no
        /// allocation, and a default instance holds ValueNone.
        /// </summary>
        internal readonly FSharpValueOption<SendSmsAccess> sendSms;
        internal readonly DateTimeOffset time;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpValueOption<SendSmsAccess> SendSms {
            get {
                return this.sendSms;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTimeOffset Time {
            get {
                return this.time;
            }
        }
        /// <summary>
        /// Keeps both fields and both properties under trimming, because ToString's "%+A"
        /// formatting discovers them by reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MessagingSessionsAccessEnabledEvent))]
        public MessagingSessionsAccessEnabledEvent(FSharpValueOption<SendSmsAccess> sendSms, DateTimeOffset time)
        {
            this.sendSms = sendSms;
            this.time = time;
        }
        public override string ToString()
        {
            // Prints both fields by name. A ValueNone shows as such rather than being omitted.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MessagingSessionsAccessEnabledEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<MessagingSessionsAccessEnabledEvent, string>, Unit, string, string, MessagingSessionsAccessEnabledEvent>("%+A")).Invoke(this);
        }
        public int CompareTo(MessagingSessionsAccessEnabledEvent obj)
        {
            MessagingSessionsAccessEnabledEvent other = obj;
            int result;
            IComparer comparer = LanguagePrimitives.GenericComparer;
            FSharpValueOption<SendSmsAccess> thisSendSms = this.sendSms;
            FSharpValueOption<SendSmsAccess> otherSendSms = other.sendSms;
            // sendSms decides the order first; any non-zero result is returned at once and time is
            // never examined.
            result = thisSendSms.CompareTo(otherSendSms, comparer);
            if (result < 0)
            {
                return result;
            }
            else
            {
                if (result > 0)
                {
                    return result;
                }
                else
                {
                    // Reached only when the two sendSms values compare equal. For example, two
                    // events both holding ValueNone are then ordered by their times.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, other.time);
                }
            }
        }
        public int CompareTo(object obj)
        {
            // Throws InvalidCastException for another type and NullReferenceException for null,
            // since the unbox cannot succeed.
            return this.CompareTo((MessagingSessionsAccessEnabledEvent)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            MessagingSessionsAccessEnabledEvent unboxed = (MessagingSessionsAccessEnabledEvent)obj;
            MessagingSessionsAccessEnabledEvent other = unboxed;
            int result;
            IComparer comparer = comp;
            FSharpValueOption<SendSmsAccess> thisSendSms = this.sendSms;
            FSharpValueOption<SendSmsAccess> otherSendSms = other.sendSms;
            // Same sendSms-then-time order as the parameterless overload, but the caller's
            // comparer is used for both fields.
            result = thisSendSms.CompareTo(otherSendSms, comparer);
            if (result < 0)
            {
                return result;
            }
            else
            {
                if (result > 0)
                {
                    return result;
                }
                else
                {
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
                }
            }
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // First step: num is 0, so this yields H = -1640531527 plus the time hash.
            num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + (num << 6) + (num >> 2);
            // Second step: the result is -1640531527 + hash(sendSms) + (H << 6) + (H >> 2), where
            // >> is an arithmetic shift on int. Overflow wraps in the default unchecked context,
            // and swapping the two steps would change every hash value.
            num = -1640531527 + this.sendSms.GetHashCode(comp) + (num << 6) + (num >> 2);
            return num;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(MessagingSessionsAccessEnabledEvent obj, IEqualityComparer comp)
        {
            MessagingSessionsAccessEnabledEvent other = obj;
            IEqualityComparer comparer = comp;
            FSharpValueOption<SendSmsAccess> thisSendSms = this.sendSms;
            FSharpValueOption<SendSmsAccess> otherSendSms = other.sendSms;
            // Short-circuits: when the sendSms values differ, the result is false without
            // comparing times.
            if (thisSendSms.Equals((object)otherSendSms, comparer))
            {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
            }
            else
            {
                return false;
            }
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object candidate = obj;
            // Null or any other type returns false, so callers can pass arbitrary objects.
            if (candidate is MessagingSessionsAccessEnabledEvent)
            {
                MessagingSessionsAccessEnabledEvent other = (MessagingSessionsAccessEnabledEvent)obj;
                return this.Equals(other, comp);
            }
            return false;
        }
        public bool Equals(MessagingSessionsAccessEnabledEvent obj)
        {
            MessagingSessionsAccessEnabledEvent other = obj;
            // Uses FSharp.Core's default equality on the option, then on time; both must hold for
            // the events to be equal.
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<SendSmsAccess>>(this.sendSms, other.sendSms))
            {
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, other.time);
            }
            else
            {
                return false;
            }
        }
        public override bool Equals(object obj)
        {
            object candidate = obj;
            if (candidate is MessagingSessionsAccessEnabledEvent)
            {
                MessagingSessionsAccessEnabledEvent other = (MessagingSessionsAccessEnabledEvent)obj;
                return this.Equals(other);
            }
            return false;
        }
    }
}
