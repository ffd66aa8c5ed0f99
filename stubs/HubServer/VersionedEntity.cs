// Part of the stand-in for the app's hub server (see Program.cs).
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using System.Reactive.Subjects;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace HubServer;

/// <summary>
/// One entity kept in memory: its state folded from its events by the entity's own reducer
/// (TStateEvent), at an Int64Version that counts the events. Each event's transition goes out to the
/// streams; a stream opened later first gets the latest one, which AsEventUpdatesChannelReader turns
/// into the event or the whole state that the subscriber's version needs. A new entity stands at
/// version 1 in its initial state, which no transition carries: a stream opened before its first
/// event begins with that state (Opening).
/// </summary>
public sealed class VersionedEntity<TState, TEvent, TStateEvent>
    where TStateEvent : IStateEvent<TState, TEvent, TStateEvent>
{
    private readonly object gate = new();
    private readonly ReplaySubject<Versioned<Int64Version, EventTransition<TState, TEvent>>> transitions = new(1);
    private Versioned<Int64Version, TState> current = new(Int64Version.Successor(Int64Version.Initial), TStateEvent.InitialState);
    private bool changed;

    public Versioned<Int64Version, TState> Current
    {
        get { lock (this.gate) return this.current; }
    }

    public IObservable<Versioned<Int64Version, EventTransition<TState, TEvent>>> Transitions =>
        this.transitions.AsObservable();

    /// <summary>
    /// The initial state at version 1 for a stream from an older version while the entity has had no
    /// event; otherwise none, and the transitions carry what the stream needs.
    /// </summary>
    public FSharpValueOption<Versioned<Int64Version, TState>> Opening(Int64Version availableVersion)
    {
        lock (this.gate)
            return !this.changed && Int64Version.Compare(availableVersion, this.current.Version) < 0
                ? FSharpValueOption<Versioned<Int64Version, TState>>.NewValueSome(this.current)
                : FSharpValueOption<Versioned<Int64Version, TState>>.ValueNone;
    }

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
                this.changed = true;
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

public static class StreamExtensions
{
    /// <summary>
    /// The updates of a stream, after the whole opening state when there is one.
    /// </summary>
    public static async IAsyncEnumerable<Versioned<TVersion, EventUpdate<TState, TEvent>>> StartingWith<TVersion, TState, TEvent>(
        this ChannelReader<Versioned<TVersion, EventUpdate<TState, TEvent>>> updates,
        FSharpValueOption<Versioned<TVersion, TState>> opening,
        [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        if (opening.IsSome)
            yield return new(opening.Value.Version, EventUpdate<TState, TEvent>.NewState(opening.Value.Item));
        await foreach (var update in updates.ReadAllAsync(cancellationToken))
            yield return update;
    }
}
