using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

[CompilationMapping(SourceConstructFlags.Module)]
public static class StateModule
{
    /// <summary>
    /// The state the app starts from: nothing followed and no command sent.
    /// </summary>
    public static State initial { get; } = new State(T.StateModule.initial, P.StateModule.initial, Authentication.StateModule.initial, MainPage.StateModule.initial, Chat.StateModule.initial, Geolocation.StateModule.initial, Pages.StateModule.initial);

    /// <summary>
    /// Each event changes only the part of the state it belongs to; Cleared (after a sign-out)
    /// goes back to the initial state.
    /// </summary>
    public static State reducer(State state, Event @event) =>
        @event switch
        {
            Event.T e => new State(T.StateModule.reducer(state.cte, e.item), state.ctf, state.ctg, state.cth, state.cti, state.ctj, state.ctk),
            Event.P e => new State(state.cte, P.StateModule.reducer(state.ctf, e.item), state.ctg, state.cth, state.cti, state.ctj, state.ctk),
            Event.Authentication e => new State(state.cte, state.ctf, Authentication.StateModule.reducer(state.ctg, e.item), state.cth, state.cti, state.ctj, state.ctk),
            Event.MainPage e => new State(state.cte, state.ctf, state.ctg, MainPage.StateModule.reducer(state.cth, e.item), state.cti, state.ctj, state.ctk),
            Event.Chat e => new State(state.cte, state.ctf, state.ctg, state.cth, Chat.StateModule.reducer(state.cti, e.item), state.ctj, state.ctk),
            Event.Geolocation e => new State(state.cte, state.ctf, state.ctg, state.cth, state.cti, Geolocation.StateModule.reducer(state.ctj, e.item), state.ctk),
            Event._Cleared => initial,
            _ => new State(state.cte, state.ctf, state.ctg, state.cth, state.cti, state.ctj, Pages.StateModule.reducer(state.ctk, ((Event.Pages)@event).item)),
        };
}
