using Microsoft.FSharp.Core;

namespace GarteNex.T.Operator;

[CompilationMapping(SourceConstructFlags.Module)]
public static class StateModule
{
    /// <summary>
    /// An operator with neither a SIP account nor a response centre.
    /// </summary>
    public static State initial { get; } =
        new State(FSharpValueOption<SipAccountInfo>.ValueNone, FSharpValueOption<ErcInfo>.ValueNone);

    /// <summary>
    /// Sets or clears the one detail the event names and keeps the other.
    /// </summary>
    public static State reducer(State state, Event @event) =>
        @event switch
        {
            Event.SipAccountInfoUpdated updated => new State(FSharpValueOption<SipAccountInfo>.NewValueSome(updated.Item), state.ErcInfo),
            Event.SipAccountInfoRemoved _ => new State(FSharpValueOption<SipAccountInfo>.ValueNone, state.ErcInfo),
            Event.ErcInfoUpdated updated => new State(state.SipAccountInfo, FSharpValueOption<ErcInfo>.NewValueSome(updated.Item)),
            _ => new State(state.SipAccountInfo, FSharpValueOption<ErcInfo>.ValueNone),
        };
}
