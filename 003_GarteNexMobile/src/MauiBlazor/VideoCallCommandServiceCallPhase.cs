/*
 * Runs the WebRTC phase of a video call. It publishes connection info to the shared stream and
 * turns connection and termination streams into call events.
 */
using System.Reactive;
using System.Reactive.Linq;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.MainPage;
using GarteNex.Mobile.WebRtc.Client;
using VideoCallCommand = GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;

namespace GarteNex.Mobile.MauiBlazor;

public sealed class VideoCallCommandServiceCallPhase : IVideoCallCommandServiceCallPhase
{
    readonly CallConnections callConnections;
    readonly CallTerminations callTerminations;
    readonly ConnectionInfos connectionInfos;

    public VideoCallCommandServiceCallPhase(
        CallConnections callConnections,
        CallTerminations callTerminations,
        ConnectionInfos connectionInfos)
    {
        this.callConnections = callConnections;
        this.callTerminations = callTerminations;
        this.connectionInfos = connectionInfos;
    }

    public bool IsWebRtc => true;

    public IObservable<VideoCallCommand.Event> ForConnectionInfo(ConnectionInfo connectionInfo)
    {
        // Defer pushes the connection info only on subscription, once for each subscriber, rather
        // than when the method is called.
        return Observable.Defer(() =>
        {
            connectionInfos.OnNext(connectionInfo);
            
            // Event order: Connecting at subscription, then Connected on the first connection.
            // Never keeps the sequence open, so it ends only when callTerminations emits. Each
            // timestamp is taken when its event is produced.
            return callConnections
                .Take(1)
                .Select(_ => VideoCallCommand.Event.NewCallConnected(new(DateTimeOffset.UtcNow)))
                .StartWith(VideoCallCommand.Event.NewCallConnecting(new(DateTimeOffset.UtcNow)))
                .Concat(Observable.Never<VideoCallCommand.Event>())
                .TakeUntil(callTerminations);
        });
    }
}
