/*
 * Tests the app state reducer by folding event sequences from the initial state and comparing the
 * resulting states, and tests how view outputs are joined. Small helpers wrap page-level command
 * events into app-level events so each test can write a sequence as a list. Many checks compare a
 * fold against the expected state for the step reached, or against a fold of fewer events to show
 * an event changed nothing. The last test appends view outputs one by one onto the monoid's empty
 * value and checks the combined fields.
 */
using System;
using System.Linq;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using AcquiredGeolocation = GarteNex.Shared.AcquiredGeolocation;
using Call = GarteNex.Mobile.App.Shared.MainPage.CallCommand;
using Sos = GarteNex.Mobile.App.Shared.MainPage.SosCommand;
using VideoCall = GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using EnterPhoneNumber = GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand;

namespace GarteNex.Tests.App.State;

using State = GarteNex.Mobile.App.Shared.State;
using Event = GarteNex.Mobile.App.Shared.Event;

public class AppStateTests
{
    /// <summary>
    /// One fixed instant used by every event, so states built in separate folds hold equal times
    /// and can be compared with Assert.Equal.
    /// </summary>
    static readonly DateTimeOffset At = new(2024, 5, 1, 12, 0, 0, TimeSpan.Zero);
    /// <summary>
    /// A single location value shared by the events and the expected states, so equality checks see
    /// the same value on both sides.
    /// </summary>
    static readonly AcquiredGeolocation Here = new(new GarteNex.Shared.Geolocation(41.7, 44.8), FSharpValueOption<double>.NewValueSome(5));

    /// <summary>
    /// Aggregate starts from the initial state and applies the reducer to each event in the given
    /// order; with no events it returns the initial state unchanged.
    /// </summary>
    static State Fold(params Event[] events) => events.Aggregate(TStateEvent.InitialState, TStateEvent.Reducer);

    /// <summary>
    /// Wraps a call command event first as a main page event and then as an app event, the shape
    /// the reducer dispatches on.
    /// </summary>
    static Event CallEvent(Call.Event e) => Event.NewMainPage(GarteNex.Mobile.App.Shared.MainPage.Event.NewCallCommand(e));
    static Event SosEvent(Sos.Event e) => Event.NewMainPage(GarteNex.Mobile.App.Shared.MainPage.Event.NewSosCommand(e));
    static Event VideoCallEvent(VideoCall.Event e) => Event.NewMainPage(GarteNex.Mobile.App.Shared.MainPage.Event.NewVideoCallCommand(e));

    [Fact]
    public void ACallGoesFromTheLocationStepsToCallingAndClearedEndsIt()
    {
        var started = CallEvent(Call.Event.NewStarted(new Call.StartedEvent(At)));
        var located = CallEvent(Call.Event.NewLocationAcquisitionSucceeded(new Call.LocationAcquisitionSucceededEvent(Here, At)));

        // CallCommand holds an option that Cleared empties; the first Item takes the value out of
        // it and the second takes the started state inside.
        var sending = Fold(started, located).MainPage.CallCommand.Item.Item;
        Assert.Equal(Call.StartedState.NewSendingLocation(new Call.SendingLocationState(Here, At)), sending);

        // A failed send still moves the call on to Calling, and Calling records that it skipped
        // the location send step.
        var sendFailed = Fold(started, located, CallEvent(Call.Event.NewLocationSendFailed(new Call.LocationSendFailedEvent(Call.LocationSendError.LocationSendError, At))));
        Assert.True(((Call.StartedState.Calling)sendFailed.MainPage.CallCommand.Item.Item).Item.Previous.IsSkippedFromSendingLocation);

        // After a successful send, Calling records SendingLocation as the step it came from,
        // unlike the skipped case just above.
        var sent = Fold(started, located, CallEvent(Call.Event.NewLocationSendSucceeded(new Call.LocationSendSucceededEvent(At))));
        Assert.True(((Call.StartedState.Calling)sent.MainPage.CallCommand.Item.Item).Item.Previous.IsSendingLocation);

        // Skipping before any location arrives goes straight to Calling and records that acquiring
        // the location was skipped.
        var skipped = Fold(started, CallEvent(Call.Event.NewSkipped(new Call.SkippedEvent(At))));
        Assert.True(((Call.StartedState.Calling)skipped.MainPage.CallCommand.Item.Item).Item.Previous.IsSkippedFromAcquiringLocation);

        // Cleared after the location step empties the call option.
        Assert.True(Fold(started, located, CallEvent(Call.Event.Cleared)).MainPage.CallCommand.Item.IsNone);
        // An event of a step the call is not at changes nothing.
        Assert.Equal(Fold(started).MainPage, Fold(started, CallEvent(Call.Event.NewLocationSendSucceeded(new Call.LocationSendSucceededEvent(At)))).MainPage);
    }

