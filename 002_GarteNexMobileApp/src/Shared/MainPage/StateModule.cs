/*
 * Combines the three command reducers into one page reducer. Each event's payload goes to the
 * matching command's reducer, and the other two command states are carried unchanged into a new
 * State.
 */
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage;

[CompilationMapping(SourceConstructFlags.Module)]
public static class StateModule
{
    /// <summary>
    /// No call, SOS or video call is under way.
    /// </summary>
    public static State initial { get; } = new State(CallCommand.StateModule.initial, SosCommand.StateModule.initial, VideoCallCommand.StateModule.initial);

    /// <summary>
    /// Any event that is neither CallCommand nor SosCommand is cast to VideoCallCommand, so an
    /// event of another type reaching this reducer throws InvalidCastException.
    /// </summary>
    public static State reducer(State state, Event @event) =>
        @event switch
        {
            Event.CallCommand e => new State(CallCommand.StateModule.reducer(state.csl, e.item), state.csm, state.csn),
            Event.SosCommand e => new State(state.csl, SosCommand.StateModule.reducer(state.csm, e.item), state.csn),
            _ => new State(state.csl, state.csm, VideoCallCommand.StateModule.reducer(state.csn, ((Event.VideoCallCommand)@event).item)),
        };
}
