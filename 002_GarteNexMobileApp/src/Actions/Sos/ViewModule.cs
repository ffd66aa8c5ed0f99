/*
 * Turns a started SOS state into a two-step progress view (get location, send location), wrapped
 * as an Ok result in a Writer with an empty log, inside a Reader that ignores its input.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using SosCommand = GarteNex.Mobile.App.Shared.MainPage.SosCommand;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Sos {
    public static class ViewModule {
        public static ViewInfo<a, b, c, View> info<a, b, c>(
            SosCommand.StartedState startedState
        ) where b : IMonoid<b> {
            // A SendingLocation state puts the location step in the past, Completed or Failed by
            // crh.IsOk, with sending current; any other state has location current and sending
            // still ahead.
            var view = startedState switch {
                SosCommand.StartedState.SendingLocation sendingLocation =>
                    new View(
                        pastSteps: ListModule.OfArray(new[] {
                            new Step<PastStepState>(
                                sendingLocation.item.cre.crh.IsOk ?
                                PastStepState.Completed :
                                PastStepState.Failed,
                                "getLocationLabel")
                        }),
                        currentStep: new Step<Microsoft.FSharp.Core.Unit>(null, "sendingLocationStatusLabel"),
                        futureSteps: FSharpList<Step<Microsoft.FSharp.Core.Unit>>.Empty
                    ),
                _ =>
                    new View(
                        pastSteps: FSharpList<Step<PastStepState>>.Empty,
                        currentStep: new Step<Microsoft.FSharp.Core.Unit>(null, "getLocationLabel"),
                        futureSteps: ListModule.OfArray(new[] {
                            new Step<Microsoft.FSharp.Core.Unit>(null, "sendingLocationStatusLabel")
                        }))
            };

            // The log starts as Monoid.Empty, so this view adds no output.
            var writer = new Writer<b, FSharpResult<View, c>>(FSharpResult<View, c>.NewOk(view), Monoid.Empty<b>());

            // The one writer built above is returned for every input.
            return new ViewInfo<a, b, c, View>(new Reader<a, Writer<b, FSharpResult<View, c>>>(
                FSharpFunc<a, Writer<b, FSharpResult<View, c>>>.FromConverter(_ => writer)));
        }
    }
}
