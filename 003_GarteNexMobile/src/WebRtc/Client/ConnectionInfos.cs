using System;
using System.Reactive.Subjects;
using GarteNex.Mobile.App.Shared.MainPage;

namespace GarteNex.Mobile.WebRtc.Client;

/// <summary>
/// The connection infos of the video calls to connect, handed from the call phase to the web view's
/// WebRTC client. The call phase gives each before the in-call view (InCallView, the client) is shown,
/// so the latest is kept for it.
/// </summary>
public sealed class ConnectionInfos : ISubject<ConnectionInfo>, IDisposable
{
    private readonly ReplaySubject<ConnectionInfo> subject = new(1);

    public void OnNext(ConnectionInfo value) => subject.OnNext(value);

    public void OnError(Exception error) => subject.OnError(error);

    public void OnCompleted() => subject.OnCompleted();

    public IDisposable Subscribe(IObserver<ConnectionInfo> observer) => subject.Subscribe(observer);

    public void Dispose() => subject.Dispose();
}
