/*
 * Checks the views of the mobile app's actions screen: the chat, the call panel and the SOS panel.
 * Each test builds app state by folding hand-made events through the shared reducer, starting from
 * the initial state, and then runs a view on it. For the chat, the test checks two things: the
 * view it returns, and the output it reports, which is the unread operator messages and the
 * entities still asked for. For the call and SOS panels, only the view is checked, built from the
 * main page's command state after the given events.
 */
using System;
using System.Linq;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.T.OnlineMessage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using AcquiredGeolocation = GarteNex.Shared.AcquiredGeolocation;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using AddressView = GarteNex.Mobile.App.Actions.Chat.Messages.Item.AddressView;
using CallCommand = GarteNex.Mobile.App.Shared.MainPage.CallCommand;
using District = GarteNex.Shared.GeorgianAddressModule.District;
using EmployeeKey = GarteNex.Shared.Employee.Key;
using GeorgianAddress = GarteNex.Shared.GeorgianAddress;
using InitiatorKey = GarteNex.Shared.Initiator.Key;
using ListKey = GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key;
using MessageKey = GarteNex.Shared.OnlineMessage.Key;
using PhoneNumber = GarteNex.Shared.PhoneNumber;
using SosCommand = GarteNex.Mobile.App.Shared.MainPage.SosCommand;
using StoredMessage = GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>;

namespace GarteNex.Tests.App.Actions;

using Actions = GarteNex.Mobile.App.Actions;
using State = GarteNex.Mobile.App.Shared.State;
using Event = GarteNex.Mobile.App.Shared.Event;
using Environment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using Output = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AppViewOutputValue<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>;
using Error = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using ShownMessage = GarteNex.T.OnlineMessage.OnlineMessage<GarteNex.Shared.PhoneNumber, GarteNex.Mobile.App.Actions.Chat.Messages.Item.AddressView, GarteNex.Shared.Employee.Key>;

public class ActionsScreenTests
{
    /// <summary>
    /// One fixed instant serves as the stamp of every event and as the chat's now. Its hour is
    /// 14:00 UTC, so the list key History below starts four hours earlier, at 10:00.
    /// </summary>
    static readonly DateTimeOffset At = new(2024, 5, 1, 14, 37, 12, TimeSpan.Zero);
    /// <summary>
    /// The user's phone number. It is the sender or receiver of every message here and forms the
    /// user's key below.
    /// </summary>
    static readonly PhoneNumber Number = PhoneNumber.NewPhoneNumber("995555123456");
    /// <summary>
    /// The authenticated identity given to the chat, the key of the profile event, and the owner of
    /// the History list.
    /// </summary>
    static readonly InitiatorKey User = InitiatorKey.NewKey(Number);
    /// <summary>
    /// A fresh random key on each run, so tests only compare it through whole messages and never by
    /// value.
    /// </summary>
    static readonly EmployeeKey Operator = EmployeeKey.NewKey(Guid.NewGuid());
    /// <summary>
    /// A location with an accuracy of 5, used by the call and SOS events that report the location
    /// as found.
    /// </summary>
    static readonly AcquiredGeolocation Here = new(new GarteNex.Shared.Geolocation(41.7, 44.8), FSharpValueOption<double>.NewValueSome(5));
    // The chat asks for the messages of the four hours before the hour of now.
    static readonly ListKey History = new(User, FSharpValueOption<DateTimeOffset>.NewValueSome(new DateTimeOffset(2024, 5, 1, 10, 0, 0, TimeSpan.Zero)));

    /// <summary>
    /// Applies the events in the order given, each to the state left by the one before. With no
    /// events, the result is the initial state.
    /// </summary>
    static State Fold(params Event[] events) => events.Aggregate(TStateEvent.InitialState, TStateEvent.Reducer);