    [Fact]
    public void AnSosIsSentWithTheOutcomeOfGettingTheLocationAndAVideoCallGoesOnToTheCall()
    {
        // Starts an SOS and then fails to get the location.
        var started = SosEvent(Sos.Event.NewStarted(new Sos.StartedEvent(At)));
        var failed = Fold(started, SosEvent(Sos.Event.NewLocationAcquisitionFailed(new Sos.LocationAcquisitionFailedEvent(Sos.LocationAcquisitionError.LocationAcquisitionError, At))));
        // Even without a location the SOS goes on to SendingLocation, carrying the failed
        // acquisition as an error result.
        var sending = (Sos.StartedState.SendingLocation)failed.MainPage.SosCommand.Item.Item;
        Assert.True(sending.Item.LocationAcquisition.Result.IsError);

        // Started, skipped, connecting and connected, in that order; the connected event is three
        // seconds later, so the time kept by InCall can be told apart from the others.
        var videoCall = Fold(
            VideoCallEvent(VideoCall.Event.NewStarted(new VideoCall.StartedEvent(At))),
            VideoCallEvent(VideoCall.Event.NewSkipped(new VideoCall.SkippedEvent(At))),
            VideoCallEvent(VideoCall.Event.NewCallConnecting(new VideoCall.CallConnectingEvent(At))),
            VideoCallEvent(VideoCall.Event.NewCallConnected(new VideoCall.CallConnectedEvent(At.AddSeconds(3)))));
        Assert.Equal(VideoCall.StartedState.NewInCall(new VideoCall.InCallState(At.AddSeconds(3))), videoCall.MainPage.VideoCallCommand.Item.Item);
    }

    [Fact]
    public void ASignInCommandIsKeptForItsSessionAndAnOutcomeForAnUnknownSessionIsDropped()
    {
        // A fresh random session key, so no other test's state can share it.
        var session = SessionKey.NewKey(Guid.NewGuid());
        var request = new EnterPhoneNumber.Request(GarteNex.Shared.PhoneNumber.NewPhoneNumber("995555123456"));
        // Wraps a command event for a given session into an authentication event; the key decides
        // which session's command the reducer updates.
        Event Step(SessionKey key, CommandEvent<EnterPhoneNumber.Request, string, EnterPhoneNumber.Response> e) =>
            Event.NewAuthentication(GarteNex.Mobile.App.Shared.Authentication.Event.NewEnterPhoneNumberCommand(new Identified<SessionKey, CommandEvent<EnterPhoneNumber.Request, string, EnterPhoneNumber.Response>>(key, e)));
        var submitted = Step(session, CommandEvent<EnterPhoneNumber.Request, string, EnterPhoneNumber.Response>.NewCommandSubmitted(request));
        // Completion carries a response with version 2 and the fixed time.
        var completed = Step(session, CommandEvent<EnterPhoneNumber.Request, string, EnterPhoneNumber.Response>.NewCommandCompleted(new Stamp<EnterPhoneNumber.Response>(At, new EnterPhoneNumber.Response(Int64Version.NewInt64Version(2)))));

        // The commands are looked up by session key, so the entry must still exist after
        // completion.
        var commands = Fold(submitted, completed).Authentication.EnterPhoneNumberCommands;
        Assert.Equal(request, commands[session].Request);
        // After completion the entry keeps the submitted request, shows status Offline and has a
        // LastOk value set.
        Assert.Equal(EntityInfoStatus.Offline, commands[session].EntityInfo.Status);
        Assert.True(commands[session].EntityInfo.LastOk.IsSome);

        // A crash reported under a different, unknown session key.
        var crashedElsewhere = Step(SessionKey.NewKey(Guid.NewGuid()), CommandEvent<EnterPhoneNumber.Request, string, EnterPhoneNumber.Response>.NewCommandCrashed(new Stamp<string>(At, "down")));
        // Comparing with the state after the submit alone shows that the crash for the other key
        // was dropped and did not touch the known session.
        Assert.Equal(Fold(submitted).Authentication, Fold(submitted, crashedElsewhere).Authentication);
    }

