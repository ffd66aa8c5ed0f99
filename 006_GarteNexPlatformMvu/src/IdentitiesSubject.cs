/*
 * Holds a current value in a BehaviorSubject that starts at initialValue. Subscribers read it
 * through DistinctUntilChanged, so calling OnNext(5) twice in a row emits 5 once.
 */
using Fills;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace GarteNex.Platform.Mvu;

public abstract class IdentitiesSubject<T> : ISubject<T>
{
    private readonly IObservable<T> observable;
    private readonly BehaviorSubject<T> subject;

    protected IdentitiesSubject(T initialValue)
    {
        subject = new BehaviorSubject<T>(initialValue);
        // BehaviorSubject always holds a value, so a subscriber gets the latest one at once.
        observable = subject.DistinctUntilChanged().ShareReplay(1);
    }

    public void OnNext(T value) =>
        subject.OnNext(value);

    public void OnError(Exception error) =>
        subject.OnError(error);

    public void OnCompleted() =>
        subject.OnCompleted();

    public IDisposable Subscribe(IObserver<T> observer) =>
        observable.Subscribe(observer);
}
