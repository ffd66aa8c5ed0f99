using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Fills;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Xunit;

namespace GarteNex.Tests.Mvu;

/// <summary>
/// A counter: the state is the sum of the events.
/// </summary>
public readonly struct Counter : IStateEvent<int, int, Counter>
{
    public static int InitialState => 0;

    public static int Reducer(int state, int @event) => state + @event;
}

public class EventUpdatesTests
{
    static Int64Version V(long version) => new(version);

    static Versioned<Int64Version, EventUpdate<int, int>> Event(long version, int @event) =>
        new(V(version), EventUpdate<int, int>.NewEvent(@event));

    static Versioned<Int64Version, EventUpdate<int, int>> State(long version, int state) =>
        new(V(version), EventUpdate<int, int>.NewState(state));

    static Versioned<Int64Version, EventTransition<int, int>> Transition(long version, int @event, int state) =>
        new(V(version), new EventTransition<int, int>(@event, state));

    [Fact]
    public async Task UpdatesFoldIntoTheStateAndOnlyAcceptedOnesComeOut()
    {
        var updates = new[]
        {
            Event(2, 5),   // next version: applied, 10 + 5
            Event(2, 5),   // repeated version: rejected
            Event(4, 1),   // skips version 3: rejected
            State(5, 40),  // a whole state for any later version: taken as is
            Event(3, 7),   // older version: rejected
            Event(6, 2),   // next version again: applied, 40 + 2
        };

        var states = await updates.ToObservable()
            .OfEventUpdates(new Versioned<Int64Version, int>(V(1), 10), Hint.Of<Counter>())
            .ToArray();

        Assert.Equal(new[] { (V(2), 15), (V(5), 40), (V(6), 42) }, states.Select(s => (s.Version, s.Item)));
    }

    [Fact]
    public async Task StaleUpdatesLeaveTheAvailableStateAndEmitNothing()
    {
        var states = await new[] { Event(1, 5), State(1, 99), Event(3, 1) }.ToObservable()
            .OfEventUpdates(new Versioned<Int64Version, int>(V(1), 10), Hint.Of<Counter>())
            .ToArray();

        Assert.Empty(states);
    }

    [Fact]
    public async Task TransitionsBecomeTheEventForTheNextVersionAndTheStateAfterAGap()
    {
        var transitions = new[]
        {
            Transition(2, 5, 15),  // right after the available version 1: the event
            Transition(2, 5, 15),  // repeated: not needed
            Transition(4, 3, 25),  // version 3 was missed: the whole state
            Transition(3, 7, 22),  // older than what was sent: not needed
            Transition(5, 2, 27),  // next again: the event
        };

        var updates = await transitions.ToObservable().AsEventUpdates(V(1)).ToArray();

        Assert.Equal(new[] { Event(2, 5), State(4, 25), Event(5, 2) }, updates);
        // The client side folds them back into the same state the transitions end with.
        var states = await updates.ToObservable().OfEventUpdates(new Versioned<Int64Version, int>(V(1), 10), Hint.Of<Counter>()).ToArray();
        Assert.Equal((V(5), 27), (states[^1].Version, states[^1].Item));
    }

    [Fact]
    public async Task TransitionsNotNewerThanTheAvailableVersionAreNeverSent()
    {
        var updates = await new[] { Transition(1, 5, 15), Transition(1, 5, 15) }.ToObservable().AsEventUpdates(V(1)).ToArray();

        Assert.Empty(updates);
    }

    [Fact]
    public async Task TheChannelReaderSendsTheEventOnlyForTheVersionRightAfterTheAvailableOne()
    {
        var transitions = new[] { Transition(1, 9, 9), Transition(2, 5, 15), Transition(3, 7, 22) };

        var reader = transitions.ToObservable().AsEventUpdatesChannelReader(V(1), default);
        var updates = await reader.ReadAllAsync().ToArrayAsync();

        // The available version never moves, so the version after next already comes as a state.
        Assert.Equal(new[] { Event(2, 5), State(3, 22) }, updates);
    }
}
