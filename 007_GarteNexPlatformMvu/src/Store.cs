using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Fills;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// Incoming events go in through the observer members, and subscribers receive the resulting
/// states.
/// </summary>
public abstract class Store<TState, TEvent, TStateEvent> : ISubject<TEvent, TState>
    where TStateEvent : IStateEvent<TState, TEvent, TStateEvent>
{
    private Subject<TEvent> Events { get; }

    internal IObservable<StateTransition<TState, TEvent>> StateTransitions { get; }

    private IObservable<TState> States { get; }

    /// <summary>
    /// Events pushed here are turned into states by the States stream.
    /// </summary>
    public void OnNext(TEvent value) =>
        this.Events.OnNext(value);

    public void OnError(Exception error) =>
        this.Events.OnError(error);

    public void OnCompleted() =>
        this.Events.OnCompleted();

    public IDisposable Subscribe(IObserver<TState> observer) =>
        this.States.Subscribe(observer);

    /// <summary>
    /// Disposing completes the event input, which ends the state stream for subscribers. No
    /// subscription is released here.
    /// </summary>
    public void Dispose()
    {
        this.OnCompleted();
    }
}
