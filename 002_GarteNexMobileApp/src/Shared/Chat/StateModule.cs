using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Chat;

[CompilationMapping(SourceConstructFlags.Module)]
public static class StateModule
{
    /// <summary>
    /// No chat command was sent yet.
    /// </summary>
    public static State initial { get; } = new State(
        FSharpValueOption<CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse>>.ValueNone,
        FSharpValueOption<CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>>.ValueNone,
        FSharpValueOption<CommandState<SendAddressCommandRequest, string, SendAddressCommandResponse>>.ValueNone);

    /// <summary>
    /// A submit starts the command afresh; a completion or crash updates the command it belongs
    /// to (CommandEvent.Apply).
    /// </summary>
    public static State reducer(State state, Event @event) =>
        @event switch
        {
            Event.SendMessage e => new State(CommandEvent.Apply(e.item, state.sendMessageCommand), state.sendCurrentLocationCommand, state.sendAddressCommand),
            Event.SendCurrentLocation e => new State(state.sendMessageCommand, CommandEvent.Apply(e.item, state.sendCurrentLocationCommand), state.sendAddressCommand),
            _ => new State(state.sendMessageCommand, state.sendCurrentLocationCommand, CommandEvent.Apply(((Event.SendAddress)@event).item, state.sendAddressCommand)),
        };
}
