/*
 * Applies one call-session event to the current session state and returns the next state. Each
 * event is turned into an optional outcome: register events replace the whole state with a fresh
 * Ok state or an Error. Call events look up, add or rewrite one call, keyed by its session id, in
 * the Ok state's call map through the shared commit and updateCall helpers. The status-transition
 * helpers return ValueNone when a call is not in the status the event needs. Any event that yields
 * ValueNone leaves the given state unchanged, so ignored events never wipe existing state.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using static GarteNex.Shared.Utility.Utility;
using CallMap = Microsoft.FSharp.Collections.FSharpMap<GarteNex.T.PortSipSession.Call, GarteNex.Platform.Domain.Expirable<GarteNex.Shared.GeneralCall>>;
using OkState = GarteNex.T.CallSession.OkState<GarteNex.T.PortSipSession.Call, GarteNex.T.PortSipSession.Context>;
using Outcome = Microsoft.FSharp.Core.FSharpResult<GarteNex.T.CallSession.OkState<GarteNex.T.PortSipSession.Call, GarteNex.T.PortSipSession.Context>, GarteNex.T.PortSipSession.Error>;

namespace GarteNex.T.PortSipSession
{
    public static partial class StateModule
    {
        /// <summary>
        /// Pure function: the input state is never mutated, and when no outcome is produced the
        /// very same state instance is returned.
        /// </summary>
        public static CallSession.State<Error, Call, Context> reducer(CallSession.State<Error, Call, Context> state, Event @event)
        {
            // Shared "no change" result; every branch that rejects an event returns this so the
            // final line keeps the old state.
            var none = FSharpValueOption<Outcome>.ValueNone;
            var result = state.Item;
            // Only an Ok state can hold calls, so when the session is in its Error state every
            // event except the two register events produces no change.
            var current = result.IsOk
                ? FSharpValueOption<OkState>.NewValueSome(result.ResultValue)
                : FSharpValueOption<OkState>.ValueNone;

            static Call callOf(int sessionId) =>
                Call.NewCall(GarteNex.Shared.PortSipSession.Number.NewNumber(sessionId));

            // Maps the value inside a ValueSome and leaves ValueNone as is; the call helpers use
            // it to rewrap an updated inner call.
            static FSharpValueOption<TResult> mapSome<TValue, TResult>(FSharpValueOption<TValue> value, Func<TValue, TResult> mapping) =>
                value.IsSome
                    ? FSharpValueOption<TResult>.NewValueSome(mapping(value.Value))
                    : FSharpValueOption<TResult>.ValueNone;

            // The key is bound with F# Map.Add, which replaces any existing entry with the same
            // key, so a reused session id overwrites the older call. The map is then passed
            // through callsForTime at the event time, wrapped with an expiration of
            // DateTimeOffset.MinValue, and that result, not the raw map, becomes the new Calls.
            // Mute flag and Context are carried over unchanged.
            static FSharpValueOption<Outcome> commit(OkState ok, Call key, CallMap calls, GeneralCall updated, Expiration expiration, DateTimeOffset time)
            {
                var added = calls.Add(key, new Expirable<GeneralCall>(expiration, updated));
                var pruned = CallSession.State.callsForTime<Call, GeneralCall>(
                    time,
                    new Expirable<CallMap>(Expiration.NewExpiration(FSharpValueOption<DateTimeOffset>.NewValueSome(DateTimeOffset.MinValue)), added));
                return FSharpValueOption<Outcome>.NewValueSome(Outcome.NewOk(new OkState(pruned, ok.IsMuted, ok.Context)));
            }

            // Fails with ValueNone in three cases: no Ok state, no call under the session id in
            // the map returned by callsForTime at the event time, or an update that refuses the
            // call's current status.
            FSharpValueOption<Outcome> updateCall(int sessionId, DateTimeOffset time, bool expires, Func<GeneralCall, FSharpValueOption<GeneralCall>> update)
            {
                if (current.IsNone) return none;
                var ok = current.Value;
                var key = callOf(sessionId);
                // The lookup and the later commit both use this time-filtered map, not ok.Calls as
                // stored.
                var calls = CallSession.State.callsForTime<Call, GeneralCall>(time, ok.Calls).Value;
                if (!calls.TryGetValue(key, out var entry)) return none;
                var updated = update(entry.Value);
                if (updated.IsNone) return none;
                // Calls that end (expires = true) get an expiration of event time plus
                // expirationDuration. Events that keep a call alive get the empty Expiration from
                // the monoid.
                var expiration = expires
                    ? Expiration.NewExpiration(FSharpValueOption<DateTimeOffset>.NewValueSome(time.Add(CallSession.State.expirationDuration)))
                    : Monoid.Empty<Expiration>();
                return commit(ok, key, calls, updated.Value, expiration, time);
            }

            // Routes a call to the mapper for its inner leg while keeping its wrapper. Regular
            // calls pick by direction and keep their Controls. A Distribution system call is
            // treated as incoming and a Listen system call as outgoing.
            static FSharpValueOption<GeneralCall> mapCall(GeneralCall general, Func<IncomingCall, FSharpValueOption<IncomingCall>> incoming, Func<OutgoingCall, FSharpValueOption<OutgoingCall>> outgoing)
            {
                switch (general)
                {
                    case GeneralCall.Regular regular:
                        switch (regular.Item.Direction)
                        {
                            case CallDirection.Incoming inbound:
                                return mapSome(incoming(inbound.Item), updated => GeneralCall.NewRegular(new RegularCall(CallDirection.NewIncoming(updated), regular.Item.Controls)));
                            case CallDirection.Outgoing outbound:
                                return mapSome(outgoing(outbound.Item), updated => GeneralCall.NewRegular(new RegularCall(CallDirection.NewOutgoing(updated), regular.Item.Controls)));
                        }
                        break;
                    case GeneralCall.System system:
                        switch (system.Item)
                        {
                            case SystemCall.Distribution distribution:
                                return mapSome(incoming(distribution.Item), updated => GeneralCall.NewSystem(SystemCall.NewDistribution(updated)));
                            case SystemCall.Listen listen:
                                return mapSome(outgoing(listen.Item), updated => GeneralCall.NewSystem(SystemCall.NewListen(updated)));
                        }
                        break;
                }
                // Reached by any case the switches do not match, which the caller sees as "no
                // change".
                return FSharpValueOption<GeneralCall>.ValueNone;
            }

            // Records which live status the call was cleared from, together with the clear time
            // and who hung up.
            static FSharpValueOption<IncomingCall> clearIncoming(IncomingCall call, DateTimeOffset time, HangUp by)
            {
                // Any other status, including one already Cleared, gives ValueNone, so a second
                // clear of the same call leaves the state as it was.
                FSharpValueOption<ClearedIncomingCallPrevious> previous = call.Status switch
                {
                    IncomingCallStatus.Received s => FSharpValueOption<ClearedIncomingCallPrevious>.NewValueSome(ClearedIncomingCallPrevious.NewReceived(s.Item)),
                    IncomingCallStatus.Answering s => FSharpValueOption<ClearedIncomingCallPrevious>.NewValueSome(ClearedIncomingCallPrevious.NewAnswering(s.Item)),
                    IncomingCallStatus.Established s => FSharpValueOption<ClearedIncomingCallPrevious>.NewValueSome(ClearedIncomingCallPrevious.NewEstablished(s.Item)),
                    IncomingCallStatus.Disconnecting s => FSharpValueOption<ClearedIncomingCallPrevious>.NewValueSome(ClearedIncomingCallPrevious.NewDisconnecting(s.Item)),
                    _ => FSharpValueOption<ClearedIncomingCallPrevious>.ValueNone
                };
                return mapSome(previous, p => new IncomingCall(call.From, call.IsVideo, call.Queue,
                    IncomingCallStatus.NewCleared(new ClearedIncomingCall(p, time, FSharpValueOption<HangUp>.NewValueSome(by)))));
            }

            // Same as clearIncoming for outgoing legs: Dialing, Established or Disconnecting can
            // be cleared, and anything else, such as an already Cleared call, gives ValueNone.
            static FSharpValueOption<OutgoingCall> clearOutgoing(OutgoingCall call, DateTimeOffset time, HangUp by)
            {
                FSharpValueOption<ClearedOutgoingCallPrevious> previous = call.Status switch
                {
                    OutgoingCallStatus.Dialing s => FSharpValueOption<ClearedOutgoingCallPrevious>.NewValueSome(ClearedOutgoingCallPrevious.NewDialing(s.Item)),
                    OutgoingCallStatus.Established s => FSharpValueOption<ClearedOutgoingCallPrevious>.NewValueSome(ClearedOutgoingCallPrevious.NewEstablished(s.Item)),
                    OutgoingCallStatus.Disconnecting s => FSharpValueOption<ClearedOutgoingCallPrevious>.NewValueSome(ClearedOutgoingCallPrevious.NewDisconnecting(s.Item)),
                    _ => FSharpValueOption<ClearedOutgoingCallPrevious>.ValueNone
                };
                return mapSome(previous, p => new OutgoingCall(call.To,
                    OutgoingCallStatus.NewCleared(new ClearedOutgoingCall(p, time, FSharpValueOption<HangUp>.NewValueSome(by)))));
            }

            // Incoming calls become Established only from Answering, so a connect event for a call
            // that was never answered is ignored.
            static FSharpValueOption<IncomingCall> connectIncoming(IncomingCall call, DateTimeOffset time) =>
                call.Status is IncomingCallStatus.Answering answering
                    ? FSharpValueOption<IncomingCall>.NewValueSome(new IncomingCall(call.From, call.IsVideo, call.Queue,
                        IncomingCallStatus.NewEstablished(new EstablishedIncomingCall(answering.Item, time))))
                    : FSharpValueOption<IncomingCall>.ValueNone;

            // Outgoing calls become Established only from Dialing; the Dialing data is kept inside
            // the Established status.
            static FSharpValueOption<OutgoingCall> connectOutgoing(OutgoingCall call, DateTimeOffset time) =>
                call.Status is OutgoingCallStatus.Dialing dialing
                    ? FSharpValueOption<OutgoingCall>.NewValueSome(new OutgoingCall(call.To,
                        OutgoingCallStatus.NewEstablished(new EstablishedOutgoingCall(dialing.Item, time))))
                    : FSharpValueOption<OutgoingCall>.ValueNone;

            // Only a Received incoming call can move to Answering.
            static FSharpValueOption<IncomingCall> answerIncoming(IncomingCall call, DateTimeOffset time) =>
                call.Status is IncomingCallStatus.Received received
                    ? FSharpValueOption<IncomingCall>.NewValueSome(new IncomingCall(call.From, call.IsVideo, call.Queue,
                        IncomingCallStatus.NewAnswering(new AnsweringIncomingCall(received.Item, time))))
                    : FSharpValueOption<IncomingCall>.ValueNone;

            FSharpValueOption<Outcome> next;
            switch (@event)
            {
                // Starts a fresh Ok state with an empty call map, microphone not muted and the
                // registered phone number as Context. Any earlier calls or error are dropped. If
                // no number can be read from the SIP message, the event is ignored.
                case Event.RegisterSuccess registerSuccess:
                {
                    var e = registerSuccess.Item;
                    var phoneNumber = phoneNumberOfSipMessage(e.SipMessage);
                    next = phoneNumber.IsSome
                        ? FSharpValueOption<Outcome>.NewValueSome(Outcome.NewOk(new OkState(
                            new Expirable<CallMap>(Monoid.Empty<Expiration>(), MapModule.Empty<Call, Expirable<GeneralCall>>()),
                            false,
                            new Context(phoneNumber.Value))))
                        : none;
                    break;
                }
                // Always switches to Error, even from an Ok state, discarding the call map.
                case Event.RegisterFailure registerFailure:
                {
                    var e = registerFailure.Item;
                    next = FSharpValueOption<Outcome>.NewValueSome(Outcome.NewError(Error.NewFailed(new FailedError(e.Code, e.Reason))));
                    break;
                }
                // A caller number taken from the SIP message overrides the one read from the
                // caller field. With no number at all, or no Ok state, the invite is ignored.
                case Event.InviteIncoming inviteIncoming:
                {
                    var e = inviteIncoming.Item;
                    var (queue, fromOverride) = callerOverridesOf(e.SipMessage);
                    var callerNumber = phoneNumberOfCaller(e.Caller);
                    var from = fromOverride.IsSome ? fromOverride : callerNumber;
                    if (current.IsSome && from.IsSome)
                    {
                        var ok = current.Value;
                        var incomingCall = new IncomingCall(from.Value, e.IsVideo, queue, IncomingCallStatus.NewReceived(new ReceivedIncomingCall(e.Time)));
                        // A caller equal to the fixed number 1007 is recorded as a Distribution
                        // system call. Every other caller becomes a Regular incoming call with
                        // both mute controls off.
                        var general = EqualityComparer<PhoneNumber>.Default.Equals(from.Value, PhoneNumber.NewPhoneNumber("1007"))
                            ? GeneralCall.NewSystem(SystemCall.NewDistribution(incomingCall))
                            : GeneralCall.NewRegular(new RegularCall(CallDirection.NewIncoming(incomingCall), new CallControls(false, false)));
                        // The new call has no expiration and is added to the stored map directly,
                        // without the time filter that updateCall applies first.
                        next = commit(ok, callOf(e.SessionId), ok.Calls.Value, general, Monoid.Empty<Expiration>(), e.Time);
                    }
                    else
                    {
                        next = none;
                    }
                    break;
                }
                // Only outgoing legs react: they are cleared with the receiver as the side that
                // hung up. Incoming legs, including Distribution calls, stay unchanged.
                case Event.InviteFailure inviteFailure:
                {
                    var e = inviteFailure.Item;
                    next = updateCall(e.SessionId, e.Time, true, general => mapCall(general,
                        _ => FSharpValueOption<IncomingCall>.ValueNone,
                        outbound => clearOutgoing(outbound, e.Time, HangUp.Receiver)));
                    break;
                }
                // No expiration is set because the call stays live.
                case Event.InviteConnected inviteConnected:
                {
                    var e = inviteConnected.Item;
                    next = updateCall(e.SessionId, e.Time, false, general => mapCall(general,
                        inbound => connectIncoming(inbound, e.Time),
                        outbound => connectOutgoing(outbound, e.Time)));
                    break;
                }
                // The remote side ended the call: an incoming leg counts as hung up by the caller,
                // an outgoing leg by the receiver.
                case Event.InviteClosed inviteClosed:
                {
                    var e = inviteClosed.Item;
                    next = updateCall(e.SessionId, e.Time, true, general => mapCall(general,
                        inbound => clearIncoming(inbound, e.Time, HangUp.Caller),
                        outbound => clearOutgoing(outbound, e.Time, HangUp.Receiver)));
                    break;
                }
                // A positive Result is used as the new call's session id; zero or negative results
                // add nothing.
                case Event.CallRequested callRequested:
                {
                    var e = callRequested.Item;
                    if (e.Result > 0 && current.IsSome)
                    {
                        var ok = current.Value;
                        var callee = e.Callee;
                        // A callee of exactly nine characters gets the prefix 995. For example
                        // "555123456" becomes "995555123456". Any other length is kept as given.
                        var number = PhoneNumber.NewPhoneNumber(callee != null && callee.Length == 9 ? $"995{callee}" : callee);
                        var outgoingCall = new OutgoingCall(number, OutgoingCallStatus.NewDialing(new DialingOutgoingCall(e.Time)));
                        // The prefix test uses the original callee, not the prefixed number.
                        // Callees starting with 12345067890 become Listen system calls, and all
                        // others Regular outgoing calls.
                        var general = e.Callee.StartsWith("12345067890")
                            ? GeneralCall.NewSystem(SystemCall.NewListen(outgoingCall))
                            : GeneralCall.NewRegular(new RegularCall(CallDirection.NewOutgoing(outgoingCall), new CallControls(false, false)));
                        next = commit(ok, callOf(e.Result), ok.Calls.Value, general, Monoid.Empty<Expiration>(), e.Time);
                    }
                    else
                    {
                        next = none;
                    }
                    break;
                }
                // Accepted only for Result 0 or -60024. A local reject counts as hung up by the
                // receiver for incoming legs and by the caller for outgoing legs.
                case Event.RejectCallRequested rejectCallRequested:
                {
                    var e = rejectCallRequested.Item;
                    next = e.Result == 0 || e.Result == -60024
                        ? updateCall(e.SessionId, e.Time, true, general => mapCall(general,
                            inbound => clearIncoming(inbound, e.Time, HangUp.Receiver),
                            outbound => clearOutgoing(outbound, e.Time, HangUp.Caller)))
                        : none;
                    break;
                }
                // Same result codes and same hang-up roles as the reject branch above, and the
                // cleared call gets an expiration.
                case Event.HangUpRequested hangUpRequested:
                {
                    var e = hangUpRequested.Item;
                    next = e.Result == 0 || e.Result == -60024
                        ? updateCall(e.SessionId, e.Time, true, general => mapCall(general,
                            inbound => clearIncoming(inbound, e.Time, HangUp.Receiver),
                            outbound => clearOutgoing(outbound, e.Time, HangUp.Caller)))
                        : none;
                    break;
                }
                // Only Result 0 counts. Only incoming legs move from Received to Answering;
                // outgoing legs are refused.
                case Event.AnswerCallRequested answerCallRequested:
                {
                    var e = answerCallRequested.Item;
                    next = e.Result == 0
                        ? updateCall(e.SessionId, e.Time, false, general => mapCall(general,
                            inbound => answerIncoming(inbound, e.Time),
                            _ => FSharpValueOption<OutgoingCall>.ValueNone))
                        : none;
                    break;
                }
                // Works only on Regular calls. MuteOutgoingAudio goes to IsMuted and
                // MuteIncomingAudio to IsSpeakerMuted. If both already match, ValueNone is
                // returned and the state instance stays the same.
                case Event.MuteSessionRequested muteSessionRequested:
                {
                    var e = muteSessionRequested.Item;
                    next = e.Result == 0
                        ? updateCall(e.SessionId, e.Time, false, general =>
                            general is GeneralCall.Regular regularCall
                                && !(regularCall.Item.Controls.IsMuted == e.MuteOutgoingAudio && regularCall.Item.Controls.IsSpeakerMuted == e.MuteIncomingAudio)
                                ? FSharpValueOption<GeneralCall>.NewValueSome(GeneralCall.NewRegular(new RegularCall(regularCall.Item.Direction, new CallControls(e.MuteOutgoingAudio, e.MuteIncomingAudio))))
                                : FSharpValueOption<GeneralCall>.ValueNone)
                        : none;
                    break;
                }
                // Changes only the session-wide IsMuted flag. The call map is kept as stored, with
                // no time filter.
                case Event.MuteMicrophoneRequested muteMicrophoneRequested:
                {
                    var e = muteMicrophoneRequested.Item;
                    next = current.IsSome
                        ? FSharpValueOption<Outcome>.NewValueSome(Outcome.NewOk(new OkState(current.Value.Calls, e.IsMuted, current.Value.Context)))
                        : none;
                    break;
                }
                // Any unlisted event is ignored.
                default:
                    next = none;
                    break;
            }

            // Only a produced outcome creates a new State; otherwise the input state is returned
            // as is.
            return next.IsSome ? CallSession.State<Error, Call, Context>.NewState(next.Value) : state;
        }
    }
}
