// Part of the stand-in for the app's hub server (see Program.cs, which lists the settings).
using GarteNex.Shared;
using GarteNex.T.Operator;

namespace HubServer;

/// <summary>
/// The server's settings: its port on 127.0.0.1, the verification code that the sign-in accepts,
/// and what a video call connects with.
/// </summary>
public sealed record HubSettings(int Port, string VerificationCode, ConnectionInfo ConnectionInfo)
{
    public const int DefaultPort = 5290;
    public const string DefaultVerificationCode = "1234";
    public const int DefaultPushPort = 5292;

    /// <summary>
    /// The port on 127.0.0.1 at which the device takes its pushes (GARTENEX_PUSH_PORT).
    /// </summary>
    public int PushPort { get; init; } =
        int.Parse(Environment.GetEnvironmentVariable("GARTENEX_PUSH_PORT") is { Length: > 0 } value ? value : DefaultPushPort.ToString());

    public static HubSettings FromEnvironment()
    {
        static string Setting(string name, string fallback) =>
            Environment.GetEnvironmentVariable(name) is { Length: > 0 } value ? value : fallback;

        var sipServer = Setting("GARTENEX_SIP_SERVER", "localhost");
        return new HubSettings(
            int.Parse(Setting("GARTENEX_HUB_PORT", DefaultPort.ToString())),
            Setting("GARTENEX_VERIFICATION_CODE", DefaultVerificationCode),
            new ConnectionInfo(
                new ServerInfo(sipServer, 5060, sipServer, 3478, sipServer, 5060, int.Parse(Setting("GARTENEX_SIP_WSS_PORT", "5291")), "/ws", 10000, 20000, false),
                new SipAccountInfo(Setting("GARTENEX_SIP_USER", "mobile"), Setting("GARTENEX_SIP_PASSWORD", "")),
                PhoneNumber.NewPhoneNumber(Setting("GARTENEX_CALL_PHONE_NUMBER", "112"))));
    }
}
