// Part of the stand-in for the app's hub server (see Program.cs).
using System.Collections.Concurrent;
using System.Reactive.Linq;
using GarteNex.Mobile.App.Shared.ChatNotificationBundle;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.T.OnlineMessage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using EmployeeKey = GarteNex.Shared.Employee.Key;
using MessageKey = GarteNex.Shared.OnlineMessage.Key;
using MessageState = GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>;
using SentMessage = GarteNex.T.OnlineMessage.OnlineMessage<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>.Sent;
using MessageEvent = GarteNex.T.OnlineMessage.Event<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>;
using MessageStateEvent = GarteNex.T.OnlineMessage.TStateEvent<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>;
using ListState = GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>;
using ListEvent = GarteNex.Platform.Domain.ResultSet.Event<GarteNex.Shared.OnlineMessage.Key>;
using ListStateEvent = GarteNex.Platform.Domain.ResultSet.TStateEvent<GarteNex.Shared.OnlineMessage.Key>;

namespace HubServer;

/// <summary>
/// The chat: each message (T.OnlineMessage) folded by the message's own rules, and each user's
/// chat, the ResultSet of the keys of the messages to and from that user's phone number. What the
/// user sends is a received message; what the operator sends is a sent one, which is delivered
/// when the app opens it and then read. Whenever a user's unread operator messages change, they go to
/// the user's devices as a push.
/// </summary>
public sealed class Messages(Pushes pushes)
{
    private readonly ConcurrentDictionary<MessageKey, VersionedEntity<MessageState, MessageEvent, MessageStateEvent>> messages = new();
    private readonly ConcurrentDictionary<Initiator.Key, VersionedEntity<ListState, ListEvent, ListStateEvent>> chats = new();
    private readonly EmployeeKey operatorKey = EmployeeKey.NewKey(Guid.NewGuid());
    private volatile Initiator.Key newestChat;

    private VersionedEntity<MessageState, MessageEvent, MessageStateEvent> MessageOf(MessageKey key) =>
        this.messages.GetOrAdd(key, static _ => new());

    private VersionedEntity<ListState, ListEvent, ListStateEvent> ChatOf(Initiator.Key key) =>
        this.chats.GetOrAdd(key, static _ => new());

    public IObservable<Versioned<Int64Version, EventTransition<MessageState, MessageEvent>>> Transitions(MessageKey key) =>
        this.MessageOf(key).Transitions;

    public FSharpValueOption<Versioned<Int64Version, MessageState>> Opening(MessageKey key, Int64Version availableVersion) =>
        this.MessageOf(key).Opening(availableVersion);

    public FSharpValueOption<Versioned<DynamicVersion<Int64Version>, ListState>> Opening(OnlineMessageListKey key, DynamicVersion<Int64Version> availableVersion) =>
        this.ChatOf(key.Initiator).Opening(availableVersion.Item) is { IsSome: true } opening
            ? FSharpValueOption<Versioned<DynamicVersion<Int64Version>, ListState>>.NewValueSome(new(new DynamicVersion<Int64Version>(opening.Value.Version), opening.Value.Item))
            : FSharpValueOption<Versioned<DynamicVersion<Int64Version>, ListState>>.ValueNone;

    /// <summary>
    /// The chat's keys from the list key's time on, at the chat's own version.
    /// </summary>
    public IObservable<Versioned<DynamicVersion<Int64Version>, EventTransition<ListState, ListEvent>>> Transitions(OnlineMessageListKey key) =>
        this.ChatOf(key.Initiator).Transitions.Select(transition =>
            new Versioned<DynamicVersion<Int64Version>, EventTransition<ListState, ListEvent>>(
                new DynamicVersion<Int64Version>(transition.Version),
                new EventTransition<ListState, ListEvent>(transition.Item.Event, this.Since(transition.Item.State, key.Since))));

    private ListState Since(ListState chat, FSharpValueOption<DateTimeOffset> since) =>
        since.IsNone
            ? chat
            : new ListState(ListModule.Filter(FuncConvert.FromFunc((MessageKey key) =>
                GarteNex.T.OnlineMessage.State.onlineMessageOptionOf(this.MessageOf(key).Current.Item) is { IsSome: true } message
                && GarteNex.T.OnlineMessage.State.originTimeOfOnlineMessage(message.Item) >= since.Item), chat.Keys));

