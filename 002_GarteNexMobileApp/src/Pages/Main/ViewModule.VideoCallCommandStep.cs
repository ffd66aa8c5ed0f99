/*
 * Turns the main page's video-call command state into a view step for the actions area, as an F#
 * function object that is invoked with a MainPageState. When no call has started the step yields
 * an empty optional action. Otherwise it picks, by phase, either a calling view of past, current
 * and upcoming steps or an in-call view. That view is lifted through VideoCallView and ActionsView
 * into an optional action. The optional-action view is then bound with dvo by
 * BindVideoCallActionView, and the composed reader is run against environment to give the returned
 * writer.
 */
namespace GarteNex.Mobile.App.Pages.Main
{
    using System;
    using GarteNex.Mobile.App.Actions.VideoCall.Calling;
    using GarteNex.Mobile.App.Shared;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using ActionsView = GarteNex.Mobile.App.Actions.View;
    using AppState = GarteNex.Mobile.App.Shared.State;
    using CallingView = GarteNex.Mobile.App.Actions.VideoCall.Calling.View;
    using InCallView = GarteNex.Mobile.App.Actions.VideoCall.InCall.View;
    using MainPageState = GarteNex.Mobile.App.Shared.MainPage.State;
    using VideoCallCommand = GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;
    using VideoCallView = GarteNex.Mobile.App.Actions.VideoCall.View;

