namespace GarteNex.T.PortSipSession;

using System;
using Microsoft.FSharp.Core;


using Microsoft.FSharp.Collections;


public abstract partial class Event
{
    public partial class CallRequested : Event
    {
        public CallRequestedEvent Item => this.item;
    }

    /// <summary>
    /// Marked Serializable so that instances, including the internal item field, can go through
    /// runtime serialization; CallRequested carries no such attribute in this part of the class.
    /// </summary>
    [Serializable]
    public class RejectCallRequested : Event
    {
        internal readonly RejectCallRequestedEvent item;

        /// <summary>
        /// Constructors are internal, so code outside this assembly can read a RejectCallRequested
        /// through Item but cannot create one.
        /// </summary>
        internal RejectCallRequested(RejectCallRequestedEvent item)
          : base(48)
        {
            this.item = item;
        }

        public RejectCallRequestedEvent Item => this.item;
    }

    [Serializable]
    public class HangUpRequested : Event
    {
        internal readonly HangUpRequestedEvent item;

        /// <summary>
        /// The int passed to the base constructor is the case number for this event; each case here
        /// uses its own value, 48 through 56, so a new case needs an unused number and existing
        /// ones should not be renumbered.
        /// </summary>
        internal HangUpRequested(HangUpRequestedEvent item)
          : base(49)
        {
            this.item = item;
        }

        public HangUpRequestedEvent Item => this.item;
    }

    [Serializable]
    public class AnswerCallRequested : Event
    {
        internal readonly AnswerCallRequestedEvent item;

        internal AnswerCallRequested(AnswerCallRequestedEvent item)
          : base(50)
        {
            this.item = item;
        }

        public AnswerCallRequestedEvent Item => this.item;
    }

    [Serializable]
    public class HoldRequested : Event
    {
        internal readonly HoldRequestedEvent item;

        internal HoldRequested(HoldRequestedEvent item)
          : base(51)
        {
            this.item = item;
        }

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

        public UnholdRequestedEvent Item => this.item;
    }

    [Serializable]
    public class MuteSessionRequested : Event
    {
        internal readonly MuteSessionRequestedEvent item;

        internal MuteSessionRequested(MuteSessionRequestedEvent item)
          : base(53)
        {
            this.item = item;
        }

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

        public MuteMicrophoneRequestedEvent Item => this.item;
    }

    [Serializable]
    public class ReferRequested : Event
    {
        internal readonly ReferRequestedEvent item;

        internal ReferRequested(ReferRequestedEvent item)
          : base(55)
        {
            this.item = item;
        }

        /// <summary>
        /// ReferRequested and AttendedReferRequested are separate cases with separate payload
        /// types, so a consumer has to handle each one.
        /// </summary>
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

        public AttendedReferRequestedEvent Item => this.item;
    }
}
