/*
 * Holds the starting State, with no request made, and the reducer that turns each Event into the
 * next State.
 */
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Geolocation;

[CompilationMapping(SourceConstructFlags.Module)]
public static class StateModule
{
    /// <summary>
    /// No location was asked for yet.
    /// </summary>
    public static State initial { get; } = new State(FSharpValueOption<CommandState<GetCommand.Request, GetCommand.Error, GetCommand.Response>>.ValueNone);

    /// <summary>
    /// Casts to GetCommand, the only Event case, and passes its item plus the old command to
    /// CommandEvent.Apply.
    /// </summary>
    public static State reducer(State state, Event @event) =>
        new State(CommandEvent.Apply(((Event.GetCommand)@event).item, state.command));
}
