using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;

[CompilationMapping(SourceConstructFlags.Module)]
public static class StateModule
{
    /// <summary>
    /// No video call is under way.
    /// </summary>
    public static State initial { get; } = State.NewState(FSharpValueOption<StartedState>.ValueNone);

    /// <summary>
    /// Started begins a call and Cleared ends it. In between the call goes from getting the
    /// location to sending it and on to calling; a failure or a skip moves it on to calling with
    /// how the location steps ended, and from calling to connecting and in the call. An event that does not fit the step the call is at leaves
    /// it as it is.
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
        if (state.Item.IsNone)
        {
            return state;
        }
        FSharpValueOption<StartedState> next = (state.Item.Item, @event) switch
        {
            (StartedState.AcquiringLocation, Event.LocationAcquisitionSucceeded e) =>
                FSharpValueOption<StartedState>.NewValueSome(StartedState.NewSendingLocation(new SendingLocationState(e.item.Location, e.item.Time))),
            (StartedState.AcquiringLocation, Event.LocationAcquisitionFailed e) =>
                FSharpValueOption<StartedState>.NewValueSome(StartedState.NewCalling(new CallingState(CallingStatePrevious.SkippedFromAcquiringLocation, e.item.Time))),
            (StartedState.AcquiringLocation, Event.Skipped e) =>
                FSharpValueOption<StartedState>.NewValueSome(StartedState.NewCalling(new CallingState(CallingStatePrevious.SkippedFromAcquiringLocation, e.item.Time))),
            (StartedState.SendingLocation s, Event.LocationSendSucceeded e) =>
                FSharpValueOption<StartedState>.NewValueSome(StartedState.NewCalling(new CallingState(CallingStatePrevious.NewSendingLocation(s.item), e.item.Time))),
            (StartedState.SendingLocation s, Event.LocationSendFailed e) =>
                FSharpValueOption<StartedState>.NewValueSome(StartedState.NewCalling(new CallingState(CallingStatePrevious.NewSkippedFromSendingLocation(s.item), e.item.Time))),
            (StartedState.SendingLocation s, Event.Skipped e) =>
                FSharpValueOption<StartedState>.NewValueSome(StartedState.NewCalling(new CallingState(CallingStatePrevious.NewSkippedFromSendingLocation(s.item), e.item.Time))),
            (StartedState.Calling, Event.CallConnecting e) =>
                FSharpValueOption<StartedState>.NewValueSome(StartedState.NewCallConnecting(e.item)),
            (StartedState.Calling or StartedState.CallConnecting, Event.CallConnected e) =>
                FSharpValueOption<StartedState>.NewValueSome(StartedState.NewInCall(new InCallState(e.item.Time))),
            _ => state.Item,
        };
        return State.NewState(next);
    }
}