    public static partial class ViewModule
    {
        internal sealed partial class VideoCallCommandStep<a, b, c, d, e, f, g, h> : FSharpFunc<MainPageState, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<Unit, h>>>
        {
            /// <summary>
            /// Each branch only builds a reader chain for its phase. The chain is evaluated by the
            /// single Invoke at the end, so the result depends on both the state passed in and
            /// environment.
            /// </summary>
            public override Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<Unit, h>> Invoke(
              MainPageState state)
            {
                // A value option of the started state: ValueNone means no video call is in
                // progress, and ValueSome holds the current phase of the call.
                FSharpValueOption<VideoCallCommand.StartedState> startedState = state.csn.item;
                ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, FSharpValueOption<ActionsView>> actionView;
                // Tag 0 is ValueNone for FSharpValueOption, so this branch covers "no call
                // started".
                if (startedState.Tag == 0) {
                    FSharpValueOption<ActionsView> noAction = FSharpValueOption<ActionsView>.ValueNone;
                    // The result is Ok(ValueNone) paired with the empty ViewOutput. With no call
                    // running, the step reports success and contributes no view output.
                    Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<FSharpValueOption<ActionsView>, h>> noActionWriter = new Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<FSharpValueOption<ActionsView>, h>>(
                        FSharpResult<FSharpValueOption<ActionsView>, h>.NewOk(noAction),
                        Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>>());
                    // Whichever branch runs, actionView ends up with the same type: a view of an
                    // optional ActionsView. This lets the binding after the if/else handle both
                    // cases alike.
                    actionView = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, FSharpValueOption<ActionsView>>(
                        new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<FSharpValueOption<ActionsView>, h>>>(
                            new ViewModule.ReturnOptionalAction<a, b, c, d, e, f, g, h>(noActionWriter)));
                } else {
                    // Item is read only on the ValueSome path, because the ValueNone case was
                    // handled above.
                    VideoCallCommand.StartedState started = startedState.Item;
                    ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, VideoCallView> videoCallView;
                    // The five phases map to two families of view. AcquiringLocation,
                    // SendingLocation and Calling produce a CallingView step list. CallConnecting
                    // and InCall produce an InCallView.
                    switch (started.Tag) {
                        case VideoCallCommand.StartedState.Tags.AcquiringLocation: {
                            // In the first phase nothing is past yet. Getting the location is
                            // current, and sending the location and calling are upcoming in that
                            // order. canSkip is true so the location work can be skipped. Each
                            // label is a plain string key, and Step<Unit> carries null because F#
                            // unit is represented by null.
                            CallingView callingView = new CallingView(
                                FSharpList<Step<PastStepState>>.Empty,
                                new Step<Unit>(null, "getLocationLabel"),
                                FSharpList<Step<Unit>>.Cons(
                                    new Step<Unit>(null, "sendingLocationStatusLabel"),
                                    FSharpList<Step<Unit>>.Cons(
                                        new Step<Unit>(null, "calling"),
                                        FSharpList<Step<Unit>>.Empty)),
                                canSkip: true);
                            // Every phase uses the same pattern: wrap the fixed view in Ok with an
                            // empty ViewOutput, so this step adds no output of its own.
                            Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<CallingView, h>> callingWriter = new Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<CallingView, h>>(
                                FSharpResult<CallingView, h>.NewOk(callingView),
                                Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>>());
                            // ConstantView turns the fixed writer into a reader that ignores the
                            // environment. The chain can therefore be built now and evaluated
                            // later.
                            ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, CallingView> callingInfo = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, CallingView>(
                                new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<CallingView, h>>>(
                                    ConstantView<a, b, c, d, e, f, g, CallingView, h>(callingWriter).Reader));
                            // ProcessCallingRequestOutput takes the calling view's ViewInfo and
                            // yields a reader whose result type is VideoCallView. This is how a
                            // CallingView becomes the common video-call type expected after the
                            // switch.
                            videoCallView = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, VideoCallView>(
                                new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<VideoCallView, h>>>(
                                    ProcessCallingRequestOutput<a, b, c, d, e, f, g, h>(callingInfo.ViewInfo).Reader));
                        }
                            break;
                        case VideoCallCommand.StartedState.Tags.SendingLocation: {
                            // The location has been obtained, so that step moves to the past as
                            // Completed and sending becomes current. canSkip stays
                            // true through this phase as in the first one.
                            CallingView callingView = new CallingView(
                                FSharpList<Step<PastStepState>>.Cons(
                                    new Step<PastStepState>(PastStepState.Completed, "getLocationLabel"),
                                    FSharpList<Step<PastStepState>>.Empty),
                                new Step<Unit>(null, "sendingLocationStatusLabel"),
                                FSharpList<Step<Unit>>.Cons(
                                    new Step<Unit>(null, "calling"),
                                    FSharpList<Step<Unit>>.Empty),
                                canSkip: true);
                            // Same constant wrapping as in the first phase, only the step lists
                            // differ. Changing the label strings here must stay consistent across
                            // all three calling phases.
                            Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<CallingView, h>> callingWriter = new Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<CallingView, h>>(
                                FSharpResult<CallingView, h>.NewOk(callingView),
                                Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>>());
                            ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, CallingView> callingInfo = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, CallingView>(
                                new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<CallingView, h>>>(
                                    ConstantView<a, b, c, d, e, f, g, CallingView, h>(callingWriter).Reader));
                            // As in the first phase, ProcessCallingRequestOutput lifts the calling
                            // view to a VideoCallView.
                            videoCallView = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, VideoCallView>(
                                new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<VideoCallView, h>>>(
                                    ProcessCallingRequestOutput<a, b, c, d, e, f, g, h>(callingInfo.ViewInfo).Reader));
                        }
                            break;
                        case VideoCallCommand.StartedState.Tags.Calling: {
                            // The Calling tag guarantees this cast succeeds. The payload records
                            // how the flow arrived at calling.
                            VideoCallCommand.CallingState callingState = ((VideoCallCommand.StartedState.Calling)started).item;
                            // csf is the earlier phase; it decides how the two location steps are
                            // shown as past.
                            VideoCallCommand.CallingStatePrevious previous = callingState.csf;
                            // Item1 is the get-location state and Item2 the sending-location
                            // state. For example, SkippedFromSendingLocation gives get-location
                            // Completed and sending Failed, while a normal SendingLocation gives
                            // both Completed.
                            System.ValueTuple<PastStepState, PastStepState> stepStates;
                            if (previous is VideoCallCommand.CallingStatePrevious.SkippedFromSendingLocation) {
                                stepStates = new System.ValueTuple<PastStepState, PastStepState>(PastStepState.Completed, PastStepState.Failed);
                            } else if (previous is VideoCallCommand.CallingStatePrevious.SendingLocation) {
                                stepStates = new System.ValueTuple<PastStepState, PastStepState>(PastStepState.Completed, PastStepState.Completed);
                            } else {
                                // Any other previous value, one that is neither of the two checked
                                // cases, shows get-location as Failed and sending as Skipped.
                                stepStates = new System.ValueTuple<PastStepState, PastStepState>(PastStepState.Failed, PastStepState.Skipped);
                            }
                            // The tuple is unpacked into named locals so the step list below reads
                            // in display order, with get-location first.
                            PastStepState sendingLocationStep = stepStates.Item2;
                            PastStepState getLocationStep = stepStates.Item1;
                            // In the calling phase both location steps are past, with the states
                            // chosen above. Calling is current and nothing follows. Location work
                            // is over, so canSkip is false.
                            CallingView callingView = new CallingView(
                                FSharpList<Step<PastStepState>>.Cons(
                                    new Step<PastStepState>(getLocationStep, "getLocationLabel"),
                                    FSharpList<Step<PastStepState>>.Cons(
                                        new Step<PastStepState>(sendingLocationStep, "sendingLocationStatusLabel"),
                                        FSharpList<Step<PastStepState>>.Empty)),
                                new Step<Unit>(null, "calling"),
                                FSharpList<Step<Unit>>.Empty,
                                canSkip: false);
                            // The calling phase has no upcoming steps, but it still yields a
                            // constant Ok view with empty output like the earlier phases.
                            Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<CallingView, h>> callingWriter = new Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<CallingView, h>>(
                                FSharpResult<CallingView, h>.NewOk(callingView),
                                Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>>());
                            ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, CallingView> callingInfo = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, CallingView>(
                                new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<CallingView, h>>>(
                                    ConstantView<a, b, c, d, e, f, g, CallingView, h>(callingWriter).Reader));
                            // Same lift as the other calling phases; only the CallingView contents
                            // change between them.
                            videoCallView = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, VideoCallView>(
                                new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<VideoCallView, h>>>(
                                    ProcessCallingRequestOutput<a, b, c, d, e, f, g, h>(callingInfo.ViewInfo).Reader));
                        }
                            break;
                        case VideoCallCommand.StartedState.Tags.CallConnecting: {
                            // While connecting there is no call start time yet, so the in-call
                            // view gets ValueNone instead of a timestamp.
                            InCallView inCallView = new InCallView(
                                FSharpValueOption<DateTimeOffset>.ValueNone);
                            Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<InCallView, h>> inCallWriter = new Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<InCallView, h>>(
                                FSharpResult<InCallView, h>.NewOk(inCallView),
                                Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>>());
                            // ReturnInCall wraps the fixed in-call writer as the reader for an
                            // InCallView, in the same way ConstantView does for the calling
                            // phases.
                            ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, InCallView> inCallInfo = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, InCallView>(
                                new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<InCallView, h>>>(
                                    new ViewModule.ReturnInCall<a, b, c, d, e, f, g, h>(inCallWriter)));
                            // MapInCallToVideoCall lifts the InCallView result to VideoCallView.
                            // Both in-call phases then meet the calling phases at the same type.
                            videoCallView = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, VideoCallView>(
                                new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<VideoCallView, h>>>(
                                    new ViewModule.MapInCallToVideoCall<a, b, c, d, e, f, g, h>(inCallInfo.ViewInfo)));
                        }
                            break;
                        default: {
                            // Every tag not matched above is treated as InCall. The cast assumes
                            // that, so a new StartedState case added without its own branch would
                            // arrive here.
                            VideoCallCommand.InCallState inCallState = ((VideoCallCommand.StartedState.InCall)started).item;
                            // csk, a DateTimeOffset, is passed as ValueSome. This is what
                            // separates a live call from the connecting phase, which passes
                            // ValueNone.
                            InCallView inCallView = new InCallView(
                                FSharpValueOption<DateTimeOffset>.NewValueSome(inCallState.csk));
                            Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<InCallView, h>> inCallWriter = new Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<InCallView, h>>(
                                FSharpResult<InCallView, h>.NewOk(inCallView),
                                Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>>());
                            ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, InCallView> inCallInfo = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, InCallView>(
                                new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<InCallView, h>>>(
                                    new ViewModule.ReturnInCall<a, b, c, d, e, f, g, h>(inCallWriter)));
                            videoCallView = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, VideoCallView>(
                                new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<VideoCallView, h>>>(
                                    new ViewModule.MapInCallToVideoCall<a, b, c, d, e, f, g, h>(inCallInfo.ViewInfo)));
                        }
                            break;
                    }
                    // After the switch every phase has a VideoCallView. MapVideoCallToAction turns
                    // it into an ActionsView so it can sit alongside the other action kinds.
                    ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, ActionsView> someActionView = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, ActionsView>(
                        new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<ActionsView, h>>>(
                            new ViewModule.MapVideoCallToAction<a, b, c, d, e, f, g, h>(videoCallView.ViewInfo)));
                    // MapActionToSome wraps the action in a value option, so this branch matches
                    // the type of the no-call branch.
                    actionView = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, FSharpValueOption<ActionsView>>(
                        new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<FSharpValueOption<ActionsView>, h>>>(
                            new ViewModule.MapActionToSome<a, b, c, d, e, f, g, h>(someActionView.ViewInfo)));
                }
                // BindVideoCallActionView combines dvo with the optional-action view and yields a
                // Unit result. That matches the Result<Unit, h> writer this function must return.
                ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, Unit> unitView = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, h, Unit>(
                    new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionsView, g>>, FSharpResult<Unit, h>>>(
                        new ViewModule.BindVideoCallActionView<a, b, c, d, e, f, g, h>(dvo, actionView.ViewInfo)));
                // The reader is applied to environment only here, which runs the whole chain built
                // above and returns its writer with the accumulated view output.
                return unitView.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
