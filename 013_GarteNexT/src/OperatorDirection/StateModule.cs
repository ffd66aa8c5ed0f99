/*
 * Folds events into a State holding an optional AsteriskInfo, starting empty; removal clears it,
 * and any other event replaces it.
 */
using Microsoft.FSharp.Core;

namespace GarteNex.T.OperatorDirection;

public static class StateModule
{
    public static State initial { get; } =
        new State(FSharpValueOption<AsteriskInfo>.ValueNone);

    /// <summary>
    /// The incoming state is ignored, so each event alone decides the result.
    /// </summary>
    public static State reducer(State state, Event @event) =>
        @event switch
        {
            Event.AsteriskInfoRemoved _ =>
                new State(FSharpValueOption<AsteriskInfo>.ValueNone),
            _ =>
                new State(FSharpValueOption<AsteriskInfo>.NewValueSome(
                    ((Event.AsteriskInfoUpdated)@event).Item.asteriskInfo)),
        };
}
