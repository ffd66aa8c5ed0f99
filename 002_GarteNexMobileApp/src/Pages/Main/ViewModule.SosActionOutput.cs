/*
 * Turns an optional action view, read from the view environment, into view output that records it
 * in the action slot of the app's output value. BindSosOrCallActionView runs a reader that yields
 * that optional view and, when it succeeds, passes the value to WriteSosOrCallActionView on the
 * same environment, then joins both outputs in order. The write step gives Ok with no output when
 * there is no view, and otherwise writes output that is empty except for the action.
 * SosCommandStep keeps a view builder and an environment for a step over the main page state.
 */
using System;
using System.Diagnostics;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared.Header;
using GarteNex.Mobile.App.Shared.TabBar;

namespace GarteNex.Mobile.App.Pages.Main;

public static partial class ViewModule
{
    internal sealed partial class WriteSosOrCallActionView<a, b, c, d, e, f, g, h> : FSharpFunc<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<Microsoft.FSharp.Core.Unit, h>>>
    {
        /// <summary>
        /// Both branches build a ViewInfo first and then run its reader once at the end, so the
        /// result is the same Writer type whichever branch is taken.
        /// </summary>
        public override Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View
            , g>>, FSharpResult<Microsoft.FSharp.Core.Unit, h>> Invoke(FSharpValueOption<GarteNex.Mobile.App.Actions.View> view)
        {
            FSharpValueOption<GarteNex.Mobile.App.Actions.View> view2 = view;
            ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c,
                AppViewEnvironmentValue<d>>, GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, h, Microsoft.FSharp.Core.Unit>
                workAround;
            FSharpValueOption<GarteNex.Mobile.App.Actions.View> view3 = view2;
            // Tag 0 is ValueNone: with no action to record, nothing is written and the step still
            // succeeds.
            if (view3.Tag == 0)
            {
                // Ok(null) is the F# unit value as seen from C#, and the empty monoid output means
                // this branch adds nothing when appended to earlier output.
                Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>,
                        FSharpResult<Microsoft.FSharp.Core.Unit, h>>
                    emptyResult = new
                        Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<Microsoft.FSharp.Core.Unit, h>>(FSharpResult<Microsoft.FSharp.Core.Unit, h>.NewOk(null), Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>>());

                // Wrapping the ready result in a ViewInfo gives this branch the same shape as the
                // ValueSome branch, so the single Reader.Invoke call below serves both.
                workAround =
                    new
                        ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c,
                                AppViewEnvironmentValue<d>>, GarteNex.Platform.Mvu.ViewOutput<e, f,
                            AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, h, Microsoft.FSharp.Core.Unit>(
                            new GarteNex.Platform.Domain.Reader<
                                GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c,
                                    AppViewEnvironmentValue<d>>,
                                Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<Microsoft.FSharp.Core.Unit, h>>>(returnView<a, b, c, d, e, f, g, h>(emptyResult)));
            }
            else
            {
                // ValueSome branch: the carried action view is the only thing this step writes.
                GarteNex.Mobile.App.Actions.View @event = view3.Item;
                GarteNex.Mobile.App.Actions.View view4 = @event;
                // Starting from the empty output value and replacing only the action slot keeps
                // pending flag, tab bar, header, notification token, unread messages and toasts at their empty
                // state, so recording an action triggers none of them.
                AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g> emptyValue = AppViewOutputValue.empty<GarteNex.Mobile.App.Actions.View, g>();
                // The action slot holds a value option inside MVOption, so the view is wrapped as
                // ValueSome again before it is stored.
                FSharpValueOption<GarteNex.Mobile.App.Actions.View> event2 =
                    FSharpValueOption<GarteNex.Mobile.App.Actions.View>.NewValueSome(view4);
                // Rebuilding the record with every field but the action slot copied from the empty
                // value is how a single field is set on this immutable type.
                AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g> outputValue = new
                    AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>(emptyValue.IsPending, emptyValue.NavigationItem, emptyValue.HeaderOutput,
                        MVOption<GarteNex.Mobile.App.Actions.View>.NewMVOption(event2), emptyValue.NotificationTokenUpdate,
                        emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
                // Starting from the empty ViewOutput keeps expiration, entity targets,
                // connectivity issues and redirect location empty, so only the value part carries
                // anything.
                GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>
                    viewOutput = Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>>();
                // The filled app value replaces only the last field of the empty output; the other
                // four are copied over unchanged.
                GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>
                    output = new
                        GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>(
                            viewOutput.Expiration, viewOutput.EntityTargets, viewOutput.ConnectivityIssues,
                            viewOutput.RedirectLocation, outputValue);
                // The Writer's value is unit (null) because this step yields no data, only output.
                Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                    g>>, Microsoft.FSharp.Core.Unit> writer = new
                    Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, Microsoft.FSharp.Core.Unit>(null, output);
                // The unit value is lifted into Ok while the written output is kept, which matches
                // the Result-typed writers that BindSosOrCallActionView chains.
                Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View,
                        g>>,
                        FSharpResult<Microsoft.FSharp.Core.Unit, h>>
                    result = new
                        Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<Microsoft.FSharp.Core.Unit, h>>(FSharpResult<Microsoft.FSharp.Core.Unit, h>.NewOk(writer.Value), writer.Output);

                // takeResult wraps the finished writer in a ViewInfo, in the same way that
                // returnView wraps the empty one.
                workAround =
                    new
                        ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c,
                                AppViewEnvironmentValue<d>>, GarteNex.Platform.Mvu.ViewOutput<e, f,
                            AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, h, Microsoft.FSharp.Core.Unit>(
                            new GarteNex.Platform.Domain.Reader<
                                GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c,
                                    AppViewEnvironmentValue<d>>,
                                Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<Microsoft.FSharp.Core.Unit, h>>>(takeResult<a, b, c, d, e, f, g, h>(result)));
            }

            ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c,
                    AppViewEnvironmentValue<d>>, GarteNex.Platform.Mvu.ViewOutput<e, f,
                    AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, h, Microsoft.FSharp.Core.Unit>
                viewInfo2 = workAround;
            // The environment is the one the step was built with; Bind passes in the environment
            // it was invoked on, so both halves of the chain read the same state.
            return viewInfo2.ViewInfo.Reader.Invoke(environment);
        }
    }


