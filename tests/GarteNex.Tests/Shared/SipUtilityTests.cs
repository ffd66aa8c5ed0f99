/*
 * Tests how SIP messages are read, both through the call session reducer and through the Utility
 * helpers directly. Registered folds a REGISTER 200 OK response into the initial state. Ring folds
 * an incoming INVITE for session number 7 into that registered state, with a caller URI and a raw
 * message that can carry override headers. One test checks the registered number, and checks that
 * the Diversion and P-Asserted-Identity headers set the queue and the caller. The other checks the
 * plain caller address and the cases that yield None.
 */
using System;
using GarteNex.Shared;
using GarteNex.Shared.Utility;
using GarteNex.T.PortSipSession;
using Xunit;
using Number = GarteNex.Shared.PortSipSession.Number;

namespace GarteNex.Tests.Shared.Sip;

public class SipUtilityTests
{
    static readonly DateTimeOffset Noon = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);

    const string RegisterOk =
        "SIP/2.0 200 OK\r\n" +
        "Via: SIP/2.0/UDP pbx.example;branch=z9hG4bK1\r\n" +
        "From: <sip:995555000111@pbx.example>;tag=a1\r\n" +
        "To: <sip:995555000111@pbx.example>;tag=b2\r\n" +
        "CSeq: 2 REGISTER\r\n\r\n";

    static string Invite(string overrides) =>
        "INVITE sip:995555000111@pbx.example SIP/2.0\r\n" +
        "From: \"Caller\" <sip:anonymous@pbx.example>;tag=c3\r\n" +
        "To: <sip:995555000111@pbx.example>\r\n" +
        overrides +
        "Content-Type: application/sdp\r\n\r\n" +
        "v=0\r\n";

    static readonly GarteNex.T.CallSession.State<Error, Call, Context> Registered =
        TStateEvent.Reducer(TStateEvent.InitialState, Event.NewRegisterSuccess(new RegisterSuccessEvent("OK", 200, RegisterOk, Noon)));

    static GarteNex.T.CallSession.State<Error, Call, Context> Ring(string caller, string sipMessage) =>
        TStateEvent.Reducer(Registered, Event.NewInviteIncoming(new InviteIncomingEvent(7, caller, false, sipMessage, Noon)));

    [Fact]
    public void ASessionRegistersAsItsToNumberAndTakesACallFromTheAssertedIdentityThroughItsQueue()
    {
        // The registered number is the user part of the To URI in RegisterOk.
        Assert.Equal(PhoneNumber.NewPhoneNumber("995555000111"), Registered.Item.ResultValue.Context.PhoneNumber);

        var state = Ring("sip:anonymous@pbx.example", Invite(
            "Diversion: <sip:112@pbx.example>;reason=unconditional\r\n" +
            "P-Asserted-Identity: \"Caller\" <sip:+995555123456@pbx.example>\r\n"));

        var call = state.Item.ResultValue.Calls.Value[Call.NewCall(Number.NewNumber(7))].Value;
        var incoming = Assert.IsType<CallDirection.Incoming>(Assert.IsType<GeneralCall.Regular>(call).Item.Direction).Item;
        // The caller comes from P-Asserted-Identity with the "+" dropped, not from the anonymous
        // From, and the queue is the Diversion number 112.
        Assert.Equal((PhoneNumber.NewPhoneNumber("995555123456"), PhoneNumber.NewPhoneNumber("112")), (incoming.From, incoming.Queue.Value));
    }

    [Fact]
    public void WithoutOverridesTheCallerAddressCountsAndACallWithNoNumberOrAMalformedMessageGivesNone()
    {
        // With no override headers, the digits of the caller URI's user part become the phone
        // number.
        Assert.Equal(PhoneNumber.NewPhoneNumber("995555123456"), Utility.phoneNumberOfCaller("sip:995555123456@pbx.example").Value);
        // An anonymous caller and no override headers leave no number to take, so the INVITE folds
        // to a state equal to Registered.
        Assert.Equal(Registered, Ring("sip:anonymous@pbx.example", Invite("")));

        var (queue, caller) = Utility.callerOverridesOf("not a SIP message");
        Assert.True(queue.IsNone && caller.IsNone);
        // A To header missing its closing ">" yields no phone number.
        Assert.True(Utility.phoneNumberOfSipMessage("SIP/2.0 200 OK\r\nTo: <sip:995555000111@pbx.example\r\n\r\n").IsNone);
    }
}
