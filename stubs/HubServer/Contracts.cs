// Part of the stand-in for the app's hub server (see Program.cs).
// The app's own requests and responses live in the app (GarteNex.Mobile.App.Client), which this
// server does not reference: these are the same shapes on the wire (JsonHelper.Options, camelCase
// fields), built on the project's own Shared, T and Platform types.
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using Microsoft.FSharp.Core;

namespace HubServer;

/// <summary>
/// A request that carries nothing (the app's one-case Request unions: the terms, clearing the
/// phone number, a new code, closing the session).
/// </summary>
public enum EmptyRequest
{
    Request
}

/// <summary>The app's Authentication.EnterPhoneNumberCommand.Request.</summary>
public sealed record EnterPhoneNumberRequest(PhoneNumber PhoneNumber);

/// <summary>The app's Authentication.VerifyCommand.Request: the code typed by the user.</summary>
public sealed record VerifyRequest(MobileUserSession.VerificationToken VerificationToken);

/// <summary>
/// The version an entity reached with a command (the app's Authentication responses and
/// UpdateMobileUserCommandResponse); the screen waits for its stream to reach it.
/// </summary>
public sealed record VersionResponse(Int64Version Version);

/// <summary>
/// The key of a message made by a send (the app's SendMessage, SendAddress and
/// SendCurrentLocation command responses).
/// </summary>
public sealed record MessageKeyResponse(OnlineMessage.Key MessageKey);

/// <summary>
/// The app's T.OnlineMessageList.Key: a sender's messages from a time on (ValueNone for all).
/// </summary>
public sealed record OnlineMessageListKey(Initiator.Key Initiator, FSharpValueOption<DateTimeOffset> Since);

/// <summary>The app's MainPage.ConnectionContext of a video call.</summary>
public readonly record struct ConnectionContext(MobileUserSession.Key Session, Initiator.Key Initiator, Guid Episode);

/// <summary>The app's MainPage.ServerInfo: where a call's SIP, STUN and media go.</summary>
public readonly record struct ServerInfo(
    string SipServerAddress,
    int SipServerPort,
    string StunServerAddress,
    int StunServerPort,
    string OutboundServerAddress,
    int OutboundServerPort,
    int WssServerPort,
    string WssServerSegment,
    int RtpPortStart,
    int RtpPortEnd,
    bool EnableIce);

/// <summary>The app's MainPage.ConnectionInfo: what a video call connects with.</summary>
public readonly record struct ConnectionInfo(ServerInfo ServerInfo, GarteNex.T.Operator.SipAccountInfo SipAccountInfo, PhoneNumber CallPhoneNumber);
