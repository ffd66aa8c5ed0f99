// Part of the stand-in for the app's hub server (see Program.cs).
using GarteNex.P.MobileUser;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.T.OnlineMessage;
using Microsoft.AspNetCore.SignalR;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using MessageKey = GarteNex.Shared.OnlineMessage.Key;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using Token = GarteNex.Shared.MobileUserSession.Token;
using Unit = Microsoft.FSharp.Core.Unit;
using SessionCommand = GarteNex.T.MobileUserSession.Command<HubServer.SmsVerificationToken, GarteNex.Shared.MobileUserSession.Token>;
using SessionState = GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>;
using SessionEvent = GarteNex.T.MobileUserSession.Event<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>;
using MessageState = GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>;
using MessageEvent = GarteNex.T.OnlineMessage.Event<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>;
using ListState = GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>;
using ListEvent = GarteNex.Platform.Domain.ResultSet.Event<GarteNex.Shared.OnlineMessage.Key>;

namespace HubServer;

/// <summary>
/// The hub at /app-hub: every method and stream that the app calls, under the names and with the
/// argument and result types that the app's services use (003's App/Shared).
/// </summary>
public sealed class AppHub(Sessions sessions, Profiles profiles, Messages messages, HubSettings settings) : Hub
{
    // Sign-in: each answers with the session's version after the command.

    public VersionResponse AuthenticationAgreeToTermsAndConditions(SessionKey key, EmptyRequest request) =>
        new(sessions.Execute(key, SessionCommand.NewAgreeToTermsAndConditions()));

    public VersionResponse AuthenticationEnterPhoneNumber(SessionKey key, EnterPhoneNumberRequest request) =>
        new(sessions.Execute(key, SessionCommand.NewEnterPhoneNumber(new GarteNex.T.MobileUserSession.EnterPhoneNumberCommand(request.PhoneNumber))));

    public VersionResponse AuthenticationClearPhoneNumber(SessionKey key, EmptyRequest request) =>
        new(sessions.Execute(key, SessionCommand.NewClearPhoneNumber()));

    public VersionResponse AuthenticationRefreshVerificationToken(SessionKey key, EmptyRequest request) =>
        new(sessions.Execute(key, SessionCommand.NewRefreshVerificationToken()));

    public VersionResponse AuthenticationVerify(SessionKey key, VerifyRequest request) =>
        new(sessions.Execute(key, SessionCommand.NewVerify(new GarteNex.T.MobileUserSession.VerifyCommand<SmsVerificationToken>(request.VerificationToken.Item))));

    public VersionResponse AuthenticationClose(SessionKey key, EmptyRequest request) =>
        new(sessions.Execute(key, SessionCommand.NewClose()));

    public void UpdateNotificationToken(SessionKey key, Token token) =>
        sessions.Execute(key, SessionCommand.NewUpdateToken(new GarteNex.T.MobileUserSession.UpdateTokenCommand<Token>(token)));

    // The profile.

    public VersionResponse PMobileUserUpdateCommand(Initiator.Key key, UpdateCommand<GeorgianAddress> request) =>
        new(profiles.Update(key, request));

    // The chat, SOS and call locations.

    public MessageKeyResponse SendMessage(Initiator.Key from, string body)
    {
        Console.WriteLine($"[message from {from.Item.Item}] {body}");
        return new(messages.Receive(from, ReceivedBody<AddressKey>.NewText(new TextBody(body))));
    }

    public MessageKeyResponse SendAddress(Initiator.Key from, AddressKey addressKey)
    {
        Console.WriteLine($"[address from {from.Item.Item}] {addressKey.Item}");
        return new(messages.Receive(from, ReceivedBody<AddressKey>.NewAddress(new AddressBody<AddressKey>(addressKey))));
    }

    public MessageKeyResponse SendLocationBody(PhoneNumber phoneNumber, LocationBody locationBody)
    {
        Console.WriteLine($"[location from {phoneNumber.Item}] {Describe(locationBody.AcquiredGeolocation)}");
        return new(messages.Receive(Initiator.Key.NewKey(phoneNumber), ReceivedBody<AddressKey>.NewLocation(locationBody)));
    }

