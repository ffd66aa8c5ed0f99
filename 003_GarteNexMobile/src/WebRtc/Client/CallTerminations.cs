using System;
using System.Reactive;
using System.Reactive.Subjects;

namespace GarteNex.Mobile.WebRtc.Client;

/// <summary>
/// Signals each time a video call of the web view's WebRTC client has ended, from either side.
/// </summary>
public sealed class CallTerminations : ISubject<Unit>, IDisposable
{
    private readonly Subject<Unit> subject = new();

    public void OnNext(Unit value) => subject.OnNext(value);

    public void OnError(Exception error) => subject.OnError(error);

    public void OnCompleted() => subject.OnCompleted();

    public IDisposable Subscribe(IObserver<Unit> observer) => subject.Subscribe(observer);

    public void Dispose() => subject.Dispose();
}
