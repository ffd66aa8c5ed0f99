using System;
using System.Reactive;
using System.Reactive.Subjects;

namespace GarteNex.Mobile.WebRtc.Client;

/// <summary>
/// Signals each time the web view's WebRTC client has connected a video call.
/// </summary>
public sealed class CallConnections : ISubject<Unit>, IDisposable
{
    private readonly Subject<Unit> subject = new();

    public void OnNext(Unit value) => subject.OnNext(value);

    public void OnError(Exception error) => subject.OnError(error);

    public void OnCompleted() => subject.OnCompleted();

    public IDisposable Subscribe(IObserver<Unit> observer) => subject.Subscribe(observer);

    public void Dispose() => subject.Dispose();
}