    /// <summary>
    /// Runs the actions view at ActionsLocation.Chat, with User signed in and At as now. It returns
    /// both the view result and the output, so a test can check what is shown and what the view
    /// asks for or reports.
    /// </summary>
    static (FSharpResult<Actions.View, Error> Result, Output Output) Chat(State state) =>
        ViewInfo.Run(
            Actions.ViewModule.infoWhenLocation<Unit, Unit, Unit, Unit, Unit, Unit, Unit>(),
            new Environment(state, ActionsLocation.Chat, new AuthenticatedIdentity(User), At, new AppViewEnvironmentValue<Unit>(FSharpValueOption<Language>.ValueNone, false, FSharpValueOption<GarteNex.Shared.MobileUserSession.Token>.ValueNone, null)));

    /// <summary>
    /// A received event for the History list at version 1, holding the message keys in the order
    /// given. The chat shows them in the reverse order.
    /// </summary>
    static Event HistoryOf(params MessageKey[] keys) =>
        Event.NewT(GarteNex.Mobile.App.Shared.T.Event.NewOnlineMessageList(new Identified<ListKey, EntityEvent<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<MessageKey>>>>(History,
            EntityEvent<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<MessageKey>>>.NewReceived(new Stamp<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<MessageKey>>>(At,
                new Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<MessageKey>>(DynamicVersion<Int64Version>.NewDynamicVersion(Int64Version.NewInt64Version(1)), new GarteNex.Platform.Domain.ResultSet.State<MessageKey>(ListModule.OfArray(keys))))))));

    /// <summary>
    /// A received event at version 1 that sets the stored state of one message key to the given
    /// message.
    /// </summary>
    static Event Message(MessageKey key, OnlineMessage<PhoneNumber, AddressKey, EmployeeKey> message) =>
        Event.NewT(GarteNex.Mobile.App.Shared.T.Event.NewOnlineMessage(new Identified<MessageKey, EntityEvent<string, Versioned<Int64Version, StoredMessage>>>(key,
            EntityEvent<string, Versioned<Int64Version, StoredMessage>>.NewReceived(new Stamp<Versioned<Int64Version, StoredMessage>>(At,
                new Versioned<Int64Version, StoredMessage>(Int64Version.NewInt64Version(1), StoredMessage.NewState(FSharpValueOption<OnlineMessage<PhoneNumber, AddressKey, EmployeeKey>>.NewValueSome(message))))))));

    /// <summary>
    /// A received profile event for User at version 1: every personal field is absent and only the
    /// address map is set, so the chat's address lookups depend on this map alone.
    /// </summary>
    static Event Profile(FSharpMap<AddressKey, GarteNex.P.MobileUser.AddressValue<GeorgianAddress>> addresses) =>
        Event.NewP(GarteNex.Mobile.App.Shared.P.Event.NewMobileUser(new Identified<InitiatorKey, EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>>(User,
            EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>.NewReceived(new Stamp<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>(At,
                new Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>(Int64Version.NewInt64Version(1), new GarteNex.P.MobileUser.State<GeorgianAddress>(
                    FSharpValueOption<GarteNex.P.MobileUser.FirstName>.ValueNone, FSharpValueOption<GarteNex.P.MobileUser.LastName>.ValueNone, FSharpValueOption<GarteNex.P.MobileUser.BirthDate>.ValueNone,
                    FSharpValueOption<GarteNex.P.MobileUser.EmergencyContact>.ValueNone, FSharpValueOption<GarteNex.P.MobileUser.UsesGesl>.ValueNone, addresses)))))));

    /// <summary>
    /// A message sent by Operator to Number with a text body and the given delivery status.
    /// </summary>
    static OnlineMessage<PhoneNumber, AddressKey, EmployeeKey> FromOperator(string text, OnlineMessageStatus status) =>
        OnlineMessage<PhoneNumber, AddressKey, EmployeeKey>.NewSent(new SentOnlineMessage<PhoneNumber, EmployeeKey>(Number, Operator, SentBody.NewText(new TextBody(text)), status));

