/*
 * Checks the online-message reducer by folding event sequences from the initial state and
 * asserting on the resulting message and its status. A received message is stored as given, and a
 * sent message moves from Sent to Delivered to Read, each status nesting the one before. Events
 * that arrive out of order or repeat leave the state unchanged, and a fully read state survives a
 * JSON round trip.
 */
using System;
using System.Linq;
using System.Text.Json;
using GarteNex.Platform.Serialization;
using GarteNex.T.OnlineMessage;
using Microsoft.FSharp.Core;
using Xunit;
using MessageEvent = GarteNex.T.OnlineMessage.Event<string, string, string>;
using MessageState = GarteNex.T.OnlineMessage.State<string, string, string>;
using Message = GarteNex.T.OnlineMessage.OnlineMessage<string, string, string>;

namespace GarteNex.Tests.T.OnlineMessage;

public class OnlineMessageTests
{
    static readonly DateTimeOffset Sent = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);
    /// <summary>
    /// Delivered and Read use different offsets from Sent, so each assertion can tell which
    /// timestamp ended up in which status.
    /// </summary>
    static readonly DateTimeOffset Delivered = Sent.AddSeconds(2);
    static readonly DateTimeOffset Read = Sent.AddSeconds(30);

    static readonly MessageEvent SentEvent = MessageEvent.NewSent(new SentEvent<string, string>("995555123456", "operator-7", SentBody.NewText(new TextBody("Help is on the way")), Sent));
    static readonly MessageEvent DeliveredEvent = MessageEvent.NewDelivered(new DeliveredEvent(Delivered));
    static readonly MessageEvent ReadEvent = MessageEvent.NewRead(new ReadEvent(Read));

    /// <summary>
    /// Applies the events left to right, starting from the initial state, so Fold() with no
    /// arguments yields the initial state itself.
    /// </summary>
    static MessageState Fold(params MessageEvent[] events) =>
        events.Aggregate(TStateEvent<string, string, string>.InitialState, TStateEvent<string, string, string>.Reducer);

    /// <summary>
    /// Fails the test unless the state holds a message of the Sent case, then returns that message.
    /// </summary>
    static SentOnlineMessage<string, string> SentMessage(MessageState state) =>
        Assert.IsType<Message.Sent>(state.Item.Value).Item;

    [Fact]
    public void AReceivedMessageIsKeptWithItsSenderBodyAndTime()
    {
        var body = ReceivedBody<string>.NewText(new TextBody("I need an ambulance"));

        var state = Fold(MessageEvent.NewReceived(new ReceivedEvent<string, string>("995555123456", body, Sent)));

        var received = Assert.IsType<Message.Received>(state.Item.Value).Item;
        Assert.Equal(new ReceivedOnlineMessage<string, string>("995555123456", body, Sent), received);
        Assert.Equal(Sent, State.originTimeOfOnlineMessage(state.Item.Value));
    }

    [Fact]
    public void ASentMessageIsDeliveredThenReadEachStatusKeepingTheOneBefore()
    {
        Assert.IsType<OnlineMessageStatus.Sent>(SentMessage(Fold(SentEvent)).Status);

        var delivered = Assert.IsType<OnlineMessageStatus.Delivered>(SentMessage(Fold(SentEvent, DeliveredEvent)).Status).Item;
        Assert.Equal(Delivered, delivered.TimeDelivered);

        var state = Fold(SentEvent, DeliveredEvent, ReadEvent);
        var read = Assert.IsType<OnlineMessageStatus.Read>(SentMessage(state).Status).Item;
        // The Read status wraps Delivered, which wraps the Sent status, so one tuple comparison
        // checks all three times.
        Assert.Equal((Read, Delivered, Sent), (read.TimeRead, read.Previous.TimeDelivered, read.Previous.Previous.TimeSent));
        Assert.Equal(Sent, State.originTimeOfOnlineMessage(state.Item.Value));
        // The hub sends this state to the app as JSON.
        Assert.Equal(state, JsonSerializer.Deserialize<MessageState>(JsonSerializer.Serialize(state, JsonHelper.Options), JsonHelper.Options));
    }

    [Fact]
    public void AReadBeforeDeliveryOrARepeatedDeliveryIsIgnored()
    {
        Assert.Equal(Fold(SentEvent), Fold(SentEvent, ReadEvent));
        // A second delivery, stamped with the read time, must not replace the first delivery time.
        Assert.Equal(Fold(SentEvent, DeliveredEvent), Fold(SentEvent, DeliveredEvent, MessageEvent.NewDelivered(new DeliveredEvent(Read))));
        // Delivery and read events with no message before them leave the state empty.
        Assert.Equal(Fold(), Fold(DeliveredEvent, ReadEvent));
    }
}
