/*
 * Represents one session occurrence as a closed set of cases. Each case is a nested subclass that
 * passes its case number to the base constructor and holds one payload in an internal item field.
 * The New factories are the public way to build a value, and Tags names the numbers that Tag
 * returns. Ordering, equality and hashing treat every case alike: they compare _tag first and,
 * when it matches, hand the two payloads that Payload() extracts to FSharp.Core's generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// What happened in a PortSIP session: the SDK's callbacks (cases 0 to 46, in the SDK's order) and
/// the requests made through it (47 to 56). Cases 27 to 56 are declared in src/Event.cs and
/// PortSipSession/Event.cs; this part holds the union's own members and the cases 0 to 26.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract partial class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each constant must equal the number its subclass passes to the base constructor and the
    /// index in its CompilationMapping attribute. CompareTo sorts by these numbers, so renumbering
    /// changes the order of every sorted Event.
    /// </summary>
    public static class Tags
    {
        public const int RegisterSuccess = 0;
        public const int RegisterFailure = 1;
        public const int InviteIncoming = 2;
        public const int InviteTrying = 3;
        public const int InviteSessionProgress = 4;
        public const int InviteRinging = 5;
        public const int InviteAnswered = 6;
        public const int InviteFailure = 7;
        public const int InviteUpdated = 8;
        public const int InviteConnected = 9;
        public const int InviteBeginingForward = 10;
        public const int InviteClosed = 11;
        public const int DialogStateUpdated = 12;
        public const int RemoteHold = 13;
        public const int RemoteUnHold = 14;
        public const int ReceivedRefer = 15;
        public const int ReferAccepted = 16;
        public const int ReferRejected = 17;
        public const int TransferTrying = 18;
        public const int TransferRinging = 19;
        public const int ACTVTransferSuccess = 20;
        public const int ACTVTransferFailure = 21;
        public const int ReceivedSignaling = 22;
        public const int SendingSignaling = 23;
        public const int WaitingVoiceMessage = 24;
        public const int WaitingFaxMessage = 25;
        public const int RecvDtmfTone = 26;
        public const int RecvOptions = 27;
        public const int RecvInfo = 28;
        public const int RecvNotifyOfSubscription = 29;
        public const int SubscriptionFailure = 30;
        public const int SubscriptionTerminated = 31;
        public const int PresenceRecvSubscribe = 32;
        public const int PresenceOnline = 33;
        public const int PresenceOffline = 34;
        public const int RecvMessage = 35;
        public const int RecvOutOfDialogMessage = 36;
        public const int SendMessageSuccess = 37;
        public const int SendMessageFailure = 38;
        public const int SendOutOfDialogMessageSuccess = 39;
        public const int SendOutOfDialogMessageFailure = 40;
        public const int PlayAudioFileFinished = 41;
        public const int PlayVideoFileFinished = 42;
        public const int RTPPacketCallback = 43;
        public const int AudioRawCallback = 44;
        public const int VideoRawCallback = 45;
        public const int ScreenRawCallback = 46;
        public const int CallRequested = 47;
        public const int RejectCallRequested = 48;
        public const int HangUpRequested = 49;
        public const int AnswerCallRequested = 50;
        public const int HoldRequested = 51;
        public const int UnholdRequested = 52;
        public const int MuteSessionRequested = 53;
        public const int MuteMicrophoneRequested = 54;
        public const int ReferRequested = 55;
        public const int AttendedReferRequested = 56;
    }

    /// <summary>
    /// Fixed by the subclass constructor and never reassigned; CompareTo, Equals and GetHashCode
    /// read it directly from both sides.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Tag 0, the lowest, so a RegisterSuccess sorts before every other case whatever its payload
    /// holds.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewRegisterSuccess(RegisterSuccessEvent item) => new RegisterSuccess(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewRegisterFailure(RegisterFailureEvent item) => new RegisterFailure(item);

    /// <summary>
    /// Tag 2: compared with a RegisterFailure (1), CompareTo returns 2 - 1 = 1 without touching
    /// either payload.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewInviteIncoming(InviteIncomingEvent item) => new InviteIncoming(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event NewInviteTrying(InviteTryingEvent item) => new InviteTrying(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Event NewInviteSessionProgress(InviteSessionProgressEvent item) => new InviteSessionProgress(item);

    /// <summary>
    /// Each call returns a new object; two InviteRinging values with equal payloads are Equal and
    /// hash alike but are not the same reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Event NewInviteRinging(InviteRingingEvent item) => new InviteRinging(item);

    /// <summary>
    /// Tag 6 sorts after InviteRinging (5) and before InviteFailure (7); sorting follows the Tags
    /// order, not anything carried in the payloads.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Event NewInviteAnswered(InviteAnsweredEvent item) => new InviteAnswered(item);

    /// <summary>
    /// An InviteFailure never equals an InviteAnswered, since Equals rejects the differing tags 7
    /// and 6 before any payload is extracted.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Event NewInviteFailure(InviteFailureEvent item) => new InviteFailure(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static Event NewInviteUpdated(InviteUpdatedEvent item) => new InviteUpdated(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    public static Event NewInviteConnected(InviteConnectedEvent item) => new InviteConnected(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
    public static Event NewInviteBeginingForward(InviteBeginingForwardEvent item) => new InviteBeginingForward(item);

    /// <summary>
    /// Against a RegisterSuccess (0), CompareTo returns 11 - 0 = 11, larger than 1; callers should
    /// test only the sign of the result.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
    public static Event NewInviteClosed(InviteClosedEvent item) => new InviteClosed(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
    public static Event NewDialogStateUpdated(DialogStateUpdatedEvent item) => new DialogStateUpdated(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
    public static Event NewRemoteHold(RemoteHoldEvent item) => new RemoteHold(item);

    /// <summary>
    /// RemoteHold (13) sorts just before RemoteUnHold (14), so a sort places every hold before
    /// every unhold, whatever session each refers to.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
    public static Event NewRemoteUnHold(RemoteUnHoldEvent item) => new RemoteUnHold(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
    public static Event NewReceivedRefer(ReceivedReferEvent item) => new ReceivedRefer(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
    public static Event NewReferAccepted(ReferAcceptedEvent item) => new ReferAccepted(item);

    /// <summary>
    /// A ReferAccepted (16) against a ReferRejected (17) compares as 16 - 17 = -1, even if their
    /// payloads held the same values.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
    public static Event NewReferRejected(ReferRejectedEvent item) => new ReferRejected(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
    public static Event NewTransferTrying(TransferTryingEvent item) => new TransferTrying(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
    public static Event NewTransferRinging(TransferRingingEvent item) => new TransferRinging(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
    public static Event NewACTVTransferSuccess(ACTVTransferSuccessEvent item) => new ACTVTransferSuccess(item);

    /// <summary>
    /// ACTVTransferFailure (21) against ACTVTransferSuccess (20) returns 1, so successes sort
    /// before failures.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
    public static Event NewACTVTransferFailure(ACTVTransferFailureEvent item) => new ACTVTransferFailure(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
    public static Event NewReceivedSignaling(ReceivedSignalingEvent item) => new ReceivedSignaling(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
    public static Event NewSendingSignaling(SendingSignalingEvent item) => new SendingSignaling(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
    public static Event NewWaitingVoiceMessage(WaitingVoiceMessageEvent item) => new WaitingVoiceMessage(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
    public static Event NewWaitingFaxMessage(WaitingFaxMessageEvent item) => new WaitingFaxMessage(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 26)]
    public static Event NewRecvDtmfTone(RecvDtmfToneEvent item) => new RecvDtmfTone(item);

    /// <summary>
    /// Builds through the internal constructor on the RecvOptions class below, which passes tag 27.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 27)]
    public static Event NewRecvOptions(RecvOptionsEvent item) => new RecvOptions(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 28)]
    public static Event NewRecvInfo(RecvInfoEvent item) => new RecvInfo(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 29)]
    public static Event NewRecvNotifyOfSubscription(RecvNotifyOfSubscriptionEvent item) => new RecvNotifyOfSubscription(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 30)]
    public static Event NewSubscriptionFailure(SubscriptionFailureEvent item) => new SubscriptionFailure(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 31)]
    public static Event NewSubscriptionTerminated(SubscriptionTerminatedEvent item) => new SubscriptionTerminated(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 32)]
    public static Event NewPresenceRecvSubscribe(PresenceRecvSubscribeEvent item) => new PresenceRecvSubscribe(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 33)]
    public static Event NewPresenceOnline(PresenceOnlineEvent item) => new PresenceOnline(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 34)]
    public static Event NewPresenceOffline(PresenceOfflineEvent item) => new PresenceOffline(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 35)]
    public static Event NewRecvMessage(RecvMessageEvent item) => new RecvMessage(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 36)]
    public static Event NewRecvOutOfDialogMessage(RecvOutOfDialogMessageEvent item) => new RecvOutOfDialogMessage(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 37)]
    public static Event NewSendMessageSuccess(SendMessageSuccessEvent item) => new SendMessageSuccess(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 38)]
    public static Event NewSendMessageFailure(SendMessageFailureEvent item) => new SendMessageFailure(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 39)]
    public static Event NewSendOutOfDialogMessageSuccess(SendOutOfDialogMessageSuccessEvent item) => new SendOutOfDialogMessageSuccess(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 40)]
    public static Event NewSendOutOfDialogMessageFailure(SendOutOfDialogMessageFailureEvent item) => new SendOutOfDialogMessageFailure(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 41)]
    public static Event NewPlayAudioFileFinished(PlayAudioFileFinishedEvent item) => new PlayAudioFileFinished(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 42)]
    public static Event NewPlayVideoFileFinished(PlayVideoFileFinishedEvent item) => new PlayVideoFileFinished(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 43)]
    public static Event NewRTPPacketCallback(RTPPacketCallbackEvent item) => new RTPPacketCallback(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 44)]
    public static Event NewAudioRawCallback(AudioRawCallbackEvent item) => new AudioRawCallback(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 45)]
    public static Event NewVideoRawCallback(VideoRawCallbackEvent item) => new VideoRawCallback(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 46)]
    public static Event NewScreenRawCallback(ScreenRawCallbackEvent item) => new ScreenRawCallback(item);

    /// <summary>
    /// Tags from 47 up, so every value built here and by the factories after it sorts after every
    /// value with a lower tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 47)]
    public static Event NewCallRequested(CallRequestedEvent item) => new CallRequested(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 48)]
    public static Event NewRejectCallRequested(RejectCallRequestedEvent item) => new RejectCallRequested(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 49)]
    public static Event NewHangUpRequested(HangUpRequestedEvent item) => new HangUpRequested(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 50)]
    public static Event NewAnswerCallRequested(AnswerCallRequestedEvent item) => new AnswerCallRequested(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 51)]
    public static Event NewHoldRequested(HoldRequestedEvent item) => new HoldRequested(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 52)]
    public static Event NewUnholdRequested(UnholdRequestedEvent item) => new UnholdRequested(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 53)]
    public static Event NewMuteSessionRequested(MuteSessionRequestedEvent item) => new MuteSessionRequested(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 54)]
    public static Event NewMuteMicrophoneRequested(MuteMicrophoneRequestedEvent item) => new MuteMicrophoneRequested(item);

    /// <summary>
    /// Tag 55, one below AttendedReferRequested, so a plain refer request sorts just before an
    /// attended one.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 55)]
    public static Event NewReferRequested(ReferRequestedEvent item) => new ReferRequested(item);

    /// <summary>
    /// Highest tag, so it sorts last. Its payload is the AttendedReferRequestedEvent struct, which
    /// Payload() boxes into an object for comparison, equality and hashing.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 56)]
    public static Event NewAttendedReferRequested(AttendedReferRequestedEvent item) => new AttendedReferRequested(item);

    /// <summary>
    /// Case 0's class: holds its payload in item and exposes it through Item. Payload() reads the
    /// field directly for comparison and hashing.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RegisterSuccess : Event
    {
        /// <summary>
        /// Hidden from the debugger so the payload shows once, through Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RegisterSuccessEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal RegisterSuccess(RegisterSuccessEvent item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public RegisterSuccessEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RegisterFailure : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RegisterFailureEvent item;

        /// <summary>
        /// base(1) must equal Tags.RegisterFailure: CompareTo and Equals take equal tags to mean
        /// equal classes before comparing payloads. Its hash mixes in (1 &lt;&lt; 6) + (1 &gt;&gt;
        /// 2) = 64.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal RegisterFailure(RegisterFailureEvent item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public RegisterFailureEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InviteIncoming : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InviteIncomingEvent item;

        /// <summary>
        /// base(2), hash mix 128. The DynamicDependency attribute keeps Event's fields, properties
        /// and nested types when the app is trimmed, so reflection over them, as %A printing does,
        /// still finds them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal InviteIncoming(InviteIncomingEvent item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public InviteIncomingEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InviteTrying : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InviteTryingEvent item;

        /// <summary>
        /// base(3), hash mix 192. item is readonly and set only here, so a case value never changes
        /// after construction and its hash stays stable in a dictionary.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal InviteTrying(InviteTryingEvent item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public InviteTryingEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InviteSessionProgress : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InviteSessionProgressEvent item;

        /// <summary>
        /// base(4) is the first tag where the right shift counts in the hash mix: (4 &lt;&lt; 6) +
        /// (4 &gt;&gt; 2) = 256 + 1 = 257.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal InviteSessionProgress(InviteSessionProgressEvent item)
            : base(4)
        {
            this.item = item;
        }

        /// <summary>
        /// (Field, 4, 0) ties this property to case 4, field 0, the single field each case carries.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public InviteSessionProgressEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InviteRinging : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InviteRingingEvent item;

        /// <summary>
        /// Internal; NewInviteRinging is the public route to it. Tag 5 mixes 320 + 1 = 321 into the
        /// hash.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal InviteRinging(InviteRingingEvent item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public InviteRingingEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Public and unsealed, yet its Equals and GetHashCode stay fixed, because Event seals those
    /// overrides.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InviteAnswered : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InviteAnsweredEvent item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal InviteAnswered(InviteAnsweredEvent item)
            : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public InviteAnsweredEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InviteFailure : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InviteFailureEvent item;

        /// <summary>
        /// base(7) places failures after answers (6) and before updates (8) in any sort; hash mix
        /// 449.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal InviteFailure(InviteFailureEvent item)
            : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public InviteFailureEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InviteUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InviteUpdatedEvent item;

        /// <summary>
        /// Stores item without checks, so a default payload is kept and later compared and hashed
        /// like any other. Tag 8 mixes 512 + 2 = 514.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal InviteUpdated(InviteUpdatedEvent item)
            : base(8)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public InviteUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Marked Serializable like Event itself, so serializers that honour the attribute accept the
    /// concrete case type too.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InviteConnected : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InviteConnectedEvent item;

        /// <summary>
        /// base(9), hash mix 576 + 2 = 578.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal InviteConnected(InviteConnectedEvent item)
            : base(9)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode]
        public InviteConnectedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InviteBeginingForward : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InviteBeginingForwardEvent item;

        /// <summary>
        /// base(10), hash mix 642. With tags between 0 and 56, the tag subtraction in CompareTo
        /// can't overflow whatever case this meets.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal InviteBeginingForward(InviteBeginingForwardEvent item)
            : base(10)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        [DebuggerNonUserCode]
        public InviteBeginingForwardEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InviteClosed : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InviteClosedEvent item;

        /// <summary>
        /// base(11). An InviteClosed against an InviteConnected (9) compares by tag alone and
        /// returns 2.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal InviteClosed(InviteClosedEvent item)
            : base(11)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        [DebuggerNonUserCode]
        public InviteClosedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class DialogStateUpdated : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DialogStateUpdatedEvent item;

        /// <summary>
        /// base(12) mixes 768 + 3 = 771 into the hash.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal DialogStateUpdated(DialogStateUpdatedEvent item)
            : base(12)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        [DebuggerNonUserCode]
        public DialogStateUpdatedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RemoteHold : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RemoteHoldEvent item;

        /// <summary>
        /// base(13), hash mix 832 + 3 = 835.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal RemoteHold(RemoteHoldEvent item)
            : base(13)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        [DebuggerNonUserCode]
        public RemoteHoldEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RemoteUnHold : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RemoteUnHoldEvent item;

        /// <summary>
        /// base(14), hash mix 899. A RemoteUnHold never equals a RemoteHold, since Equals rejects
        /// differing tags before looking at payloads.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal RemoteUnHold(RemoteUnHoldEvent item)
            : base(14)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        [DebuggerNonUserCode]
        public RemoteUnHoldEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ReceivedRefer : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReceivedReferEvent item;

        /// <summary>
        /// base(15), one above RemoteUnHold, so received refers sort after hold changes; hash mix
        /// 963.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal ReceivedRefer(ReceivedReferEvent item)
            : base(15)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        [DebuggerNonUserCode]
        public ReceivedReferEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ReferAccepted : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReferAcceptedEvent item;

        /// <summary>
        /// base(16) gives a hash mix of 1024 + 4 = 1028.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal ReferAccepted(ReferAcceptedEvent item)
            : base(16)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        [DebuggerNonUserCode]
        public ReferAcceptedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ReferRejected : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReferRejectedEvent item;

        /// <summary>
        /// base(17), hash mix 1092.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal ReferRejected(ReferRejectedEvent item)
            : base(17)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        [DebuggerNonUserCode]
        public ReferRejectedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TransferTrying : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TransferTryingEvent item;

        /// <summary>
        /// base(18), hash mix 1152 + 4 = 1156.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal TransferTrying(TransferTryingEvent item)
            : base(18)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
        [DebuggerNonUserCode]
        public TransferTryingEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TransferRinging : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TransferRingingEvent item;

        /// <summary>
        /// base(19), hash mix 1220.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal TransferRinging(TransferRingingEvent item)
            : base(19)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
        [DebuggerNonUserCode]
        public TransferRingingEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ACTVTransferSuccess : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ACTVTransferSuccessEvent item;

        /// <summary>
        /// base(20): (20 &lt;&lt; 6) + (20 &gt;&gt; 2) = 1280 + 5 = 1285 in the hash.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal ACTVTransferSuccess(ACTVTransferSuccessEvent item)
            : base(20)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
        [DebuggerNonUserCode]
        public ACTVTransferSuccessEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ACTVTransferFailure : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ACTVTransferFailureEvent item;

        /// <summary>
        /// base(21), hash mix 1349.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal ACTVTransferFailure(ACTVTransferFailureEvent item)
            : base(21)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
        [DebuggerNonUserCode]
        public ACTVTransferFailureEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ReceivedSignaling : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ReceivedSignalingEvent item;

        /// <summary>
        /// base(22), hash mix 1413; a ReceivedSignaling sorts just before a SendingSignaling (23).
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal ReceivedSignaling(ReceivedSignalingEvent item)
            : base(22)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
        [DebuggerNonUserCode]
        public ReceivedSignalingEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class SendingSignaling : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SendingSignalingEvent item;

        /// <summary>
        /// base(23), hash mix 1472 + 5 = 1477.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal SendingSignaling(SendingSignalingEvent item)
            : base(23)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
        [DebuggerNonUserCode]
        public SendingSignalingEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class WaitingVoiceMessage : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WaitingVoiceMessageEvent item;

        /// <summary>
        /// base(24), hash mix 1536 + 6 = 1542.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal WaitingVoiceMessage(WaitingVoiceMessageEvent item)
            : base(24)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 24, 0)]
        [DebuggerNonUserCode]
        public WaitingVoiceMessageEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class WaitingFaxMessage : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WaitingFaxMessageEvent item;

        /// <summary>
        /// base(25), hash mix 1606.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal WaitingFaxMessage(WaitingFaxMessageEvent item)
            : base(25)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 25, 0)]
        [DebuggerNonUserCode]
        public WaitingFaxMessageEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RecvDtmfTone : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RecvDtmfToneEvent item;

        /// <summary>
        /// base(26), hash mix 1664 + 6 = 1670.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal RecvDtmfTone(RecvDtmfToneEvent item)
            : base(26)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 26, 0)]
        [DebuggerNonUserCode]
        public RecvDtmfToneEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    // src/Event.cs gives RecvOptions only its Item.
    public partial class RecvOptions : Event
    {
        /// <summary>
        /// Internal so Payload() and the debug proxies can read the payload without going through a
        /// property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RecvOptionsEvent item;

        /// <summary>
        /// base(27) matches Tags.RecvOptions and the index NewRecvOptions carries; hash mix 1734.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [DebuggerNonUserCode]
        internal RecvOptions(RecvOptionsEvent item)
            : base(27)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// What the debugger shows of a RecvInfo value: its Item.
    /// </summary>
    [SpecialName]
    internal class RecvInfoDebugTypeProxy
    {
        /// <summary>
        /// Hidden so the debugger lists only Item, not the wrapped case as well.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RecvInfo _obj;

        [DebuggerNonUserCode]
        public RecvInfoDebugTypeProxy(RecvInfo obj)
        {
            // Keeps a reference to the case value; nothing is copied until Item is read.
            _obj = obj;
        }

        /// <summary>
        /// Reads the case's internal field directly; a proxy built over null throws
        /// NullReferenceException when Item is read.
        /// </summary>
        public RecvInfoEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a RecvNotifyOfSubscription value: its Item.
    /// </summary>
    [SpecialName]
    internal class RecvNotifyOfSubscriptionDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RecvNotifyOfSubscription _obj;

        [DebuggerNonUserCode]
        public RecvNotifyOfSubscriptionDebugTypeProxy(RecvNotifyOfSubscription obj)
        {
            _obj = obj;
        }

        public RecvNotifyOfSubscriptionEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a SubscriptionFailure value: its Item.
    /// </summary>
    [SpecialName]
    internal class SubscriptionFailureDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SubscriptionFailure _obj;

        [DebuggerNonUserCode]
        public SubscriptionFailureDebugTypeProxy(SubscriptionFailure obj)
        {
            _obj = obj;
        }

        public SubscriptionFailureEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a SubscriptionTerminated value: its Item.
    /// </summary>
    [SpecialName]
    internal class SubscriptionTerminatedDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SubscriptionTerminated _obj;

        [DebuggerNonUserCode]
        public SubscriptionTerminatedDebugTypeProxy(SubscriptionTerminated obj)
        {
            _obj = obj;
        }

        public SubscriptionTerminatedEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a PresenceRecvSubscribe value: its Item.
    /// </summary>
    [SpecialName]
    internal class PresenceRecvSubscribeDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PresenceRecvSubscribe _obj;

        [DebuggerNonUserCode]
        public PresenceRecvSubscribeDebugTypeProxy(PresenceRecvSubscribe obj)
        {
            _obj = obj;
        }

        public PresenceRecvSubscribeEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a PresenceOnline value: its Item.
    /// </summary>
    [SpecialName]
    internal class PresenceOnlineDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PresenceOnline _obj;

        [DebuggerNonUserCode]
        public PresenceOnlineDebugTypeProxy(PresenceOnline obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// Returns the payload typed as PresenceOnlineEvent, where Payload() hands back only an
        /// object.
        /// </summary>
        public PresenceOnlineEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a PresenceOffline value: its Item.
    /// </summary>
    [SpecialName]
    internal class PresenceOfflineDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PresenceOffline _obj;

        [DebuggerNonUserCode]
        public PresenceOfflineDebugTypeProxy(PresenceOffline obj)
        {
            _obj = obj;
        }

        public PresenceOfflineEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a RecvMessage value: its Item.
    /// </summary>
    [SpecialName]
    internal class RecvMessageDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RecvMessage _obj;

        [DebuggerNonUserCode]
        public RecvMessageDebugTypeProxy(RecvMessage obj)
        {
            _obj = obj;
        }

        public RecvMessageEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a RecvOutOfDialogMessage value: its Item.
    /// </summary>
    [SpecialName]
    internal class RecvOutOfDialogMessageDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RecvOutOfDialogMessage _obj;

        [DebuggerNonUserCode]
        public RecvOutOfDialogMessageDebugTypeProxy(RecvOutOfDialogMessage obj)
        {
            _obj = obj;
        }

        public RecvOutOfDialogMessageEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a SendMessageSuccess value: its Item.
    /// </summary>
    [SpecialName]
    internal class SendMessageSuccessDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SendMessageSuccess _obj;

        [DebuggerNonUserCode]
        public SendMessageSuccessDebugTypeProxy(SendMessageSuccess obj)
        {
            _obj = obj;
        }

        public SendMessageSuccessEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a SendMessageFailure value: its Item.
    /// </summary>
    [SpecialName]
    internal class SendMessageFailureDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SendMessageFailure _obj;

        [DebuggerNonUserCode]
        public SendMessageFailureDebugTypeProxy(SendMessageFailure obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// _obj is a plain field, not readonly, but nothing here reassigns it after the
        /// constructor.
        /// </summary>
        public SendMessageFailureEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a SendOutOfDialogMessageSuccess value: its Item.
    /// </summary>
    [SpecialName]
    internal class SendOutOfDialogMessageSuccessDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SendOutOfDialogMessageSuccess _obj;

        [DebuggerNonUserCode]
        public SendOutOfDialogMessageSuccessDebugTypeProxy(SendOutOfDialogMessageSuccess obj)
        {
            _obj = obj;
        }

        public SendOutOfDialogMessageSuccessEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a SendOutOfDialogMessageFailure value: its Item.
    /// </summary>
    [SpecialName]
    internal class SendOutOfDialogMessageFailureDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SendOutOfDialogMessageFailure _obj;

        [DebuggerNonUserCode]
        public SendOutOfDialogMessageFailureDebugTypeProxy(SendOutOfDialogMessageFailure obj)
        {
            _obj = obj;
        }

        public SendOutOfDialogMessageFailureEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a PlayAudioFileFinished value: its Item.
    /// </summary>
    [SpecialName]
    internal class PlayAudioFileFinishedDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PlayAudioFileFinished _obj;

        [DebuggerNonUserCode]
        public PlayAudioFileFinishedDebugTypeProxy(PlayAudioFileFinished obj)
        {
            _obj = obj;
        }

        public PlayAudioFileFinishedEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a PlayVideoFileFinished value: its Item.
    /// </summary>
    [SpecialName]
    internal class PlayVideoFileFinishedDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PlayVideoFileFinished _obj;

        [DebuggerNonUserCode]
        public PlayVideoFileFinishedDebugTypeProxy(PlayVideoFileFinished obj)
        {
            _obj = obj;
        }

        public PlayVideoFileFinishedEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a RTPPacketCallback value: its Item.
    /// </summary>
    [SpecialName]
    internal class RTPPacketCallbackDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RTPPacketCallback _obj;

        [DebuggerNonUserCode]
        public RTPPacketCallbackDebugTypeProxy(RTPPacketCallback obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// Returns the payload under its own type; if that type is a struct, each read hands the
        /// debugger a copy.
        /// </summary>
        public RTPPacketCallbackEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a AudioRawCallback value: its Item.
    /// </summary>
    [SpecialName]
    internal class AudioRawCallbackDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AudioRawCallback _obj;

        [DebuggerNonUserCode]
        public AudioRawCallbackDebugTypeProxy(AudioRawCallback obj)
        {
            _obj = obj;
        }

        public AudioRawCallbackEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a VideoRawCallback value: its Item.
    /// </summary>
    [SpecialName]
    internal class VideoRawCallbackDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VideoRawCallback _obj;

        [DebuggerNonUserCode]
        public VideoRawCallbackDebugTypeProxy(VideoRawCallback obj)
        {
            _obj = obj;
        }

        public VideoRawCallbackEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a ScreenRawCallback value: its Item.
    /// </summary>
    [SpecialName]
    internal class ScreenRawCallbackDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ScreenRawCallback _obj;

        [DebuggerNonUserCode]
        public ScreenRawCallbackDebugTypeProxy(ScreenRawCallback obj)
        {
            _obj = obj;
        }

        public ScreenRawCallbackEvent Item => _obj.item;
    }

    /// <summary>
    /// What the debugger shows of a CallRequested value: its Item.
    /// </summary>
    [SpecialName]
    internal class CallRequestedDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CallRequested _obj;

        [DebuggerNonUserCode]
        public CallRequestedDebugTypeProxy(CallRequested obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// Same shape as the other proxies: one hidden reference, one Item that reads the case's
        /// field.
        /// </summary>
        public CallRequestedEvent Item => _obj.item;
    }

    /// <summary>
    /// Used by the DebuggerDisplay attribute on Event and on each case class; its %A flags are
    /// separate from the ones ToString uses.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Builds a new format object each call; the text comes from %A structured printing of the case
    /// and its payload.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    /// <summary>
    /// The payload every case carries, for comparison, equality and hashing, which all treat it
    /// generically.
    /// </summary>
    private object Payload() =>
        this switch
        {
            RegisterSuccess x => x.item,
            RegisterFailure x => x.item,
            InviteIncoming x => x.item,
            InviteTrying x => x.item,
            InviteSessionProgress x => x.item,
            InviteRinging x => x.item,
            InviteAnswered x => x.item,
            InviteFailure x => x.item,
            InviteUpdated x => x.item,
            InviteConnected x => x.item,
            InviteBeginingForward x => x.item,
            InviteClosed x => x.item,
            DialogStateUpdated x => x.item,
            RemoteHold x => x.item,
            RemoteUnHold x => x.item,
            ReceivedRefer x => x.item,
            ReferAccepted x => x.item,
            ReferRejected x => x.item,
            TransferTrying x => x.item,
            TransferRinging x => x.item,
            ACTVTransferSuccess x => x.item,
            ACTVTransferFailure x => x.item,
            ReceivedSignaling x => x.item,
            SendingSignaling x => x.item,
            WaitingVoiceMessage x => x.item,
            WaitingFaxMessage x => x.item,
            RecvDtmfTone x => x.item,
            RecvOptions x => x.item,
            RecvInfo x => x.item,
            RecvNotifyOfSubscription x => x.item,
            SubscriptionFailure x => x.item,
            SubscriptionTerminated x => x.item,
            PresenceRecvSubscribe x => x.item,
            PresenceOnline x => x.item,
            PresenceOffline x => x.item,
            RecvMessage x => x.item,
            RecvOutOfDialogMessage x => x.item,
            SendMessageSuccess x => x.item,
            SendMessageFailure x => x.item,
            SendOutOfDialogMessageSuccess x => x.item,
            SendOutOfDialogMessageFailure x => x.item,
            PlayAudioFileFinished x => x.item,
            PlayVideoFileFinished x => x.item,
            RTPPacketCallback x => x.item,
            AudioRawCallback x => x.item,
            VideoRawCallback x => x.item,
            ScreenRawCallback x => x.item,
            CallRequested x => x.item,
            RejectCallRequested x => x.item,
            HangUpRequested x => x.item,
            AnswerCallRequested x => x.item,
            HoldRequested x => x.item,
            UnholdRequested x => x.item,
            MuteSessionRequested x => x.item,
            MuteMicrophoneRequested x => x.item,
            ReferRequested x => x.item,
            AttendedReferRequested x => x.item,
            _ => null,
        };

    /// <summary>
    /// Boxes obj and uses FSharp.Core's default comparer; a null obj returns 1 through the check
    /// below.
    /// </summary>
    public int CompareTo(Event obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Event obj throws InvalidCastException at the cast; null passes it and is handled in
    /// the comparer overload.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their payloads. A null
    /// sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Event)obj;
        // A null other makes this value the greater, returning 1.
        if (other is null) return 1;
        // Tags span 0 to 56, so the difference stays between -56 and 56 and can't overflow.
        // Example: AttendedReferRequested (56) against RegisterSuccess (0) returns 56.
        if (_tag != other._tag) return _tag - other._tag;
        // Equal tags mean the same case class, so both payloads share a type. Payload() boxes
        // struct payloads, and the generic helper compares them through comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Payload(), other.Payload());
    }

    /// <summary>
    /// The tag takes the place of a running value: the fixed constant plus the payload hash plus
    /// (tag &lt;&lt; 6) + (tag &gt;&gt; 2). Example: an InviteClosed (tag 11) hashes to the
    /// constant plus its payload hash plus 706, so cases with equal payload hashes usually land
    /// apart.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Payload()) + ((_tag << 6) + (_tag >> 2)));

    /// <summary>
    /// Sealed, so no case class can override hashing or equality; every case shares the
    /// tag-then-payload rule.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag check runs before Payload(), so mismatched cases return false without extracting
    /// either payload.
    /// </summary>
    public bool Equals(Event obj, IEqualityComparer comp) =>
        obj is not null && _tag == obj._tag && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Payload(), obj.Payload());

    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    /// <summary>
    /// Uses FSharp.Core's ER equality on the payloads instead of a passed comparer; Equals(object)
    /// and IEquatable&lt;Event&gt; callers land here.
    /// </summary>
    public bool Equals(Event obj) =>
        obj is not null && _tag == obj._tag && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Payload(), obj.Payload());

    /// <summary>
    /// A null or non-Event obj gives false instead of throwing.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event other && Equals(other);
}
