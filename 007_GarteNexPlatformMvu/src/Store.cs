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

    internal IObservable<EventTransition<TState, TEvent>> StateTransitions { get; }

    private IObservable<TState> States { get; }

    /// <summary>
    /// The store folds every event into its state from the moment it is created, whether or not
    /// anyone is subscribed, so no event pushed in is lost; subscribers get the current state at
    /// once and then each new one. Events from several sources are serialized before the fold.
    /// </summary>
    protected Store()
    {
        Events = new Subject<TEvent>();
        var stateTransitions = Events
            .Synchronize()
            .Scan(
                new EventTransition<TState, TEvent>(default, TStateEvent.InitialState),
                static (transition, @event) => new EventTransition<TState, TEvent>(@event, TStateEvent.Reducer(transition.State, @event)))
            .Publish();
        var states = new BehaviorSubject<TState>(TStateEvent.InitialState);
        stateTransitions.Select(static transition => transition.State).Subscribe(states);
        StateTransitions = stateTransitions;
        States = states.AsObservable();
        stateTransitions.Connect();
    }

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
