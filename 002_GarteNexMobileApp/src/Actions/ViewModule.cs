/*
 * Turns the started state of the main page's call and SOS commands into step-by-step progress
 * views, then wraps each one in the platform's ViewInfo. For each command, a branch on the started
 * state decides which steps are past (each with a PastStepState outcome), which step is current
 * and which are still ahead. The string on each step is passed through unchanged. The chosen view
 * is put in a Writer as an Ok result with an empty monoid output, behind a Reader that ignores its
 * context. A second Reader runs the first and lifts the Ok value into the shared View union
 * through View.NewCall or View.NewSos, leaving the output as it is, so no branch here ever
 * produces an Error.
 */
namespace GarteNex.Mobile.App.Actions
{
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static partial class ViewModule
  {
    /// <summary>
    /// Builds the call-command view. Monoid must implement IMonoid so that Monoid.Empty can supply
    /// the writer's output. The result does not depend on ScopedContext: every context gets the
    /// same Ok view.
    /// </summary>
    public static global::GarteNex.Platform.Mvu.ViewInfo<ScopedContext, Monoid, Error, View> infoWhenCall<ScopedContext, Monoid, Error>(
      global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.StartedState startedState)
      where Monoid : global::GarteNex.Platform.Domain.IMonoid<Monoid>
    {
      return ((global::System.Func<global::GarteNex.Platform.Mvu.ViewInfo<ScopedContext, Monoid, Error, View>>)(() =>
      {
        // v is the Call.View picked from startedState; each branch below builds and returns its
        // own view directly.
        var v = ((global::System.Func<global::GarteNex.Mobile.App.Actions.Call.View>)(() =>
        {
          var view = ((global::System.Func<global::GarteNex.Mobile.App.Actions.Call.View>)(() =>
          {
            // The three cases are checked in order: sending location, calling, then anything else.
            // Any started state that is neither of the first two falls to the last branch, which
            // shows location acquisition as the current step.
            if (startedState.IsSendingLocation)
            {
              return ((global::System.Func<global::GarteNex.Mobile.App.Actions.Call.View>)(() =>
              {
                // While the location is being sent, getting the location is shown as completed,
                // sending is current and calling is still ahead. The last argument is true here
                // and in the fallback branch, the two cases whose list of upcoming steps is not
                // empty. In the calling branch it is false.
                return new global::GarteNex.Mobile.App.Actions.Call.View(global::Microsoft.FSharp.Collections.ListModule.OfArray<global::GarteNex.Mobile.App.Actions.Call.Step<global::GarteNex.Mobile.App.Actions.Call.PastStepState>>(new global::GarteNex.Mobile.App.Actions.Call.Step<global::GarteNex.Mobile.App.Actions.Call.PastStepState>[]{ new global::GarteNex.Mobile.App.Actions.Call.Step<global::GarteNex.Mobile.App.Actions.Call.PastStepState>(global::GarteNex.Mobile.App.Actions.Call.PastStepState.Completed, "getLocationLabel") }), new global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>(default(global::Microsoft.FSharp.Core.Unit), "sendingLocationStatusLabel"), global::Microsoft.FSharp.Collections.ListModule.OfArray<global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>>(new global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>[]{ new global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>(default(global::Microsoft.FSharp.Core.Unit), "calling") }), true);
              }))();
            }
            else if (startedState.IsCalling)
            {
              return ((global::System.Func<global::GarteNex.Mobile.App.Actions.Call.View>)(() =>
              {
                // The outcomes of the two earlier steps depend on how the calling state was
                // reached. They come back as a pair of (location step, sending step).
                global::System.ValueTuple<global::GarteNex.Mobile.App.Actions.Call.PastStepState, global::GarteNex.Mobile.App.Actions.Call.PastStepState> pastStates = ((global::System.Func<global::System.ValueTuple<global::GarteNex.Mobile.App.Actions.Call.PastStepState, global::GarteNex.Mobile.App.Actions.Call.PastStepState>>)(() =>
                {
                  // This cast is valid only because IsCalling was checked first; reaching it with
                  // any other case would throw InvalidCastException.
                  global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.CallingStatePrevious previous = ((global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.StartedState.Calling)(startedState)).Item.Previous;

                  // Calling was reached after sending was skipped, so location counts as completed
                  // and sending as failed.
                  if (previous.IsSkippedFromSendingLocation)
                  {
                    return new global::System.ValueTuple<global::GarteNex.Mobile.App.Actions.Call.PastStepState, global::GarteNex.Mobile.App.Actions.Call.PastStepState>(global::GarteNex.Mobile.App.Actions.Call.PastStepState.Completed, global::GarteNex.Mobile.App.Actions.Call.PastStepState.Failed);
                  }
                  else if (previous.IsSendingLocation)
                  {
                    // Calling was reached through sending the location, so both earlier steps
                    // count as completed.
                    return new global::System.ValueTuple<global::GarteNex.Mobile.App.Actions.Call.PastStepState, global::GarteNex.Mobile.App.Actions.Call.PastStepState>(global::GarteNex.Mobile.App.Actions.Call.PastStepState.Completed, global::GarteNex.Mobile.App.Actions.Call.PastStepState.Completed);
                  }
                  else
                  {
                    // For any other previous state, location is marked failed and sending is
                    // marked skipped.
                    return new global::System.ValueTuple<global::GarteNex.Mobile.App.Actions.Call.PastStepState, global::GarteNex.Mobile.App.Actions.Call.PastStepState>(global::GarteNex.Mobile.App.Actions.Call.PastStepState.Failed, global::GarteNex.Mobile.App.Actions.Call.PastStepState.Skipped);
                  }
                }))();

                // Item2 feeds the sending step and Item1 feeds the location step. Swapping them
                // would mislabel the two past steps.
                global::GarteNex.Mobile.App.Actions.Call.PastStepState sendingLocationStepState = pastStates.Item2;

                global::GarteNex.Mobile.App.Actions.Call.PastStepState locationStepState = pastStates.Item1;

                // In the calling phase both earlier steps are past, calling is current, nothing is
                // left ahead and the final flag is false.
                return new global::GarteNex.Mobile.App.Actions.Call.View(global::Microsoft.FSharp.Collections.ListModule.OfArray<global::GarteNex.Mobile.App.Actions.Call.Step<global::GarteNex.Mobile.App.Actions.Call.PastStepState>>(new global::GarteNex.Mobile.App.Actions.Call.Step<global::GarteNex.Mobile.App.Actions.Call.PastStepState>[]{ new global::GarteNex.Mobile.App.Actions.Call.Step<global::GarteNex.Mobile.App.Actions.Call.PastStepState>(locationStepState, "getLocationLabel"), new global::GarteNex.Mobile.App.Actions.Call.Step<global::GarteNex.Mobile.App.Actions.Call.PastStepState>(sendingLocationStepState, "sendingLocationStatusLabel") }), new global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>(default(global::Microsoft.FSharp.Core.Unit), "calling"), global::Microsoft.FSharp.Collections.ListModule.Empty<global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>>(), false);
              }))();
            }
            else
            {
              return ((global::System.Func<global::GarteNex.Mobile.App.Actions.Call.View>)(() =>
              {
                // Fallback: nothing is past yet, getting the location is current, and sending and
                // calling are still ahead, in that order.
                return new global::GarteNex.Mobile.App.Actions.Call.View(global::Microsoft.FSharp.Collections.ListModule.Empty<global::GarteNex.Mobile.App.Actions.Call.Step<global::GarteNex.Mobile.App.Actions.Call.PastStepState>>(), new global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>(default(global::Microsoft.FSharp.Core.Unit), "getLocationLabel"), global::Microsoft.FSharp.Collections.ListModule.OfArray<global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>>(new global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>[]{ new global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>(default(global::Microsoft.FSharp.Core.Unit), "sendingLocationStatusLabel"), new global::GarteNex.Mobile.App.Actions.Call.Step<global::Microsoft.FSharp.Core.Unit>(default(global::Microsoft.FSharp.Core.Unit), "calling") }), true);
              }))();
            }
          }))();

          return view;
        }))();

        // Wraps the view as Ok, with Monoid.Empty as the writer's output, so this view adds
        // nothing to any accumulated output.
        var writer = new global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Call.View, Error>>(global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Call.View, Error>.NewOk(v), global::GarteNex.Platform.Domain.Monoid.Empty<Monoid>());

        // The reader ignores its context and returns the same writer instance each time it runs.
        var callViewInfo = new global::GarteNex.Platform.Mvu.ViewInfo<ScopedContext, Monoid, Error, global::GarteNex.Mobile.App.Actions.Call.View>(new global::GarteNex.Platform.Domain.Reader<ScopedContext, global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Call.View, Error>>>(global::Microsoft.FSharp.Core.FSharpFunc<ScopedContext, global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Call.View, Error>>>.FromConverter((context) => writer)));

        var reader = callViewInfo.ViewInfo;

        // Lifts the Call-specific ViewInfo into one over the shared View type, so both commands
        // return the same type.
        return new global::GarteNex.Platform.Mvu.ViewInfo<ScopedContext, Monoid, Error, View>(new global::GarteNex.Platform.Domain.Reader<ScopedContext, global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<View, Error>>>(global::Microsoft.FSharp.Core.FSharpFunc<ScopedContext, global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<View, Error>>>.FromConverter((context) =>
        {
          // Running the inner reader with the caller's context yields the Call writer built above.
          var callWriter = reader.Reader.Invoke(context);

          // ResultModule.Map applies View.NewCall only to an Ok value and would pass an Error
          // through unchanged. The writer's output is carried across untouched.
          return new global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<View, Error>>(global::Microsoft.FSharp.Core.ResultModule.Map<global::GarteNex.Mobile.App.Actions.Call.View, View, Error>(global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Mobile.App.Actions.Call.View, View>.FromConverter(View.NewCall), callWriter.Value), callWriter.Output);
        })));
      }))();
    }

    /// <summary>
    /// Builds the SOS-command view the same way as infoWhenCall, but with only two steps, location
    /// and sending. There is no calling step and no final flag.
    /// </summary>
    public static global::GarteNex.Platform.Mvu.ViewInfo<ScopedContext, Monoid, Error, View> infoWhenSos<ScopedContext, Monoid, Error>(
      global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.StartedState startedState)
      where Monoid : global::GarteNex.Platform.Domain.IMonoid<Monoid>
    {
      return ((global::System.Func<global::GarteNex.Platform.Mvu.ViewInfo<ScopedContext, Monoid, Error, View>>)(() =>
      {

        var v = ((global::System.Func<global::GarteNex.Mobile.App.Actions.Sos.View>)(() =>
        {

          var view = ((global::System.Func<global::GarteNex.Mobile.App.Actions.Sos.View>)(() =>
          {

            // There are two cases: sending location, or any other started state, which shows
            // location acquisition as the current step.
            if (startedState.IsSendingLocation)
            {
              return ((global::System.Func<global::GarteNex.Mobile.App.Actions.Sos.View>)(() =>
              {

                // This cast is valid only because IsSendingLocation was checked first.
                global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.StartedState.SendingLocation sendingLocation = ((global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.StartedState.SendingLocation)(startedState));

                global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.SendingLocationState sendingLocationState = sendingLocation.Item;

                // The result of location acquisition decides how the past location step is marked.
                // Sending is the current step in both outcomes.
                var locationAcquisition = sendingLocationState.LocationAcquisition;

                // An Ok result marks getting the location as completed. Either way, sending is
                // current and nothing is left ahead.
                if (locationAcquisition.Result.IsOk)
                {
                  return new global::GarteNex.Mobile.App.Actions.Sos.View(global::Microsoft.FSharp.Collections.ListModule.OfArray<global::GarteNex.Mobile.App.Actions.Sos.Step<global::GarteNex.Mobile.App.Actions.Sos.PastStepState>>(new global::GarteNex.Mobile.App.Actions.Sos.Step<global::GarteNex.Mobile.App.Actions.Sos.PastStepState>[]{ new global::GarteNex.Mobile.App.Actions.Sos.Step<global::GarteNex.Mobile.App.Actions.Sos.PastStepState>(global::GarteNex.Mobile.App.Actions.Sos.PastStepState.Completed, "getLocationLabel") }), new global::GarteNex.Mobile.App.Actions.Sos.Step<global::Microsoft.FSharp.Core.Unit>(default(global::Microsoft.FSharp.Core.Unit), "sendingLocationStatusLabel"), global::Microsoft.FSharp.Collections.ListModule.Empty<global::GarteNex.Mobile.App.Actions.Sos.Step<global::Microsoft.FSharp.Core.Unit>>());
                }
                else
                {
                  // Same shape as the Ok branch; the only difference is Failed on the location
                  // step.
                  return new global::GarteNex.Mobile.App.Actions.Sos.View(global::Microsoft.FSharp.Collections.ListModule.OfArray<global::GarteNex.Mobile.App.Actions.Sos.Step<global::GarteNex.Mobile.App.Actions.Sos.PastStepState>>(new global::GarteNex.Mobile.App.Actions.Sos.Step<global::GarteNex.Mobile.App.Actions.Sos.PastStepState>[]{ new global::GarteNex.Mobile.App.Actions.Sos.Step<global::GarteNex.Mobile.App.Actions.Sos.PastStepState>(global::GarteNex.Mobile.App.Actions.Sos.PastStepState.Failed, "getLocationLabel") }), new global::GarteNex.Mobile.App.Actions.Sos.Step<global::Microsoft.FSharp.Core.Unit>(default(global::Microsoft.FSharp.Core.Unit), "sendingLocationStatusLabel"), global::Microsoft.FSharp.Collections.ListModule.Empty<global::GarteNex.Mobile.App.Actions.Sos.Step<global::Microsoft.FSharp.Core.Unit>>());
                }
              }))();
            }
            else
            {
              return ((global::System.Func<global::GarteNex.Mobile.App.Actions.Sos.View>)(() =>
              {

                // Fallback: getting the location is current, and sending is the only step ahead.
                return new global::GarteNex.Mobile.App.Actions.Sos.View(global::Microsoft.FSharp.Collections.ListModule.Empty<global::GarteNex.Mobile.App.Actions.Sos.Step<global::GarteNex.Mobile.App.Actions.Sos.PastStepState>>(), new global::GarteNex.Mobile.App.Actions.Sos.Step<global::Microsoft.FSharp.Core.Unit>(default(global::Microsoft.FSharp.Core.Unit), "getLocationLabel"), global::Microsoft.FSharp.Collections.ListModule.OfArray<global::GarteNex.Mobile.App.Actions.Sos.Step<global::Microsoft.FSharp.Core.Unit>>(new global::GarteNex.Mobile.App.Actions.Sos.Step<global::Microsoft.FSharp.Core.Unit>[]{ new global::GarteNex.Mobile.App.Actions.Sos.Step<global::Microsoft.FSharp.Core.Unit>(default(global::Microsoft.FSharp.Core.Unit), "sendingLocationStatusLabel") }));
              }))();
            }
          }))();

          return view;
        }))();

        // As in the call path, the view is an Ok result with an empty monoid output.
        var writer = new global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Sos.View, Error>>(global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Sos.View, Error>.NewOk(v), global::GarteNex.Platform.Domain.Monoid.Empty<Monoid>());

        // The context is ignored, and the same writer is returned on every call.
        var sosViewInfo = new global::GarteNex.Platform.Mvu.ViewInfo<ScopedContext, Monoid, Error, global::GarteNex.Mobile.App.Actions.Sos.View>(new global::GarteNex.Platform.Domain.Reader<ScopedContext, global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Sos.View, Error>>>(global::Microsoft.FSharp.Core.FSharpFunc<ScopedContext, global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Sos.View, Error>>>.FromConverter((context) => writer)));

        var reader = sosViewInfo.ViewInfo;

        return new global::GarteNex.Platform.Mvu.ViewInfo<ScopedContext, Monoid, Error, View>(new global::GarteNex.Platform.Domain.Reader<ScopedContext, global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<View, Error>>>(global::Microsoft.FSharp.Core.FSharpFunc<ScopedContext, global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<View, Error>>>.FromConverter((context) =>
        {
          // Runs the Sos reader with the caller's context.
          var sosWriter = reader.Reader.Invoke(context);

          // Maps the Ok value into View through View.NewSos and keeps the writer's output,
          // matching the call path.
          return new global::GarteNex.Platform.Domain.Writer<Monoid, global::Microsoft.FSharp.Core.FSharpResult<View, Error>>(global::Microsoft.FSharp.Core.ResultModule.Map<global::GarteNex.Mobile.App.Actions.Sos.View, View, Error>(global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Mobile.App.Actions.Sos.View, View>.FromConverter(View.NewSos), sosWriter.Value), sosWriter.Output);
        })));
      }))();
    }
  }
}
