/*
 * Supplies the page's starting state and the reducer that folds each event into a new State.
 */
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Pages;

[CompilationMapping(SourceConstructFlags.Module)]
public static class StateModule
{
    /// <summary>
    /// No profile update was sent yet.
    /// </summary>
    public static State initial { get; } = new State(FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>>.ValueNone);

    /// <summary>
    /// Casts to the only Event case, then passes its item and the previous command state to
    /// CommandEvent.Apply.
    /// </summary>
    public static State reducer(State state, Event @event) =>
        new State(CommandEvent.Apply(((Event.UpdateMobileUser)@event).item, state.updateMobileUserCommand));
}