    /// <summary>
    /// A message received from Number at At, with the given body, which may be an address key that
    /// the profile resolves.
    /// </summary>
    static OnlineMessage<PhoneNumber, AddressKey, EmployeeKey> FromUser(ReceivedBody<AddressKey> body) =>
        OnlineMessage<PhoneNumber, AddressKey, EmployeeKey>.NewReceived(new ReceivedOnlineMessage<PhoneNumber, AddressKey>(Number, body, At));

    /// <summary>
    /// Fails the test unless the view is Ok. The cast then throws if the view is some case other
    /// than Chat, so a wrong location shows up as an error instead of a wrong value.
    /// </summary>
    static Actions.Chat.ViewContent ChatOf(FSharpResult<Actions.View, Error> result)
    {
        Assert.True(result.IsOk);
        return ((Actions.View.Chat)result.ResultValue).Item.Item.Value;
    }

    static EntityTarget MessageTarget(MessageKey key) => EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewOnlineMessage(key));

    [Fact]
    public void TheChatShowsTheHistoryWithTheOperatorsUnreadMessagesAndTheAddressFromTheProfile()
    {
        // Four messages: one read, one only delivered, one address sent by the user, and one whose
        // key is in the history but has no message event, so it stays unloaded.
        var read = MessageKey.NewKey(Guid.NewGuid());
        var unread = MessageKey.NewKey(Guid.NewGuid());
        var address = MessageKey.NewKey(Guid.NewGuid());
        var pending = MessageKey.NewKey(Guid.NewGuid());
        var home = AddressKey.NewAddressKey(Guid.NewGuid());
        var district = District.NewTbilisi(GarteNex.Shared.GeorgianAddressModule.TbilisiDistrict.IsaniSamgori);
        var street = GarteNex.Shared.GeorgianAddressModule.Line.NewLine("Rustaveli 1");
        // A saved home address in Tbilisi with no geolocation. The test expects the chat to show
        // its district and street.
        var saved = new GarteNex.P.MobileUser.AddressValue<GeorgianAddress>(new GarteNex.P.MobileUser.Address<GeorgianAddress>(GarteNex.P.MobileUser.AddressType.Home, new GeorgianAddress(district, street), FSharpValueOption<GarteNex.Shared.Geolocation>.ValueNone), 0);
        var sent = new SentOnlineMessageStatus(At);
        // The read status wraps a delivered status, which wraps the sent one, all stamped At.
        var readStatus = OnlineMessageStatus.NewRead(new ReadOnlineMessageStatus(new DeliveredOnlineMessageStatus(sent, At), At));

        // The profile is folded last, after the address message that refers to its home key.
        var (result, output) = Chat(Fold(
            HistoryOf(read, unread, address, pending),
            Message(read, FromOperator("hello", readStatus)),
            Message(unread, FromOperator("are you safe?", OnlineMessageStatus.NewDelivered(new DeliveredOnlineMessageStatus(sent, At)))),
            Message(address, FromUser(ReceivedBody<AddressKey>.NewAddress(new AddressBody<AddressKey>(home)))),
            Profile(MapModule.OfArray(new[] { Tuple.Create(home, saved) }))));

        var chat = ChatOf(result);
        var items = chat.Messages.ResultValue.Items;
        // The history comes in the reverse order of the keys of the list.
        Assert.Equal(new[] { pending, address, unread, read }, items.Select(item => item.Key));
        // Keys read, unread, address, pending come back as pending, address, unread, read. So item
        // 0 is the message never loaded, and it shows as pending instead of failing the list.
        Assert.True(items[0].Value.ErrorValue.IsWhenPending);
        // Item 3 is the first key, the operator's read message, and its text body is shown as
        // given.
        Assert.Equal("hello", ((SentBody.Text)((ShownMessage.Sent)items[3].Value.ResultValue.TOnlineMessageOption.Item).Item.Body).Item.Text);
        // Item 1 is the user's address message. Its AddressKey is replaced by the view of the
        // profile's address under that key.
        var shownAddress = ((ReceivedBody<AddressView>.Address)((ShownMessage.Received)items[1].Value.ResultValue.TOnlineMessageOption.Item).Item.Body).Item.Address.Item.Item;
        // The region is given as Tbilisi alongside the district and the street line taken from the
        // saved address.
        Assert.Equal(new Actions.Chat.AddressOption(GarteNex.Shared.GeorgianAddressModule.Region.Tbilisi, district, street), shownAddress.Address.Content);
        // The input's address choices come from the profile, which holds exactly one address here.
        Assert.Equal(home, Assert.Single(chat.Input.Addresses).Key);

        // Only the operator's message not yet read is reported, to be marked read; the message not
        // loaded yet is still asked for.
        Assert.Equal(new[] { unread }, output.Value.UnreadOnlineMessages.Item);
        // The unloaded message is asked for by its own target.
        Assert.Contains(MessageTarget(pending), output.EntityTargets.Item);
        // The list is asked for too, even though it is already loaded.
        Assert.Contains(EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewOnlineMessageList(History)), output.EntityTargets.Item);
    }

    [Fact]
    public void AHistoryNotLoadedYetShowsThePendingViewAndAMissingAddressShowsNone()
    {
        var home = AddressKey.NewAddressKey(Guid.NewGuid());
        var address = MessageKey.NewKey(Guid.NewGuid());

        // Only the profile is folded in, so the History list has never been received.
        var (pending, pendingOutput) = Chat(Fold(Profile(MapModule.Empty<AddressKey, GarteNex.P.MobileUser.AddressValue<GeorgianAddress>>())));
        Assert.True(ChatOf(pending).Messages.ErrorValue.IsWhenPending);
        Assert.Contains(EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewOnlineMessageList(History)), pendingOutput.EntityTargets.Item);

        // The address message points at home, but the profile's address map is empty.
        var (removed, _) = Chat(Fold(
            HistoryOf(address),
            Message(address, FromUser(ReceivedBody<AddressKey>.NewAddress(new AddressBody<AddressKey>(home)))),
            Profile(MapModule.Empty<AddressKey, GarteNex.P.MobileUser.AddressValue<GeorgianAddress>>())));
        var item = Assert.Single(ChatOf(removed).Messages.ResultValue.Items);
        Assert.True(((ReceivedBody<AddressView>.Address)((ShownMessage.Received)item.Value.ResultValue.TOnlineMessageOption.Item).Item.Body).Item.Address.Item.IsNone);
    }

    /// <summary>
    /// Wraps a call command event as a main page event so that it can be folded like any other.
    /// </summary>
    static Event CallEvent(CallCommand.Event e) => Event.NewMainPage(GarteNex.Mobile.App.Shared.MainPage.Event.NewCallCommand(e));
    static Event SosEvent(SosCommand.Event e) => Event.NewMainPage(GarteNex.Mobile.App.Shared.MainPage.Event.NewSosCommand(e));

    /// <summary>
    /// Folds the events and runs the call view on the main page's call command state, with null as
    /// the environment. A test must fold at least a Started event for that state to be read.
    /// </summary>
    static Actions.Call.View CallPanel(params Event[] events)
    {
        var (result, _) = ViewInfo.Run(Actions.ViewModule.infoWhenCall<Unit, Output, string>(Fold(events).MainPage.CallCommand.Item.Item), null);
        return ((Actions.View.Call)result.ResultValue).Item;
    }

    /// <summary>
    /// Same as CallPanel, but for the SOS command state and the SOS view.
    /// </summary>
    static Actions.Sos.View SosPanel(params Event[] events)
    {
        var (result, _) = ViewInfo.Run(Actions.ViewModule.infoWhenSos<Unit, Output, string>(Fold(events).MainPage.SosCommand.Item.Item), null);
        return ((Actions.View.Sos)result.ResultValue).Item;
    }

    /// <summary>
    /// The labels of the steps, in list order, for comparison with an expected array.
    /// </summary>
    static string[] Labels<T>(FSharpList<T> steps, Func<T, string> label) => steps.Select(label).ToArray();

    [Fact]
    public void TheCallPanelFollowsTheStepsOfTheCall()
    {
        var started = CallEvent(CallCommand.Event.NewStarted(new CallCommand.StartedEvent(At)));
        var located = CallEvent(CallCommand.Event.NewLocationAcquisitionSucceeded(new CallCommand.LocationAcquisitionSucceededEvent(Here, At)));

        // Right after Started, locating is the current step with nothing behind it, and skipping
        // is still allowed.
        var locating = CallPanel(started);
        Assert.Empty(locating.PastSteps);
        Assert.Equal("getLocationLabel", locating.CurrentStep.Label);
        Assert.Equal(new[] { "sendingLocationStatusLabel", "calling" }, Labels(locating.FutureSteps, step => step.Label));
        Assert.True(locating.CanSkip);

        // Once the location is found, locating becomes a completed past step and sending is
        // current.
        var sending = CallPanel(started, located);
        Assert.True(Assert.Single(sending.PastSteps).State.IsCompleted);
        Assert.Equal("sendingLocationStatusLabel", sending.CurrentStep.Label);

        // Once calling, nothing is left to skip, and the earlier steps tell how the call was reached.
        var sendFailed = CallPanel(started, located, CallEvent(CallCommand.Event.NewLocationSendFailed(new CallCommand.LocationSendFailedEvent(CallCommand.LocationSendError.LocationSendError, At))));
        Assert.Equal("calling", sendFailed.CurrentStep.Label);
        Assert.False(sendFailed.CanSkip);
        // After a failed send, the past steps are locating, completed, and sending, failed; the
        // failure still leads on to calling.
        Assert.Equal(new[] { true, false }, sendFailed.PastSteps.Select(step => step.State.IsCompleted));
        Assert.True(sendFailed.PastSteps[1].State.IsFailed);

        // The call is skipped straight after Started, before any location event.
        var skipped = CallPanel(started, CallEvent(CallCommand.Event.NewSkipped(new CallCommand.SkippedEvent(At))));
        Assert.True(skipped.PastSteps[0].State.IsFailed);
        Assert.True(skipped.PastSteps[1].State.IsSkipped);
    }

    [Fact]
    public void TheSosPanelShowsWhetherTheLocationWasFoundWhileItIsSent()
    {
        var started = SosEvent(SosCommand.Event.NewStarted(new SosCommand.StartedEvent(At)));

        var locating = SosPanel(started);
        Assert.Empty(locating.PastSteps);
        Assert.Equal("getLocationLabel", locating.CurrentStep.Label);
        Assert.Equal(new[] { "sendingLocationStatusLabel" }, Labels(locating.FutureSteps, step => step.Label));

        // A failed location acquisition is kept as a failed past step.
        var notFound = SosPanel(started, SosEvent(SosCommand.Event.NewLocationAcquisitionFailed(new SosCommand.LocationAcquisitionFailedEvent(SosCommand.LocationAcquisitionError.LocationAcquisitionError, At))));
        Assert.True(Assert.Single(notFound.PastSteps).State.IsFailed);
        Assert.Equal("sendingLocationStatusLabel", notFound.CurrentStep.Label);
        Assert.Empty(notFound.FutureSteps);

        // A successful acquisition gives one completed past step instead.
        var found = SosPanel(started, SosEvent(SosCommand.Event.NewLocationAcquisitionSucceeded(new SosCommand.LocationAcquisitionSucceededEvent(Here, At))));
        Assert.True(Assert.Single(found.PastSteps).State.IsCompleted);
    }
}