    public void SendSos(PhoneNumber phoneNumber, SosSignalBody signalBody)
    {
        Console.WriteLine($"[SOS from {phoneNumber.Item}] {Describe(signalBody.AcquiredGeolocation)}");
        messages.Receive(Initiator.Key.NewKey(phoneNumber), ReceivedBody<AddressKey>.NewSosSignal(signalBody));
    }

    public void SendAudioCallLocation(PhoneNumber phoneNumber, CallLocationBody callLocationBody)
    {
        Console.WriteLine($"[audio call location from {phoneNumber.Item}] {Describe(callLocationBody.AcquiredGeolocation)}");
        messages.Receive(Initiator.Key.NewKey(phoneNumber), ReceivedBody<AddressKey>.NewAudioCallLocation(callLocationBody), isInChat: false);
    }

    public void SendVideoCallLocation(PhoneNumber phoneNumber, CallLocationBody callLocationBody)
    {
        Console.WriteLine($"[video call location from {phoneNumber.Item}] {Describe(callLocationBody.AcquiredGeolocation)}");
        messages.Receive(Initiator.Key.NewKey(phoneNumber), ReceivedBody<AddressKey>.NewVideoCallLocation(callLocationBody), isInChat: false);
    }

    public void TOnlineMessageRead(MessageKey key) =>
        messages.Read(key);

    /// <summary>
    /// The settings of the call, whose call server (CallServer.cs) runs beside this hub.
    /// </summary>
    public ConnectionInfo RequestConnectionInfoCore(bool isWebRtc, ConnectionContext context)
    {
        Console.WriteLine($"[video call] connection info for {context.Initiator.Item.Item} (WebRTC: {isWebRtc})");
        return settings.ConnectionInfo;
    }

    // Streams: from the version that the app names on, open until the app ends them.

    public IAsyncEnumerable<Versioned<Int64Version, EventUpdate<SessionState, SessionEvent>>> TMobileUserSessionEventUpdates2(SessionKey key, Int64Version availableVersion, CancellationToken cancellationToken) =>
        sessions.Transitions(key).AsEventUpdatesChannelReader(availableVersion, cancellationToken).StartingWith(sessions.Opening(key, availableVersion), cancellationToken);

    public IAsyncEnumerable<Versioned<Int64Version, EventUpdate<State<GeorgianAddress>, Event<GeorgianAddress>>>> TMobileUserStateUpdatesByKey(Initiator.Key key, Int64Version availableVersion, CancellationToken cancellationToken) =>
        profiles.Transitions(key).AsEventUpdatesChannelReader(availableVersion, cancellationToken).StartingWith(profiles.Opening(key, availableVersion), cancellationToken);

    /// <summary>
    /// Opening a message in the app delivers it.
    /// </summary>
    public IAsyncEnumerable<Versioned<Int64Version, EventUpdate<MessageState, MessageEvent>>> TOnlineMessageStateUpdatesByKey2(MessageKey key, Int64Version availableVersion, CancellationToken cancellationToken)
    {
        messages.Deliver(key);
        return messages.Transitions(key).AsEventUpdatesChannelReader(availableVersion, cancellationToken).StartingWith(messages.Opening(key, availableVersion), cancellationToken);
    }

    public IAsyncEnumerable<Versioned<DynamicVersion<Int64Version>, EventUpdate<ListState, ListEvent>>> TOnlineMessageListStateUpdatesByKey(OnlineMessageListKey key, DynamicVersion<Int64Version> availableVersion, CancellationToken cancellationToken) =>
        messages.Transitions(key).AsEventUpdatesChannelReader(availableVersion, cancellationToken).StartingWith(messages.Opening(key, availableVersion), cancellationToken);

    private static string Describe(AcquiredGeolocation location) =>
        $"{location.Geolocation.Latitude}, {location.Geolocation.Longitude}" + (location.Accuracy.IsSome ? $" (±{location.Accuracy.Item} m)" : "");
}