    [Fact]
    public void OutputsOfTheStepsOfAViewJoinTheUnreadMessagesAndKeepTheLastTokenUpdate()
    {
        var first = GarteNex.Shared.OnlineMessage.Key.NewKey(Guid.NewGuid());
        var second = GarteNex.Shared.OnlineMessage.Key.NewKey(Guid.NewGuid());
        var token = new Identified<SessionKey, GarteNex.Shared.MobileUserSession.Token>(SessionKey.NewKey(Guid.NewGuid()), GarteNex.Shared.MobileUserSession.Token.NewAndroid("device"));
        // Builds an output from the default for the given pending flag, replacing only the token
        // update and the unread set and keeping every other field.
        AppViewOutputValue<MVOption<Never>, MVOption<Never>> Output(bool pending, FSharpValueOption<Identified<SessionKey, GarteNex.Shared.MobileUserSession.Token>> update, params GarteNex.Shared.OnlineMessage.Key[] unread)
        {
            var empty = AppViewOutputValue.ofIsPending<MVOption<Never>, MVOption<Never>>(pending);
            return new(empty.IsPending, empty.NavigationItem, empty.HeaderOutput, empty.Actions, MVOption<Identified<SessionKey, GarteNex.Shared.MobileUserSession.Token>>.NewMVOption(update), MSet<GarteNex.Shared.OnlineMessage.Key>.NewMSet(SetModule.OfArray(unread)), empty.Toasts);
        }

        // Joining starts from the monoid's empty value, which has an empty unread set.
        var joined = Monoid.Empty<AppViewOutputValue<MVOption<Never>, MVOption<Never>>>();
        // Three outputs in order: not pending with the token and the first key, pending with the
        // second key, and not pending with nothing.
        foreach (var output in new[] { Output(false, FSharpValueOption<Identified<SessionKey, GarteNex.Shared.MobileUserSession.Token>>.NewValueSome(token), first), Output(true, default, second), Output(false, default) })
        {
            joined = AppViewOutputValue<MVOption<Never>, MVOption<Never>>.Append(joined, output);
        }

        // A single pending output among the three is enough to make the joined output pending.
        Assert.True(joined.IsPending.Item);
        // The unread sets are merged into one set holding both keys.
        Assert.Equal(SetModule.OfArray(new[] { first, second }), joined.UnreadOnlineMessages.Item);
        // The two later outputs carry no token update, and they do not erase the earlier one.
        Assert.Equal(FSharpValueOption<Identified<SessionKey, GarteNex.Shared.MobileUserSession.Token>>.NewValueSome(token), joined.NotificationTokenUpdate.Item);
        Assert.Empty(Monoid.Empty<AppViewOutputValue<MVOption<Never>, MVOption<Never>>>().UnreadOnlineMessages.Item);
    }
}
