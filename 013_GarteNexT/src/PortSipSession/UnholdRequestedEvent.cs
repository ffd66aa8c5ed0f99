/*
 * Holds the outcome of an unhold request as an immutable value: a session number, an integer
 * result and a timestamp, all set by the constructor and read through properties. Equality,
 * hashing and ordering all use the same three fields, so events with equal fields are equal, hash
 * alike and compare as 0. Ordering goes by session id, then result, then time. The IComparer and
 * IEqualityComparer overloads hand their comparer only to the time field.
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
    public readonly struct UnholdRequestedEvent : IEquatable<UnholdRequestedEvent>, IStructuralEquatable, IComparable<UnholdRequestedEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing fields are hidden from the debugger, leaving the properties visible; readonly
        /// fields in a readonly struct cannot change after construction.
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
        /// With DynamicDependency, the trimmer keeps every field and property of the type as long
        /// as this constructor survives, which ToString's reflection-based %+A printing depends on.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UnholdRequestedEvent))]
        public UnholdRequestedEvent(int sessionId, int result, DateTimeOffset time)
        {
            this.sessionId = sessionId;
            this.result = result;
            this.time = time;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UnholdRequestedEvent, string>, Unit, string, string, UnholdRequestedEvent>("%+A"))
                .Invoke(this);
        }

        public int CompareTo(UnholdRequestedEvent obj)
        {
            ref readonly UnholdRequestedEvent obj2 = ref obj;
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            var num2 = sessionId;
            int num3 = obj2.sessionId;
            // The two comparison flags are subtracted instead of the ints, so the result is always
            // -1, 0 or 1 and cannot overflow. For example, sessionId 7 against int.MinValue gives
            // 1 - 0 = 1, where 7 - int.MinValue would wrap negative.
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

            // Time breaks the tie only when session id and result are equal; it is ordered by F#'s
            // generic comparison with the default comparer.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, time, obj2.time);
        }

        public int CompareTo(object obj)
        {
            // Unboxing throws for null or an object that is not an UnholdRequestedEvent.
            return CompareTo((UnholdRequestedEvent)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var tmpobj = (UnholdRequestedEvent)obj;
            ref UnholdRequestedEvent obj2 = ref tmpobj;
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

            // The supplied comparer affects only time; session id and result are always compared
            // numerically.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, obj2.time);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            var num = 0;
            // The hash is built time first, then result, then session id, the reverse of field
            // order. Each step adds the field to (num << 6) + (num >> 2) plus a fixed constant, so
            // while num is 0 the first step is the constant plus the time hash. Overflow wraps in
            // the default unchecked context.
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

        public bool Equals(UnholdRequestedEvent obj, IEqualityComparer comp)
        {
            ref readonly UnholdRequestedEvent obj2 = ref obj;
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
            // Anything other than a boxed UnholdRequestedEvent, null included, compares unequal
            // instead of throwing.
            if (obj2 is UnholdRequestedEvent)
            {
                var tmpobj = (UnholdRequestedEvent)obj;
                return Equals(tmpobj, comp);
            }

            return false;
        }

        public bool Equals(UnholdRequestedEvent obj)
        {
            ref readonly UnholdRequestedEvent obj2 = ref obj;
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
            if (obj2 is UnholdRequestedEvent)
            {
                var tmpobj = (UnholdRequestedEvent)obj;
                return Equals(tmpobj);
            }

            return false;
        }
    }
}