    /// <summary>
    /// Sequences two view steps: first a reader that may yield an action view, then
    /// WriteSosOrCallActionView, which records that view.
    /// </summary>
    [Serializable]
    internal sealed class BindSosOrCallActionView<a, b, c, d, e, f, g, h> : FSharpFunc<
        GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c, AppViewEnvironmentValue<d>>
        ,
        Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>,
            FSharpResult<Microsoft.FSharp.Core.Unit, h>>>
    {
        /// <summary>
        /// Builder passed on to each WriteSosOrCallActionView created in Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewInfo.Builder viewBuilder;

        /// <summary>
        /// First step of the chain; its Ok value is the optional action view that the second step
        /// writes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c,
                AppViewEnvironmentValue<d>>,
            Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>,
                FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, h>>> reader;

        /// <summary>
        /// Only stores its arguments; neither step runs until Invoke is called with an environment.
        /// </summary>
        [DebuggerNonUserCode]
        internal BindSosOrCallActionView(GarteNex.Platform.Mvu.ViewInfo.Builder viewInfoReader, Reader<
            GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c,
                AppViewEnvironmentValue<d>>,
            Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>,
                FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, h>>> reader)
        {
            viewBuilder = viewInfoReader;
            this.reader = reader;
        }

        /// <summary>
        /// Runs the reader, then the step made from its value on the same environment; an error ends
        /// the chain and keeps the output written before it.
        /// </summary>
        public override Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<Unit, h>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c, AppViewEnvironmentValue<d>> environment)
        {
          // The reader runs once per Invoke, and its output is kept whether it succeeds or fails.
          Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, h>> first = reader.Reader.Invoke(environment);
          // On error the write step never runs, so no action is recorded and the error replaces
          // the unit result.
          if (first.Value.IsError)
          {
            // The error value is carried over as it is; only the Ok type changes, from the
            // optional view to unit.
            return new Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<Unit, h>>(FSharpResult<Unit, h>.NewError(first.Value.ErrorValue), first.Output);
          }
          // A new write step is made for each call, built with the same environment that the
          // reader just used.
          Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<Unit, h>> next = new WriteSosOrCallActionView<a, b, c, d, e, f, g, h>(viewBuilder, environment).Invoke(first.Value.ResultValue);
          // First output goes before the write step's output, so anything the reader wrote comes
          // ahead of the recorded action; the result value comes from the write step alone.
          return new Writer<GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<Unit, h>>(next.Value, GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>.Append(first.Output, next.Output));
        }
    }

    [Serializable]
    internal sealed partial class SosCommandStep<a, b, c, d, e, f, g, h> : FSharpFunc<GarteNex.Mobile.App.Shared.MainPage.State, Writer<
        GarteNex.Platform.Mvu.ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>,
        FSharpResult<
            Microsoft.FSharp.Core.Unit, h>>>
    {
        /// <summary>
        /// Builder given at construction and kept together with the environment for this step over
        /// the main page state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewInfo.Builder dvc;

        /// <summary>
        /// Environment fixed when the step is built, not taken from the main page state that the
        /// step is invoked with.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c,
            AppViewEnvironmentValue<d>> environment;

        /// <summary>
        /// Only stores its arguments; no view work runs here.
        /// </summary>
        [DebuggerNonUserCode]
        internal SosCommandStep(GarteNex.Platform.Mvu.ViewInfo.Builder viewInfoReader,
            GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c,
                AppViewEnvironmentValue<d>> environment)
        {
            dvc = viewInfoReader;
            this.environment = environment;
        }
    }
}
