using System;

namespace GarteNex.Mobile.App.Shared.MainPage;

/// <summary>
/// The call phase of a video call, run by the platform once the connection info is known.
/// </summary>
public interface IVideoCallCommandServiceCallPhase
{
    /// <summary>
    /// Whether the platform connects the call over WebRTC; the connection info is asked for
    /// accordingly.
    /// </summary>
    bool IsWebRtc { get; }

    IObservable<VideoCallCommand.Event> ForConnectionInfo(ConnectionInfo connectionInfo);
}
