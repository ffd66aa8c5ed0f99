/*
 * Holds the outcome of a hold request as an immutable value: a session number, an integer result
 * and a timestamp, set once by the constructor and read through properties. Equality, hashing and
 * ordering all walk the same three fields, so events with equal fields are equal, hash alike and
 * compare as 0. Ordering is by session id, then result, then time. The overloads taking an
 * IComparer or IEqualityComparer pass that comparer only to the time field.
 */
namespace GarteNex.T.PortSipSession
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.FSharp.Core;

    [Serializable]
    [Struct]
    [
    CompilationMapping(SourceConstructFlags.RecordType)
    ]
    public readonly struct HoldRequestedEvent : IEquatable<HoldRequestedEvent>, IStructuralEquatable, IComparable<HoldRequestedEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so only the properties show; together with
        /// the readonly struct they keep each instance unchanged after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int sessionId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int result;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [DebuggerNonUserCode]
        public int SessionId => sessionId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        [DebuggerNonUserCode]
        public int Result => result;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        [DebuggerNonUserCode]
        public DateTimeOffset Time => time;

        /// <summary>
        /// DynamicDependency tells the trimmer to keep every field and property of this type
        /// whenever the constructor is kept, which the reflection-based %+A printing in ToString
        /// reads.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HoldRequestedEvent))]
        public HoldRequestedEvent(int sessionId, int result, DateTimeOffset time)
        {
            this.sessionId = sessionId;
            this.result = result;
            this.time = time;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<HoldRequestedEvent, string>, Unit, string, string, HoldRequestedEvent>("%+A"))
                .Invoke(this);
        }

        public int CompareTo(HoldRequestedEvent obj)
        {
            ref readonly HoldRequestedEvent obj2 = ref obj;
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            var num2 = sessionId;
            int num3 = obj2.sessionId;
            // Subtracting the two 0-or-1 flags gives -1, 0 or 1 without subtracting the ints
            // themselves, so extreme values cannot overflow: sessionId int.MinValue against 1
            // gives 0 - 1 = -1, where plain subtraction would wrap to a positive number.
            num = (num2 > num3 ? 1 : 0) - (num2 < num3 ? 1 : 0);
            if (num != 0)
            {
                return num;
            }

            IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
            var num4 = result;
            var num5 = obj2.result;
            num = (num4 > num5 ? 1 : 0) - (num4 < num5 ? 1 : 0);
            if (num != 0)
            {
                return num;
            }

            // Reached only when session id and result both tie; time then decides, through F#'s
            // generic comparison with the default comparer.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, time, obj2.time);
        }

        public int CompareTo(object obj)
        {
            // The unboxing cast throws on null or on an object of another type instead of
            // returning a result.
            return CompareTo((HoldRequestedEvent)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var tmpobj = (HoldRequestedEvent)obj;
            ref HoldRequestedEvent obj2 = ref tmpobj;
            int num;
            IComparer comp2 = comp;
            var num2 = sessionId;
            int num3 = obj2.sessionId;
            num = (num2 > num3 ? 1 : 0) - (num2 < num3 ? 1 : 0);
            if (num != 0)
            {
                return num;
            }

            IComparer comp3 = comp;
            var num4 = result;
            var num5 = obj2.result;
            num = (num4 > num5 ? 1 : 0) - (num4 < num5 ? 1 : 0);
            if (num != 0)
            {
                return num;
            }

            // The caller's comparer is applied to time only; both int fields were compared
            // directly above.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, obj2.time);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            var num = 0;
            // Fields are hashed in reverse order, time first. Each step adds the field to shifted
            // copies of the running value plus a fixed constant, so with num still 0 this first
            // step yields the constant plus the time hash. In the default unchecked context the
            // additions wrap rather than throw.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
            IEqualityComparer comp2 = comp;
            var num2 = result;
            num = -1640531527 + (num2 + ((num << 6) + (num >> 2)));
            IEqualityComparer comp3 = comp;
            var num3 = sessionId;
            num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));
            return num;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(HoldRequestedEvent obj, IEqualityComparer comp)
        {
            ref readonly HoldRequestedEvent obj2 = ref obj;
            IEqualityComparer comp2 = comp;
            if (sessionId == obj2.sessionId)
            {
                IEqualityComparer comp3 = comp;
                if (result == obj2.result)
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj2.time);
                }

                return false;
            }

            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var obj2 = obj;
            // Null or any object that is not a boxed HoldRequestedEvent is simply unequal, not an
            // error.
            if (obj2 is HoldRequestedEvent)
            {
                var tmpobj = (HoldRequestedEvent)obj;
                return Equals(tmpobj, comp);
            }

            return false;
        }

        public bool Equals(HoldRequestedEvent obj)
        {
            ref readonly HoldRequestedEvent obj2 = ref obj;
            if (sessionId == obj2.sessionId)
            {
                if (result == obj2.result)
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj2.time);
                }

                return false;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            var obj2 = obj;
            if (obj2 is HoldRequestedEvent)
            {
                var tmpobj = (HoldRequestedEvent)obj;
                return Equals(tmpobj);
            }

            return false;
        }
    }
}
