/*
 * Reduces one telephony event against the current session result into an optional new state, where
 * ValueNone means the event leaves the state unchanged and ValueSome carries the replacement.
 * Registration events go straight to the caller-supplied handlers, which are the only place a
 * TError can come from. Every call event needs an Ok input state. It maps the raw session id to a
 * TSessionId, looks the call up in the map as seen at the event time, and moves its status through
 * the clear, establish or answer helpers via updateCall. The changed call is written back through
 * withCall, with an expiring wrapper once cleared and a persistent one otherwise. Only the
 * microphone mute event touches IsMuted, and the Context is carried through unchanged.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using GarteNex.T.CallSession;
using static GarteNex.Shared.Utility.Utility;

namespace GarteNex.T.PortSipSession
{
    using SessionState = GarteNex.T.CallSession.State;

    /// A pure (no side effect) function that reduce no matter a valid input event or invalid input event.
    public static partial class StateModule
    {
        /// <summary>
        /// The caller supplies the two registration handlers and callOfSessionId, which turns the
        /// integer session ids found in event payloads into TSessionId keys for the call map. An
        /// Error input never becomes an Error output here: call-related branches just return none
        /// for it, so TInputError and TError are independent type parameters.
        /// </summary>
        public static FSharpValueOption<FSharpResult<OkState<TSessionId, TRawCaptureSink>, TError>> reducerTemplate<TSessionId, TRawCaptureSink, TError, TInputError>(
            [InlineIfLambda] FSharpFunc<RegisterSuccessEvent, FSharpValueOption<FSharpResult<OkState<TSessionId, TRawCaptureSink>, TError>>> whenRegisterSuccess,
            [InlineIfLambda] FSharpFunc<RegisterFailureEvent, FSharpValueOption<FSharpResult<OkState<TSessionId, TRawCaptureSink>, TError>>> whenRegisterFailure,
            [InlineIfLambda] FSharpFunc<int, TSessionId> callOfSessionId,
            FSharpResult<OkState<TSessionId, TRawCaptureSink>, TInputError> result,
            Event @event)
        {
            // Shared "no change" result returned by every ignored event and by every branch whose
            // preconditions fail.
            var none = FSharpValueOption<FSharpResult<OkState<TSessionId, TRawCaptureSink>, TError>>.ValueNone;

            // Central write path for call events. It stores the call under sessionId, recomputes
            // the call collection for the event time with callsForTime, and builds a new OkState
            // that keeps IsMuted and Context from the old state. New calls pass the full stored
            // map (state.Calls.Value). Updates pass the map already viewed at the event time by
            // callsAt, so the updated map is built from that view.
            FSharpValueOption<FSharpResult<OkState<TSessionId, TRawCaptureSink>, TError>> withCall(
                OkState<TSessionId, TRawCaptureSink> state,
                FSharpMap<TSessionId, Expirable<GeneralCall>> callMap,
                TSessionId sessionId,
                Expirable<GeneralCall> call,
                DateTimeOffset time)
            {
                // F# Map.Add replaces an existing binding with the same key, so a later event for
                // the same session overwrites its entry rather than adding a second one.
                var updatedCallMap = MapModule.Add(sessionId, call, callMap);
                // The map is wrapped in an Expirable whose own expiration is
                // DateTimeOffset.MinValue before callsForTime is applied at the event time. The
                // Expirable it returns becomes the new state's Calls as-is.
                var calls = SessionState.callsForTime<TSessionId, GeneralCall>(
                    time,
                    new Expirable<FSharpMap<TSessionId, Expirable<GeneralCall>>>(
                        Expiration.NewExpiration(FSharpValueOption<DateTimeOffset>.NewValueSome(DateTimeOffset.MinValue)),
                        updatedCallMap));

                return FSharpValueOption<FSharpResult<OkState<TSessionId, TRawCaptureSink>, TError>>.NewValueSome(
                    FSharpResult<OkState<TSessionId, TRawCaptureSink>, TError>.NewOk(
                        new OkState<TSessionId, TRawCaptureSink>(calls, state.IsMuted, state.Context)));
            }

            // Reads state.Calls through callsForTime at the given time and unwraps the map. Every
            // lookup for an existing session goes through this view, so a lookup sees the calls as
            // they stand at the event's own timestamp.
            FSharpMap<TSessionId, Expirable<GeneralCall>> callsAt(OkState<TSessionId, TRawCaptureSink> state, DateTimeOffset time) =>
                SessionState.callsForTime<TSessionId, GeneralCall>(time, state.Calls).Value;

            // Strips the Expirable wrapper from the stored entry. An unknown session id yields
            // ValueNone, and every caller turns that into none.
            FSharpValueOption<GeneralCall> findCall(FSharpMap<TSessionId, Expirable<GeneralCall>> callMap, TSessionId sessionId) =>
                callMap.TryGetValue(sessionId, out var call)
                    ? FSharpValueOption<GeneralCall>.NewValueSome(call.Value)
                    : FSharpValueOption<GeneralCall>.ValueNone;

            // Wraps a call with the empty Expiration from the Monoid. It is used for calls that
            // are still in progress: offered, dialing, answering, established, or with changed
            // mute controls.
            Expirable<GeneralCall> persistent(GeneralCall call) =>
                new Expirable<GeneralCall>(Monoid.Empty<Expiration>(), call);

            // Wraps a call with an expiration at time plus SessionState.expirationDuration. It is
            // used only for calls that were just cleared, so a call cleared at time T carries the
            // expiration T + expirationDuration.
            Expirable<GeneralCall> expiring(GeneralCall call, DateTimeOffset time) =>
                new Expirable<GeneralCall>(
                    Expiration.NewExpiration(FSharpValueOption<DateTimeOffset>.NewValueSome(time.Add(SessionState.expirationDuration))),
                    call);

            // Routes a call to the updater for its direction. Regular Outgoing and System Listen
            // both hold an OutgoingCall and use updateOutgoing; Regular Incoming and System
            // Distribution both hold an IncomingCall and use updateIncoming. Regular calls keep
            // their Controls, and the original shape of the call is rebuilt around the updated
            // inner call. A ValueNone from the updater, or a shape not matched here, yields
            // ValueNone. Passing an updater that always returns ValueNone therefore makes an event
            // ignore calls of that direction.
            FSharpValueOption<GeneralCall> updateCall(
                GeneralCall call,
                Func<OutgoingCall, FSharpValueOption<OutgoingCall>> updateOutgoing,
                Func<IncomingCall, FSharpValueOption<IncomingCall>> updateIncoming)
            {
                if (call is GeneralCall.Regular regularCall)
                {
                    var callData = regularCall.Item;
                    if (callData.Direction is CallDirection.Outgoing outgoingDirection)
                    {
                        var updatedOutgoing = updateOutgoing(outgoingDirection.Item);
                        return updatedOutgoing.IsSome
                            ? FSharpValueOption<GeneralCall>.NewValueSome(GeneralCall.NewRegular(new RegularCall(CallDirection.NewOutgoing(updatedOutgoing.Item), callData.Controls)))
                            : FSharpValueOption<GeneralCall>.ValueNone;
                    }
                    if (callData.Direction is CallDirection.Incoming incomingDirection)
                    {
                        var updatedIncoming = updateIncoming(incomingDirection.Item);
                        return updatedIncoming.IsSome
                            ? FSharpValueOption<GeneralCall>.NewValueSome(GeneralCall.NewRegular(new RegularCall(CallDirection.NewIncoming(updatedIncoming.Item), callData.Controls)))
                            : FSharpValueOption<GeneralCall>.ValueNone;
                    }
                    // A Regular call whose direction is neither Outgoing nor Incoming is not
                    // updated.
                    return FSharpValueOption<GeneralCall>.ValueNone;
                }

                if (call is GeneralCall.System systemCall)
                {
                    if (systemCall.Item is SystemCall.Listen listenCall)
                    {
                        var updatedOutgoing = updateOutgoing(listenCall.Item);
                        return updatedOutgoing.IsSome
                            ? FSharpValueOption<GeneralCall>.NewValueSome(GeneralCall.NewSystem(SystemCall.NewListen(updatedOutgoing.Item)))
                            : FSharpValueOption<GeneralCall>.ValueNone;
                    }
                    if (systemCall.Item is SystemCall.Distribution distributionCall)
                    {
                        var updatedIncoming = updateIncoming(distributionCall.Item);
                        return updatedIncoming.IsSome
                            ? FSharpValueOption<GeneralCall>.NewValueSome(GeneralCall.NewSystem(SystemCall.NewDistribution(updatedIncoming.Item)))
                            : FSharpValueOption<GeneralCall>.ValueNone;
                    }
                }

                // Any System call other than Listen or Distribution, and any other GeneralCall
                // case, falls through to no update.
                return FSharpValueOption<GeneralCall>.ValueNone;
            }

            // Records the status the outgoing call was in (Dialing, Established or Disconnecting)
            // inside a Cleared status, together with the clear time and who hung up. Any other
            // status, such as an already Cleared one, gives ValueNone. A second clear event is
            // therefore a no-op and the first time and HangUp are kept.
            FSharpValueOption<OutgoingCall> clearOutgoing(OutgoingCall outgoingCall, DateTimeOffset time, HangUp hangUp)
            {
                var previousState = outgoingCall.Status switch
                {
                    OutgoingCallStatus.Dialing dialingStatus =>
                        FSharpValueOption<ClearedOutgoingCallPrevious>.NewValueSome(ClearedOutgoingCallPrevious.NewDialing(dialingStatus.Item)),
                    OutgoingCallStatus.Established establishedStatus =>
                        FSharpValueOption<ClearedOutgoingCallPrevious>.NewValueSome(ClearedOutgoingCallPrevious.NewEstablished(establishedStatus.Item)),
                    OutgoingCallStatus.Disconnecting disconnectingStatus =>
                        FSharpValueOption<ClearedOutgoingCallPrevious>.NewValueSome(ClearedOutgoingCallPrevious.NewDisconnecting(disconnectingStatus.Item)),
                    _ =>
                        FSharpValueOption<ClearedOutgoingCallPrevious>.ValueNone
                };

                return previousState.IsSome
                    ? FSharpValueOption<OutgoingCall>.NewValueSome(
                        new OutgoingCall(outgoingCall.To, OutgoingCallStatus.NewCleared(new ClearedOutgoingCall(previousState.Item, time, FSharpValueOption<HangUp>.NewValueSome(hangUp)))))
                    : FSharpValueOption<OutgoingCall>.ValueNone;
            }

            // Same rule for incoming calls, over four prior statuses: Received, Answering,
            // Established and Disconnecting. From, IsVideo and Queue are copied unchanged into the
            // rebuilt call.
            FSharpValueOption<IncomingCall> clearIncoming(IncomingCall incomingCall, DateTimeOffset time, HangUp hangUp)
            {
                var previousState = incomingCall.Status switch
                {
                    IncomingCallStatus.Received receivedStatus =>
                        FSharpValueOption<ClearedIncomingCallPrevious>.NewValueSome(ClearedIncomingCallPrevious.NewReceived(receivedStatus.Item)),
                    IncomingCallStatus.Answering answeringStatus =>
                        FSharpValueOption<ClearedIncomingCallPrevious>.NewValueSome(ClearedIncomingCallPrevious.NewAnswering(answeringStatus.Item)),
                    IncomingCallStatus.Established establishedStatus =>
                        FSharpValueOption<ClearedIncomingCallPrevious>.NewValueSome(ClearedIncomingCallPrevious.NewEstablished(establishedStatus.Item)),
                    IncomingCallStatus.Disconnecting disconnectingStatus =>
                        FSharpValueOption<ClearedIncomingCallPrevious>.NewValueSome(ClearedIncomingCallPrevious.NewDisconnecting(disconnectingStatus.Item)),
                    _ =>
                        FSharpValueOption<ClearedIncomingCallPrevious>.ValueNone
                };

                return previousState.IsSome
                    ? FSharpValueOption<IncomingCall>.NewValueSome(
                        new IncomingCall(incomingCall.From, incomingCall.IsVideo, incomingCall.Queue, IncomingCallStatus.NewCleared(new ClearedIncomingCall(previousState.Item, time, FSharpValueOption<HangUp>.NewValueSome(hangUp)))))
                    : FSharpValueOption<IncomingCall>.ValueNone;
            }

            // Only a Dialing outgoing call can become Established, keeping the dialing data and
            // stamping the connect time. A call in any other status, including one that is already
            // Established, is left alone.
            FSharpValueOption<OutgoingCall> establishOutgoing(OutgoingCall outgoingCall, DateTimeOffset time) =>
                outgoingCall.Status is OutgoingCallStatus.Dialing dialingStatus
                    ? FSharpValueOption<OutgoingCall>.NewValueSome(
                        new OutgoingCall(outgoingCall.To, OutgoingCallStatus.NewEstablished(new EstablishedOutgoingCall(dialingStatus.Item, time))))
                    : FSharpValueOption<OutgoingCall>.ValueNone;

            // Only an Answering incoming call can become Established. An incoming call must pass
            // through AnswerCallRequested before InviteConnected takes effect, so a connect seen
            // while the call is still Received changes nothing.
            FSharpValueOption<IncomingCall> establishIncoming(IncomingCall incomingCall, DateTimeOffset time) =>
                incomingCall.Status is IncomingCallStatus.Answering answeringStatus
                    ? FSharpValueOption<IncomingCall>.NewValueSome(
                        new IncomingCall(incomingCall.From, incomingCall.IsVideo, incomingCall.Queue, IncomingCallStatus.NewEstablished(new EstablishedIncomingCall(answeringStatus.Item, time))))
                    : FSharpValueOption<IncomingCall>.ValueNone;

            // Moves an incoming call from Received to Answering, keeping the received data and
            // stamping the answer time. Any other status gives ValueNone.
            FSharpValueOption<IncomingCall> answerIncoming(IncomingCall incomingCall, DateTimeOffset time) =>
                incomingCall.Status is IncomingCallStatus.Received receivedStatus
                    ? FSharpValueOption<IncomingCall>.NewValueSome(
                        new IncomingCall(incomingCall.From, incomingCall.IsVideo, incomingCall.Queue, IncomingCallStatus.NewAnswering(new AnsweringIncomingCall(receivedStatus.Item, time))))
                    : FSharpValueOption<IncomingCall>.ValueNone;

            // Dispatch is on the union tag as an int, and each case casts the event to the
            // matching union case to read its payload.
            switch (@event.Tag)
            {
                // Registration events are handed to the caller's handlers without checking whether
                // the input result is Ok or Error.
                case (int)Event.Tags.RegisterSuccess:
                    {
                        var args = ((Event.RegisterSuccess) @event).Item;
                        return whenRegisterSuccess.Invoke(args);
                    }
                case (int)Event.Tags.RegisterFailure:
                    {
                        var args = ((Event.RegisterFailure) @event).Item;
                        return whenRegisterFailure.Invoke(args);
                    }

                //callback for call events
                case (int)Event.Tags.InviteIncoming:
                    {
                        // The number from callerOverridesOf takes precedence over
                        // phoneNumberOfCaller. The queue from the overrides is stored on the
                        // incoming call whichever number is chosen.
                        var args = ((Event.InviteIncoming) @event).Item;
                        var (queue, phoneNumberOfCallerOverride) = callerOverridesOf(args.SipMessage);
                        var callerPhoneNumber = phoneNumberOfCaller(args.Caller);
                        var phoneNumber = phoneNumberOfCallerOverride.IsSome ? phoneNumberOfCallerOverride : callerPhoneNumber;

                        // If neither source yields a number, or the input state is an error, the
                        // invite is not recorded.
                        if (result.IsError || phoneNumber.IsNone)
                            return none;

                        var state = result.ResultValue;
                        var sessionId = callOfSessionId.Invoke(args.SessionId);
                        // A new incoming call starts in Received, stamped with the invite time.
                        var incomingCall = new IncomingCall(phoneNumber.Item, args.IsVideo, queue, IncomingCallStatus.NewReceived(new ReceivedIncomingCall(args.Time)));

                        GeneralCall offerCall;
                        // An invite from the exact number "1007" is recorded as a System
                        // Distribution call. Every other caller becomes a Regular incoming call
                        // with both mute controls off.
                        if (EqualityComparer<PhoneNumber>.Default.Equals(phoneNumber.Item, PhoneNumber.NewPhoneNumber("1007")))
                            offerCall = GeneralCall.NewSystem(SystemCall.NewDistribution(incomingCall));
                        else
                            offerCall = GeneralCall.NewRegular(new RegularCall(CallDirection.NewIncoming(incomingCall), new CallControls(false, false)));

                        // A new offer is added to the full stored map rather than the
                        // time-filtered view, and is kept persistent until it is cleared.
                        return withCall(state, state.Calls.Value, sessionId, persistent(offerCall), args.Time);
                    }

                // Provisional invite responses do not change state, so an outgoing call stays
                // Dialing until InviteConnected arrives.
                case (int)Event.Tags.InviteTrying:
                case (int)Event.Tags.InviteSessionProgress:
                case (int)Event.Tags.InviteRinging:
                case (int)Event.Tags.InviteAnswered:
                    return none;

                // A failed invite clears only outgoing calls and attributes the hang-up to the
                // receiver. The incoming updater always returns ValueNone, so a failure reported
                // for an incoming session changes nothing.
                case (int)Event.Tags.InviteFailure:
                    {
                        var args = ((Event.InviteFailure) @event).Item;
                        if (result.IsError)
                            return none;

                        var state = result.ResultValue;
                        var sessionId = callOfSessionId.Invoke(args.SessionId);
                        var callMap = callsAt(state, args.Time);
                        var offerCall = findCall(callMap, sessionId);
                        if (offerCall.IsNone)
                            return none;

                        var clearedCall = updateCall(
                            offerCall.Item,
                            outgoingCall => clearOutgoing(outgoingCall, args.Time, HangUp.Receiver),
                            _ => FSharpValueOption<IncomingCall>.ValueNone);

                        // The cleared call is stored with an expiring wrapper, so it stays visible
                        // until its expiration time.
                        return clearedCall.IsSome
                            ? withCall(state, callMap, sessionId, expiring(clearedCall.Item, args.Time), args.Time)
                            : none;
                    }

                // Invite updates do not change the stored call.
                case (int)Event.Tags.InviteUpdated:
                    return none;

                // A connect establishes either a Dialing outgoing call or an Answering incoming
                // call, and the result stays persistent.
                case (int)Event.Tags.InviteConnected:
                    {
                        var args = ((Event.InviteConnected) @event).Item;
                        if (result.IsError)
                            return none;

                        var state = result.ResultValue;
                        var sessionId = callOfSessionId.Invoke(args.SessionId);
                        var callMap = callsAt(state, args.Time);
                        var offerCall = findCall(callMap, sessionId);
                        if (offerCall.IsNone)
                            return none;

                        var establishedCall = updateCall(
                            offerCall.Item,
                            outgoingCall => establishOutgoing(outgoingCall, args.Time),
                            incomingCall => establishIncoming(incomingCall, args.Time));

                        return establishedCall.IsSome
                            ? withCall(state, callMap, sessionId, persistent(establishedCall.Item), args.Time)
                            : none;
                    }

                // A forward beginning does not change state.
                case (int)Event.Tags.InviteBeginingForward:
                    return none;

                // A closed invite means the remote side ended the call. An outgoing call records
                // the hang-up as Receiver and an incoming call records it as Caller, the reverse
                // of the locally requested hang-up below.
                case (int)Event.Tags.InviteClosed:
                    {
                        var args = ((Event.InviteClosed) @event).Item;
                        if (result.IsError)
                            return none;

                        var state = result.ResultValue;
                        var sessionId = callOfSessionId.Invoke(args.SessionId);
                        var callMap = callsAt(state, args.Time);
                        var offerCall = findCall(callMap, sessionId);
                        if (offerCall.IsNone)
                            return none;

                        var clearedCall = updateCall(
                            offerCall.Item,
                            outgoingCall => clearOutgoing(outgoingCall, args.Time, HangUp.Receiver),
                            incomingCall => clearIncoming(incomingCall, args.Time, HangUp.Caller));

                        return clearedCall.IsSome
                            ? withCall(state, callMap, sessionId, expiring(clearedCall.Item, args.Time), args.Time)
                            : none;
                    }

                // This whole run of labels falls through, past the message-event comment, to the
                // single return none at the end of the group.
                case (int)Event.Tags.DialogStateUpdated:
                case (int)Event.Tags.RemoteHold:
                case (int)Event.Tags.RemoteUnHold:
                case (int)Event.Tags.ReceivedRefer:
                case (int)Event.Tags.ReferAccepted:
                case (int)Event.Tags.ReferRejected:
                case (int)Event.Tags.TransferTrying:
                case (int)Event.Tags.TransferRinging:
                case (int)Event.Tags.ACTVTransferSuccess:
                case (int)Event.Tags.ACTVTransferFailure:
                case (int)Event.Tags.ReceivedSignaling:
                case (int)Event.Tags.SendingSignaling:
                case (int)Event.Tags.WaitingVoiceMessage:
                case (int)Event.Tags.WaitingFaxMessage:
                case (int)Event.Tags.RecvDtmfTone:
                case (int)Event.Tags.RecvOptions:
                case (int)Event.Tags.RecvInfo:
                case (int)Event.Tags.RecvNotifyOfSubscription:
                case (int)Event.Tags.SubscriptionFailure:
                case (int)Event.Tags.SubscriptionTerminated:
                case (int)Event.Tags.PresenceRecvSubscribe:
                case (int)Event.Tags.PresenceOnline:
                case (int)Event.Tags.PresenceOffline:

                //callback for message events
                case (int)Event.Tags.RecvMessage:
                case (int)Event.Tags.RecvOutOfDialogMessage:
                case (int)Event.Tags.SendMessageSuccess:
                case (int)Event.Tags.SendMessageFailure:
                case (int)Event.Tags.SendOutOfDialogMessageSuccess:
                case (int)Event.Tags.SendOutOfDialogMessageFailure:
                case (int)Event.Tags.PlayAudioFileFinished:
                case (int)Event.Tags.PlayVideoFileFinished:
                case (int)Event.Tags.RTPPacketCallback:
                case (int)Event.Tags.AudioRawCallback:
                case (int)Event.Tags.VideoRawCallback:
                case (int)Event.Tags.ScreenRawCallback:
                    // Message, media-playback and raw-stream callbacks leave the state unchanged.
                    return none;

                //callevent
                case (int)Event.Tags.CallRequested:
                    {
                        // For a call request, Result is the new session id when it is positive.
                        // For example, Result 42 maps through callOfSessionId(42), while 0 or any
                        // negative value means no session was created and the state is unchanged.
                        var args = ((Event.CallRequested) @event).Item;
                        var sessionIdOption = args.Result > 0
                            ? FSharpValueOption<TSessionId>.NewValueSome(callOfSessionId.Invoke(args.Result))
                            : FSharpValueOption<TSessionId>.ValueNone;

                        if (sessionIdOption.IsNone || result.IsError)
                            return none;

                        var state = result.ResultValue;
                        var sessionId = sessionIdOption.Item;
                        var callee = args.Callee;
                        // A callee of exactly nine characters gets "995" prepended, so "555123456"
                        // becomes "995555123456". Any other length, or null, is used as given.
                        var phone = PhoneNumber.NewPhoneNumber(callee != null && callee.Length == 9 ? $"995{callee}" : callee);
                        var outgoingCall = new OutgoingCall(phone, OutgoingCallStatus.NewDialing(new DialingOutgoingCall(args.Time)));
                        var callDirection = CallDirection.NewOutgoing(outgoingCall);

                        GeneralCall offerCall;
                        // The Listen check runs on the raw args.Callee, not on the prefixed
                        // number. A callee starting with the fixed digit string becomes a System
                        // Listen call, and every other callee becomes a Regular outgoing call with
                        // both controls off.
                        if (args.Callee.StartsWith("12345067890"))
                            offerCall = GeneralCall.NewSystem(SystemCall.NewListen(outgoingCall));
                        else
                            offerCall = GeneralCall.NewRegular(new RegularCall(callDirection, new CallControls(false, false)));

                        // The new outgoing call starts as Dialing at the request time and is added
                        // persistently to the full stored map.
                        return withCall(state, state.Calls.Value, sessionId, persistent(offerCall), args.Time);
                    }

                case (int)Event.Tags.RejectCallRequested:
                    {
                        var args = ((Event.RejectCallRequested) @event).Item;
                        // Result 0 and Result -60024 are both accepted. Any other Result, or an
                        // error input state, leaves the state unchanged.
                        if (!(args.Result == 0 || args.Result == -60024) || result.IsError)
                            return none;

                        var state = result.ResultValue;
                        var sessionId = callOfSessionId.Invoke(args.SessionId);
                        var callMap = callsAt(state, args.Time);
                        var offerCall = findCall(callMap, sessionId);
                        if (offerCall.IsNone)
                            return none;

                        // A local rejection records the local side as the one hanging up: Caller
                        // for outgoing calls and Receiver for incoming calls.
                        var clearedCall = updateCall(
                            offerCall.Item,
                            outgoingCall => clearOutgoing(outgoingCall, args.Time, HangUp.Caller),
                            incomingCall => clearIncoming(incomingCall, args.Time, HangUp.Receiver));

                        return clearedCall.IsSome
                            ? withCall(state, callMap, sessionId, expiring(clearedCall.Item, args.Time), args.Time)
                            : none;
                    }

                // A hang-up request follows the same result-code gate and the same HangUp
                // attribution as a rejection.
                case (int)Event.Tags.HangUpRequested:
                    {
                        var args = ((Event.HangUpRequested) @event).Item;
                        if (!(args.Result == 0 || args.Result == -60024) || result.IsError)
                            return none;

                        var state = result.ResultValue;
                        var sessionId = callOfSessionId.Invoke(args.SessionId);
                        var callMap = callsAt(state, args.Time);
                        var offerCall = findCall(callMap, sessionId);
                        if (offerCall.IsNone)
                            return none;

                        var clearedCall = updateCall(
                            offerCall.Item,
                            outgoingCall => clearOutgoing(outgoingCall, args.Time, HangUp.Caller),
                            incomingCall => clearIncoming(incomingCall, args.Time, HangUp.Receiver));

                        return clearedCall.IsSome
                            ? withCall(state, callMap, sessionId, expiring(clearedCall.Item, args.Time), args.Time)
                            : none;
                    }

                // An answer request counts only when Result is exactly 0, and it affects only
                // incoming calls in Received. Outgoing calls are skipped through the
                // always-ValueNone updater.
                case (int)Event.Tags.AnswerCallRequested:
                    {
                        var args = ((Event.AnswerCallRequested) @event).Item;
                        if (args.Result != 0 || result.IsError)
                            return none;

                        var state = result.ResultValue;
                        var sessionId = callOfSessionId.Invoke(args.SessionId);
                        var callMap = callsAt(state, args.Time);
                        var offerCall = findCall(callMap, sessionId);
                        if (offerCall.IsNone)
                            return none;

                        var answeringCall = updateCall(
                            offerCall.Item,
                            _ => FSharpValueOption<OutgoingCall>.ValueNone,
                            incomingCall => answerIncoming(incomingCall, args.Time));

                        // The Answering call stays persistent, so the InviteConnected that follows
                        // can find it and establish it.
                        return answeringCall.IsSome
                            ? withCall(state, callMap, sessionId, persistent(answeringCall.Item), args.Time)
                            : none;
                    }

                // Hold and unhold requests do not change state.
                case (int)Event.Tags.HoldRequested:
                case (int)Event.Tags.UnholdRequested:
                    return none;

                // Per-session mute applies only to Regular calls, so Listen and Distribution calls
                // are ignored.
                case (int)Event.Tags.MuteSessionRequested:
                    {
                        var args = ((Event.MuteSessionRequested) @event).Item;
                        if (args.Result != 0 || result.IsError)
                            return none;

                        var state = result.ResultValue;
                        var sessionId = callOfSessionId.Invoke(args.SessionId);
                        var callMap = callsAt(state, args.Time);
                        var offerCall = findCall(callMap, sessionId);
                        if (offerCall.IsNone)
                            return none;

                        if (!(offerCall.Item is GeneralCall.Regular regularCall))
                            return none;

                        var callData = regularCall.Item;
                        // A request that matches the current controls returns none. For example,
                        // with controls (false, false), a request (true, false) stores new
                        // controls, but repeating (false, false) produces no new state.
                        if (callData.Controls.IsMuted == args.MuteOutgoingAudio && callData.Controls.IsSpeakerMuted == args.MuteIncomingAudio)
                            return none;

                        // MuteOutgoingAudio becomes IsMuted and MuteIncomingAudio becomes
                        // IsSpeakerMuted. The call's direction and status are kept unchanged.
                        var controls = new CallControls(args.MuteOutgoingAudio, args.MuteIncomingAudio);
                        var call = GeneralCall.NewRegular(new RegularCall(callData.Direction, controls));

                        return withCall(state, callMap, sessionId, persistent(call), args.Time);
                    }

                // Microphone mute is session-wide: it does not look up any call and does not check
                // a result code. It always returns a new Ok state, even when IsMuted already has
                // the requested value.
                case (int)Event.Tags.MuteMicrophoneRequested:
                    {
                        var args = ((Event.MuteMicrophoneRequested) @event).Item;
                        if (result.IsError)
                            return none;

                        var state = result.ResultValue;
                        // Calls is reused as-is, without a callsForTime pass, and only the IsMuted
                        // flag changes.
                        var state2 = new OkState<TSessionId, TRawCaptureSink>(state.Calls, args.IsMuted, state.Context);

                        return FSharpValueOption<FSharpResult<OkState<TSessionId, TRawCaptureSink>, TError>>.NewValueSome(
                            FSharpResult<OkState<TSessionId, TRawCaptureSink>, TError>.NewOk(state2));
                    }

                // Refer requests and any tag not listed above leave the state unchanged.
                case (int)Event.Tags.ReferRequested:
                case (int)Event.Tags.AttendedReferRequested:
                default:
                    return none;
            }
        }
    }
}
