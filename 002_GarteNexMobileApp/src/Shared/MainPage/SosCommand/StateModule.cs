using GarteNex.Shared;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.SosCommand;

[CompilationMapping(SourceConstructFlags.Module)]
public static class StateModule
{
    /// <summary>
    /// No SOS is under way.
    /// </summary>
    public static State initial { get; } = State.NewState(FSharpValueOption<StartedState>.ValueNone);

    /// <summary>
    /// Started begins an SOS and Cleared ends it. Once getting the location ends, well or not, the
    /// SOS is sent, with the outcome of getting the location.
    /// </summary>
    public static State reducer(State state, Event @event)
    {
        if (@event.IsCleared)
        {
            return initial;
        }
        if (@event is Event.Started started)
        {
            return State.NewState(FSharpValueOption<StartedState>.NewValueSome(StartedState.NewAcquiringLocation(started.item)));
        }
        if (state.Item.IsNone || !state.Item.Item.IsAcquiringLocation)
        {
            return state;
        }
        LocationAcquisitionResult result = @event switch
        {
            Event.LocationAcquisitionSucceeded e => new LocationAcquisitionResult(e.item.Time, FSharpResult<AcquiredGeolocation, LocationAcquisitionError>.NewOk(e.item.Location)),
            _ => new LocationAcquisitionResult(((Event.LocationAcquisitionFailed)@event).item.Time, FSharpResult<AcquiredGeolocation, LocationAcquisitionError>.NewError(((Event.LocationAcquisitionFailed)@event).item.Error)),
        };
        return State.NewState(FSharpValueOption<StartedState>.NewValueSome(StartedState.NewSendingLocation(new SendingLocationState(result))));
    }
}
