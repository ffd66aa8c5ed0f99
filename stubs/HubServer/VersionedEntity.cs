// Part of the stand-in for the app's hub server (see Program.cs).
using System.Reactive.Linq;
using System.Reactive.Subjects;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace HubServer;

/// <summary>
/// One entity kept in memory: its state folded from its events by the entity's own reducer
/// (TStateEvent), at an Int64Version that counts the events. Each event's transition goes out to the
/// streams; a stream opened later first gets the latest one, which AsEventUpdatesChannelReader turns
/// into the event or the whole state that the subscriber's version needs.
/// </summary>
public sealed class VersionedEntity<TState, TEvent, TStateEvent>
    where TStateEvent : IStateEvent<TState, TEvent, TStateEvent>
{
    private readonly object gate = new();
    private readonly ReplaySubject<Versioned<Int64Version, EventTransition<TState, TEvent>>> transitions = new(1);
    private Versioned<Int64Version, TState> current = new(Int64Version.Initial, TStateEvent.InitialState);

    public Versioned<Int64Version, TState> Current
    {
        get { lock (this.gate) return this.current; }
    }

    public IObservable<Versioned<Int64Version, EventTransition<TState, TEvent>>> Transitions =>
        this.transitions.AsObservable();

    /// <summary>
    /// Decides the events from the current state and folds them in, one version each, with no
    /// other change in between. A decision that throws leaves the entity as it was.
    /// </summary>
    public Int64Version Append(Func<TState, IEnumerable<TEvent>> decide)
    {
        lock (this.gate)
        {
            foreach (var @event in decide(this.current.Item).ToList())
            {
                this.current = new Versioned<Int64Version, TState>(
                    Int64Version.Successor(this.current.Version),
                    TStateEvent.Reducer(this.current.Item, @event));
                this.transitions.OnNext(new Versioned<Int64Version, EventTransition<TState, TEvent>>(
                    this.current.Version,
                    new EventTransition<TState, TEvent>(@event, this.current.Item)));
            }
            return this.current.Version;
        }
    }
}
