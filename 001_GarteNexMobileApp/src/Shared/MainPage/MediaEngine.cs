/*
 * Immutable value records for a SIP connection. They hold SIP, STUN, outbound and WebSocket server
 * endpoints, an RTP port range and an ICE flag. ConnectionInfo bundles those with account details
 * and the number to call, and both compare by value.
 */
using Microsoft.JSInterop;
using GarteNex.T.Operator;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.MainPage
{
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
        bool EnableIce
        );

    public readonly record struct ConnectionInfo(ServerInfo ServerInfo, SipAccountInfo SipAccountInfo, PhoneNumber CallPhoneNumber) { }
}