    /// <summary>
    /// A message from the user: kept, and put in the user's chat unless it is not for the chat.
    /// </summary>
    public MessageKey Receive(Initiator.Key from, ReceivedBody<AddressKey> body, bool isInChat = true)
    {
        var key = MessageKey.NewKey(Guid.NewGuid());
        this.MessageOf(key).Append(_ => [MessageEvent.NewReceived(new ReceivedEvent<PhoneNumber, AddressKey>(from.Item, body, DateTimeOffset.UtcNow))]);
        if (isInChat)
        {
            this.AddToChat(from, key);
        }
        return key;
    }

    /// <summary>
    /// The operator's message, to the chat that had the newest message; none while there is no
    /// chat.
    /// </summary>
    public FSharpValueOption<MessageKey> SendFromOperator(string text)
    {
        var to = this.newestChat;
        if (to is null)
        {
            Console.WriteLine("[operator] no chat yet: the message was not sent");
            return FSharpValueOption<MessageKey>.ValueNone;
        }
        var key = MessageKey.NewKey(Guid.NewGuid());
        this.MessageOf(key).Append(_ => [MessageEvent.NewSent(new SentEvent<PhoneNumber, EmployeeKey>(to.Item, this.operatorKey, SentBody.NewText(new TextBody(text)), DateTimeOffset.UtcNow))]);
        this.AddToChat(to, key);
        Console.WriteLine($"[operator to {to.Item.Item}] {text}");
        this.PushUnread(to.Item);
        return FSharpValueOption<MessageKey>.NewValueSome(key);
    }

    private void AddToChat(Initiator.Key chat, MessageKey key)
    {
        this.ChatOf(chat).Append(_ => [ListEvent.NewAdded(key)]);
        this.newestChat = chat;
    }

    /// <summary>
    /// The app has the message: an operator's message not yet delivered becomes delivered.
    /// </summary>
    public void Deliver(MessageKey key) =>
        this.Advance(key, MessageEvent.NewDelivered(new DeliveredEvent(DateTimeOffset.UtcNow)));

    /// <summary>
    /// The user has read the message; one the app read without opening it is delivered first, as
    /// the rules read only a delivered message.
    /// </summary>
    public void Read(MessageKey key)
    {
        this.Deliver(key);
        if (this.Advance(key, MessageEvent.NewRead(new ReadEvent(DateTimeOffset.UtcNow))))
        {
            Console.WriteLine($"[message {key.Item}] read");
            this.PushUnread(((SentMessage)GarteNex.T.OnlineMessage.State.onlineMessageOptionOf(this.MessageOf(key).Current.Item).Item).Item.To);
        }
    }

    /// <summary>
    /// Pushes the user's unread operator messages, each by its key, as of now.
    /// </summary>
    private void PushUnread(PhoneNumber user) =>
        pushes.Send(user, new ChatNotificationBundle(DateTimeOffset.UtcNow, MapModule.OfSeq(
            from key in this.ChatOf(Initiator.Key.NewKey(user)).Current.Item.Keys
            let message = GarteNex.T.OnlineMessage.State.onlineMessageOptionOf(this.MessageOf(key).Current.Item)
            where message.IsSome && message.Item is SentMessage { Item.Status.IsRead: false }
            select Tuple.Create(key, new ChatNotificationMessage(((SentMessage)message.Item).Item.Body.Item.Text, GarteNex.T.OnlineMessage.State.originTimeOfOnlineMessage(message.Item))))));

    /// <summary>
    /// Keeps the event only where the message's rules take it: a second delivery, a read of the
    /// user's own message or of an unknown one changes nothing and is not kept.
    /// </summary>
    private bool Advance(MessageKey key, MessageEvent @event)
    {
        var isTaken = false;
        this.MessageOf(key).Append(state =>
        {
            isTaken = !MessageStateEvent.Reducer(state, @event).Equals(state);
            return isTaken ? [@event] : [];
        });
        return isTaken;
    }
}
