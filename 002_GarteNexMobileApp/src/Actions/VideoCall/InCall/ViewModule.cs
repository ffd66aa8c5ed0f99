/*
 * Builds the in-call view from state.csk, always present as ValueSome, returned Ok with an empty
 * Writer log inside a Reader that returns the same writer for any input.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using VideoCallCommand = GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;
using Microsoft.FSharp.Core;
using System;

namespace GarteNex.Mobile.App.Actions.VideoCall.InCall {
    public static class ViewModule {
        public static ViewInfo<a, b, c, View> infoWhenInCall<a, b, c>(
            VideoCallCommand.InCallState state
        )
          where b : IMonoid<b> {
            // No other field of the state feeds the view.
            var writer = new Writer<b, FSharpResult<View, c>>(FSharpResult<View, c>.NewOk(new View(
                  FSharpValueOption<DateTimeOffset>.NewValueSome(state.csk)
              )), Monoid.Empty<b>());

            return new ViewInfo<a, b, c, View>(new Reader<a, Writer<b, FSharpResult<View, c>>>(
                FSharpFunc<a, Writer<b, FSharpResult<View, c>>>.FromConverter(_ => writer)));
        }
    }
}
