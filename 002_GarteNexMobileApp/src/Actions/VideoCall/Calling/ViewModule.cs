/*
 * Builds the view shown while a video call is placed: the get-location and send-location steps are
 * both past, the calling step is current, and nothing follows. Each past step's outcome comes from
 * csf, and the view is returned Ok with an empty Writer log inside a Reader that ignores its
 * input.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using VideoCallCommand = GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.VideoCall.Calling {
    public static class ViewModule {
        public static ViewInfo<a, b, c, View> infoWhenCalling<a, b, c>(
            VideoCallCommand.CallingState state
        ) where b : IMonoid<b> {

            // SendingLocation marks both steps Completed, SkippedFromSendingLocation marks sending
            // Failed, and any other case marks location Failed and sending Skipped.
            var (getLocation, sendingLocationStatus) = state.csf switch {
                VideoCallCommand.CallingStatePrevious.SendingLocation _ =>
                    (PastStepState.Completed, PastStepState.Completed),
                VideoCallCommand.CallingStatePrevious.SkippedFromSendingLocation _ =>
                    (PastStepState.Completed, PastStepState.Failed),
                _ =>
                    (PastStepState.Failed, PastStepState.Skipped)
            };

            var writer = new Writer<b, FSharpResult<View, c>>(FSharpResult<View, c>.NewOk(new View(
                        previousSteps: ListModule.OfArray(new[] {
                            new Step<PastStepState>(getLocation, "getLocationLabel"),
                            new Step<PastStepState>(sendingLocationStatus, "sendingLocationStatusLabel")
                        }),
                        currentStep: new Step<Microsoft.FSharp.Core.Unit>(null, "calling"),
                        nextSteps: FSharpList<Step<Microsoft.FSharp.Core.Unit>>.Empty,
                        false
                    )), Monoid.Empty<b>());

            // The same writer comes back whatever input the Reader gets.
            return new ViewInfo<a, b, c, View>(new Reader<a, Writer<b, FSharpResult<View, c>>>(
                FSharpFunc<a, Writer<b, FSharpResult<View, c>>>.FromConverter(_ => writer)));
        }
    }
}
