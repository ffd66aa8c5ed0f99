using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static class EventTransitionExtensions
{
    /// <summary>
    /// Turns a transition into the update that a holder of availableVersion needs: the event alone
    /// when the transition is the very next version, the whole state when versions were skipped.
    /// A transition for availableVersion or an older one is not needed, and false is returned.
    /// </summary>
    public static bool Match<TVersion, TState, TEvent>(
        this Versioned<TVersion, EventTransition<TState, TEvent>> versionedTransition,
        TVersion availableVersion,
        out Versioned<TVersion, EventUpdate<TState, TEvent>> versionedUpdate)
        where TVersion : IVersion<TVersion>
    {
        var transition = versionedTransition.Item;
        if (TVersion.Compare(versionedTransition.Version, TVersion.Successor(availableVersion)) == 0)
        {
            versionedUpdate = new Versioned<TVersion, EventUpdate<TState, TEvent>>(versionedTransition.Version, EventUpdate<TState, TEvent>.NewEvent(transition.Event));
            return true;
        }
        if (TVersion.Compare(versionedTransition.Version, availableVersion) > 0)
        {
            versionedUpdate = new Versioned<TVersion, EventUpdate<TState, TEvent>>(versionedTransition.Version, EventUpdate<TState, TEvent>.NewState(transition.State));
            return true;
        }
        versionedUpdate = default;
        return false;
    }
}
