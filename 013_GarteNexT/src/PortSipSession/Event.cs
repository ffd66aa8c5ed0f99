/*
 * Models session requests as cases of one abstract Event type. Every nested class wraps a single
 * request payload, passes a fixed case number to the Event base constructor, and returns the
 * payload through a read-only Item property. Case numbers run in declaration order, from 47 for
 * CallRequested to 56 for AttendedReferRequested. Each Item carries FSharp.Core's
 * CompilationMapping with its case number and field position 0, so F# code can match on it.
 */
namespace GarteNex.T.PortSipSession;

using System;
using Microsoft.FSharp.Core;


using Microsoft.FSharp.Collections;


public abstract partial class Event
{
    public partial class CallRequested : Event
    {
        /// <summary>
        /// Case 47, field 0. This number must agree with the tag this case gives its base.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 47, 0)]
        public CallRequestedEvent Item => this.item;
    }

    /// <summary>
    /// Marked serializable so the case and its stored payload can go through .NET serialization.
    /// </summary>
    [Serializable]
    public class RejectCallRequested : Event
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so the case does not change after
        /// creation.
        /// </summary>
        internal readonly RejectCallRequestedEvent item;

        /// <summary>
        /// Internal, so code outside the assembly cannot build this case directly. The value 48 is
        /// this case's tag.
        /// </summary>
        internal RejectCallRequested(RejectCallRequestedEvent item)
          : base(48)
        {
            this.item = item;
        }

        /// <summary>
        /// Keep this equal to the 48 passed to the base constructor above, since both identify the
        /// same case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 48, 0)]
        public RejectCallRequestedEvent Item => this.item;
    }

    [Serializable]
    public class HangUpRequested : Event
    {
        internal readonly HangUpRequestedEvent item;

        /// <summary>
        /// Tag 49. A null payload is stored as given, with no check here or in the sibling cases.
        /// </summary>
        internal HangUpRequested(HangUpRequestedEvent item)
          : base(49)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 49, 0)]
        public HangUpRequestedEvent Item => this.item;
    }

    [Serializable]
    public class AnswerCallRequested : Event
    {
        internal readonly AnswerCallRequestedEvent item;

        /// <summary>
        /// Tag 50, repeated in the mapping attribute on Item below.
        /// </summary>
        internal AnswerCallRequested(AnswerCallRequestedEvent item)
          : base(50)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 50, 0)]
        public AnswerCallRequestedEvent Item => this.item;
    }

    [Serializable]
    public class HoldRequested : Event
    {
        internal readonly HoldRequestedEvent item;

        /// <summary>
        /// Tag 51, matched by the mapping attribute on Item below.
        /// </summary>
        internal HoldRequested(HoldRequestedEvent item)
          : base(51)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 51, 0)]
        public HoldRequestedEvent Item => this.item;
    }

    [Serializable]
    public class UnholdRequested : Event
    {
        internal readonly UnholdRequestedEvent item;

        internal UnholdRequested(UnholdRequestedEvent item)
          : base(52)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 52, 0)]
        public UnholdRequestedEvent Item => this.item;
    }

    [Serializable]
    public class MuteSessionRequested : Event
    {
        internal readonly MuteSessionRequestedEvent item;

        /// <summary>
        /// Tag 53. Session muting and microphone muting (54) are distinct cases with separate
        /// payload types.
        /// </summary>
        internal MuteSessionRequested(MuteSessionRequestedEvent item)
          : base(53)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 53, 0)]
        public MuteSessionRequestedEvent Item => this.item;
    }

    [Serializable]
    public class MuteMicrophoneRequested : Event
    {
        internal readonly MuteMicrophoneRequestedEvent item;

        internal MuteMicrophoneRequested(MuteMicrophoneRequestedEvent item)
          : base(54)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 54, 0)]
        public MuteMicrophoneRequestedEvent Item => this.item;
    }

    [Serializable]
    public class ReferRequested : Event
    {
        internal readonly ReferRequestedEvent item;

        /// <summary>
        /// Tag 55. ReferRequested and AttendedReferRequested (56) are separate cases, so a match
        /// must handle each of them.
        /// </summary>
        internal ReferRequested(ReferRequestedEvent item)
          : base(55)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 55, 0)]
        public ReferRequestedEvent Item => this.item;
    }

    [Serializable]
    public class AttendedReferRequested : Event
    {
        internal readonly AttendedReferRequestedEvent item;

        internal AttendedReferRequested(AttendedReferRequestedEvent item)
          : base(56)
        {
            this.item = item;
        }

        /// <summary>
        /// Case 56 is the highest number here, and it is shared with the base constructor call
        /// above.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 56, 0)]
        public AttendedReferRequestedEvent Item => this.item;
    }
}
