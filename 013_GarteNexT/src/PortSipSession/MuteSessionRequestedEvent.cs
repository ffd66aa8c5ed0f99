/*
 * Records the outcome of a mute request for a session: the session number, four flags for incoming
 * and outgoing audio and video, an integer result and a timestamp. The constructor fixes all of
 * them, and read-only properties expose them. Equality, hashing and ordering use all seven fields,
 * so equal events hash alike and compare as 0. Ordering goes by session id, then the four flags in
 * declaration order, then result, then time. The overloads that take an IComparer or
 * IEqualityComparer apply it only to time.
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
    public readonly struct MuteSessionRequestedEvent : IEquatable<MuteSessionRequestedEvent>, IStructuralEquatable, IComparable<MuteSessionRequestedEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so only the properties show; readonly fields
        /// in a readonly struct cannot change after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int sessionId;

        /// <summary>
        /// The struct enforces no relation between the four flags, so any combination, all false
        /// included, is a valid value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool muteIncomingAudio;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool muteOutgoingAudio;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool muteIncomingVideo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool muteOutgoingVideo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int result;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;

        /// <summary>
        /// Field indexes 0 to 6 give the record field order, which matches the constructor
        /// parameter order and the order in which CompareTo and Equals visit the fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [DebuggerNonUserCode]
        public int SessionId => sessionId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        [DebuggerNonUserCode]
        public bool MuteIncomingAudio => muteIncomingAudio;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        [DebuggerNonUserCode]
        public bool MuteOutgoingAudio => muteOutgoingAudio;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        [DebuggerNonUserCode]
        public bool MuteIncomingVideo => muteIncomingVideo;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        [DebuggerNonUserCode]
        public bool MuteOutgoingVideo => muteOutgoingVideo;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        [DebuggerNonUserCode]
        public int Result => result;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        [DebuggerNonUserCode]
        public DateTimeOffset Time => time;

        /// <summary>
        /// DynamicDependency makes the trimmer keep every field and property of this type while the
        /// constructor is kept; ToString's reflection-based %+A printing reads them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MuteSessionRequestedEvent))]
        public MuteSessionRequestedEvent(
            int sessionId,
            bool muteIncomingAudio,
            bool muteOutgoingAudio,
            bool muteIncomingVideo,
            bool muteOutgoingVideo,
            int result,
            DateTimeOffset time
        )
        {
            // Arguments are stored without checks, so any int is kept as the session id or result.
            this.sessionId = sessionId;
            this.muteIncomingAudio = muteIncomingAudio;
            this.muteOutgoingAudio = muteOutgoingAudio;
            this.muteIncomingVideo = muteIncomingVideo;
            this.muteOutgoingVideo = muteOutgoingVideo;
            this.result = result;
            this.time = time;
        }

        public override string ToString()
        {
            // "%+A" prints the value in F# structured form, listing each field with its value.
            return
                ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MuteSessionRequestedEvent, string>, Unit, string, string, MuteSessionRequestedEvent>("%+A"))
                    .Invoke(this);
        }

        public int CompareTo(MuteSessionRequestedEvent obj)
        {
            ref readonly MuteSessionRequestedEvent obj2 = ref obj;
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            var num2 = sessionId;
            int num3 = obj2.sessionId;
            // The difference of two 0-or-1 flags gives -1, 0 or 1 without subtracting the ints, so
            // it cannot overflow: sessionId int.MinValue against 1 gives 0 - 1 = -1, where plain
            // subtraction would wrap to a positive number.
            num = (num2 > num3 ? 1 : 0) - (num2 < num3 ? 1 : 0);
            if (num != 0)
            {
                return num;
            }

            IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
            // Each flag becomes 0 or 1 before subtracting, so false sorts before true. For
            // example, muted incoming audio (1) against unmuted (0) gives 1 - 0 = 1, and this
            // event sorts after. Direct subtraction is fine here because both operands are only 0
            // or 1.
            var num4 = muteIncomingAudio ? 1 : 0;
            var num5 = obj2.muteIncomingAudio ? 1 : 0;
            num = num4 - num5;
            if (num != 0)
            {
                return num;
            }

            IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
            var num6 = muteOutgoingAudio ? 1 : 0;
            var num7 = obj2.muteOutgoingAudio ? 1 : 0;
            num = num6 - num7;
            if (num != 0)
            {
                return num;
            }

            IComparer genericComparer4 = LanguagePrimitives.GenericComparer;
            var num8 = muteIncomingVideo ? 1 : 0;
            var num9 = obj2.muteIncomingVideo ? 1 : 0;
            num = num8 - num9;
            if (num != 0)
            {
                return num;
            }

            IComparer genericComparer5 = LanguagePrimitives.GenericComparer;
            var num10 = muteOutgoingVideo ? 1 : 0;
            var num11 = obj2.muteOutgoingVideo ? 1 : 0;
            num = num10 - num11;
            if (num != 0)
            {
                return num;
            }

            IComparer genericComparer6 = LanguagePrimitives.GenericComparer;
            var num12 = result;
            var num13 = obj2.result;
            // Result uses the same overflow-free sign trick as the session id, since it can hold
            // any int.
            num = (num12 > num13 ? 1 : 0) - (num12 < num13 ? 1 : 0);
            if (num != 0)
            {
                return num;
            }

            // Time is the last tie-break, reached only when the session id, all four flags and the
            // result match; it goes through F#'s generic comparison with the default comparer.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, time, obj2.time);
        }

        public int CompareTo(object obj)
        {
            // The unboxing cast throws on null or on an object of another type.
            return CompareTo((MuteSessionRequestedEvent)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var tmpobj = (MuteSessionRequestedEvent)obj;
            ref MuteSessionRequestedEvent obj2 = ref tmpobj;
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
            var num4 = muteIncomingAudio ? 1 : 0;
            var num5 = obj2.muteIncomingAudio ? 1 : 0;
            num = num4 - num5;
            if (num != 0)
            {
                return num;
            }

            IComparer comp4 = comp;
            var num6 = muteOutgoingAudio ? 1 : 0;
            var num7 = obj2.muteOutgoingAudio ? 1 : 0;
            num = num6 - num7;
            if (num != 0)
            {
                return num;
            }

            IComparer comp5 = comp;
            var num8 = muteIncomingVideo ? 1 : 0;
            var num9 = obj2.muteIncomingVideo ? 1 : 0;
            num = num8 - num9;
            if (num != 0)
            {
                return num;
            }

            IComparer comp6 = comp;
            var num10 = muteOutgoingVideo ? 1 : 0;
            var num11 = obj2.muteOutgoingVideo ? 1 : 0;
            num = num10 - num11;
            if (num != 0)
            {
                return num;
            }

            IComparer comp7 = comp;
            var num12 = result;
            var num13 = obj2.result;
            num = (num12 > num13 ? 1 : 0) - (num12 < num13 ? 1 : 0);
            if (num != 0)
            {
                return num;
            }

            // Only time sees the caller's comparer; the ints and flags above are compared
            // directly, so a custom comparer cannot change their order.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, obj2.time);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            var num = 0;
            // Hashing runs in reverse field order: time, result, the four flags from outgoing
            // video back to incoming audio, then session id. Each step adds the field to (num <<
            // 6) + (num >> 2) plus a fixed constant. With num still 0, this first step yields the
            // constant plus the time hash. The additions wrap in the default unchecked context.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
            IEqualityComparer comp2 = comp;
            var num2 = result;
            num = -1640531527 + (num2 + ((num << 6) + (num >> 2)));
            IEqualityComparer comp3 = comp;
            // Each flag contributes 0 or 1, and the shifts in later steps spread that difference,
            // so events that differ in just one flag normally hash differently.
            var num3 = muteOutgoingVideo ? 1 : 0;
            num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));
            IEqualityComparer comp4 = comp;
            var num4 = muteIncomingVideo ? 1 : 0;
            num = -1640531527 + (num4 + ((num << 6) + (num >> 2)));
            IEqualityComparer comp5 = comp;
            var num5 = muteOutgoingAudio ? 1 : 0;
            num = -1640531527 + (num5 + ((num << 6) + (num >> 2)));
            IEqualityComparer comp6 = comp;
            var num6 = muteIncomingAudio ? 1 : 0;
            num = -1640531527 + (num6 + ((num << 6) + (num >> 2)));
            IEqualityComparer comp7 = comp;
            var num7 = sessionId;
            num = -1640531527 + (num7 + ((num << 6) + (num >> 2)));
            return num;
        }

        public override int GetHashCode()
        {
            // The default generic equality comparer keeps this hash consistent with
            // Equals(MuteSessionRequestedEvent), which checks the same seven fields.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(MuteSessionRequestedEvent obj, IEqualityComparer comp)
        {
            ref readonly MuteSessionRequestedEvent obj2 = ref obj;
            IEqualityComparer comp2 = comp;
            // The nested checks return false at the first mismatch. Two events that differ only in
            // muteOutgoingVideo stop at the fourth flag test, so result and time are never
            // compared.
            if (sessionId == obj2.sessionId)
            {
                IEqualityComparer comp3 = comp;
                if (muteIncomingAudio == obj2.muteIncomingAudio)
                {
                    IEqualityComparer comp4 = comp;
                    if (muteOutgoingAudio == obj2.muteOutgoingAudio)
                    {
                        IEqualityComparer comp5 = comp;
                        if (muteIncomingVideo == obj2.muteIncomingVideo)
                        {
                            IEqualityComparer comp6 = comp;
                            if (muteOutgoingVideo == obj2.muteOutgoingVideo)
                            {
                                IEqualityComparer comp7 = comp;
                                if (result == obj2.result)
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj2.time);
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var obj2 = obj;
            // Null or an object of another type is unequal, not an error.
            if (obj2 is MuteSessionRequestedEvent)
            {
                var tmpobj = (MuteSessionRequestedEvent)obj;
                return Equals(tmpobj, comp);
            }

            return false;
        }

        public bool Equals(MuteSessionRequestedEvent obj)
        {
            ref readonly MuteSessionRequestedEvent obj2 = ref obj;
            if (sessionId == obj2.sessionId)
            {
                if (muteIncomingAudio == obj2.muteIncomingAudio)
                {
                    if (muteOutgoingAudio == obj2.muteOutgoingAudio)
                    {
                        if (muteIncomingVideo == obj2.muteIncomingVideo)
                        {
                            if (muteOutgoingVideo == obj2.muteOutgoingVideo)
                            {
                                if (result == obj2.result)
                                {
                                    // Time uses F#'s equivalence-relation generic equality, while
                                    // the ints and flags above use plain ==.
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj2.time);
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            var obj2 = obj;
            if (obj2 is MuteSessionRequestedEvent)
            {
                var tmpobj = (MuteSessionRequestedEvent)obj;
                return Equals(tmpobj);
            }

            return false;
        }
    }
}
