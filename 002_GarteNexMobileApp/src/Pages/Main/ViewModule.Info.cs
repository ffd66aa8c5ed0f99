/*
 * Builds the main page's view by merging seven steps over one shared environment: two that only
 * write app output, marking the main tab and setting the header title, then the map and
 * action-button views, then three command steps for call, SOS and video call. The command steps
 * share one reader of the main page state, and each turns that state into the panel of its own
 * command. Every step is a Reader from the environment to a Writer holding an output and a Result.
 * The call and video call binders stop when the state read fails, keeping only the output written
 * so far. mapView turns the merged results into the page View.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ActionView = GarteNex.Mobile.App.Actions.View;
using AppState = GarteNex.Mobile.App.Shared.State;
using CallCommand = GarteNex.Mobile.App.Shared.MainPage.CallCommand;
using CallView = GarteNex.Mobile.App.Actions.Call.View;
using MainPageState = GarteNex.Mobile.App.Shared.MainPage.State;
using NavigationItem = GarteNex.Mobile.App.Shared.TabBar.NavigationItem;

namespace GarteNex.Mobile.App.Pages.Main;

public static partial class ViewModule
{
    /// <summary>
    /// The main page: it marks the main tab, sets the header title, shows the map and the action
    /// buttons, and shows the panel of the call, SOS or video call under way, in that order.
    /// </summary>
    public static ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, View> info<a, b, c, d, e, f, g, h>()
    {
        // One builder instance is shared by the merge below and by each command step that takes
        // one.
        ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;

        // Each app value below copies every field of this empty value and replaces just one, so
        // each step writes a single kind of output.
        AppViewOutputValue<ActionView, g> emptyValue = AppViewOutputValue.empty<ActionView, g>();
        // Navigation step: only NavigationItem changes, to ValueSome Main, which marks the main
        // tab.
        var navigation = output<a, b, c, d, e, f, g, h>(new AppViewOutputValue<ActionView, g>(emptyValue.IsPending, MVOption<NavigationItem>.NewMVOption(FSharpValueOption<NavigationItem>.NewValueSome(NavigationItem.Main)), emptyValue.HeaderOutput, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts));
        Shared.Header.Output emptyHeader = Shared.Header.OutputModule.empty;
        // Keeps the empty header's Back part and sets the title text to main.
        var header = new Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("main")));
        // Title step: only HeaderOutput changes, and navigation stays as in the empty value.
        var title = output<a, b, c, d, e, f, g, h>(new AppViewOutputValue<ActionView, g>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts));

        // The map and the action buttons come from their own modules' info; both are typed with
        // this page's output so they can be merged with the other steps.
        var map = Map.ViewModule.info<a, b, c, AppViewEnvironmentValue<d>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h>();
        var actions = Actions.ViewModule.info<AppState, a, b, c, d, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h>();

        // Each command step reads the main page state and writes the panel of its command, if
        // that command is under way.
        var state = new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<MainPageState, h>>>(
            new LiftMainPageStateReader<a, b, c, d, e, f, g, h>(new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, MainPageState>(MainPageStateOfEnvironment<a, b, c, d>.dve)));
        // The call step reuses the shared state reader; BindCallCommand decides what happens when
        // that read fails.
        var call = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit>(
            new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>(
                new BindCallCommand<a, b, c, d, e, f, g, h>(builder, state)));
        // SOS gets its own binder over the same builder and state reader.
        var sos = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit>(
            new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>(
                new BindSosCommand<a, b, c, d, e, f, g, h>(builder, state)));
        // Video call: BindVideoCallCommand runs VideoCallCommandStep on the state once the read
        // succeeds.
        var videoCall = new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit>(
            new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>(
                new BindVideoCallCommand<a, b, c, d, e, f, g, h>(builder, state)));

        // MergeSources nests right to left, giving the tuple that mapView takes apart.
        var children =
            builder.MergeSources(navigation,
            builder.MergeSources(title,
            builder.MergeSources(map,
            builder.MergeSources(actions,
            builder.MergeSources(call,
            builder.MergeSources(sos, videoCall))))));
        // mapView takes the merged reader of all seven steps, so the page View is built from
        // results gathered against one environment.
        return new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, View>(
            new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<View, h>>>(
                mapView<a, b, c, d, e, f, g, h>(children.ViewInfo)));
    }

    /// <summary>
    /// A step that never fails and writes only the given app value.
    /// </summary>
    static ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit> output<a, b, c, d, e, f, g, h>(AppViewOutputValue<ActionView, g> value)
    {
        // Ok with no payload, since the step yields only output; the output is the empty view
        // output with just the given app value set.
        var written = new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>(
            FSharpResult<Unit, h>.NewOk(null),
            Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>>().WithNewValue(value));
        // The writer is built once for each call of output, before any environment is known;
        // takeResult adapts it into the reader.
        return new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit>(
            new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>(
                takeResult<a, b, c, d, e, f, g, h>(written)));
    }

    /// <summary>
    /// Shows the call panel while a call is under way: none before the call starts, otherwise the
    /// call's steps as Actions.Call builds them from its started state.
    /// </summary>
    [Serializable]
    internal sealed class CallCommandStep<a, b, c, d, e, f, g, h> : FSharpFunc<MainPageState, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>
    {
        /// <summary>
        /// Builder passed on to BindSosOrCallActionView.
        /// </summary>
        public ViewInfo.Builder builder;

        /// <summary>
        /// Environment captured by the binder; the final panel step runs against it.
        /// </summary>
        public ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>> environment;

        internal CallCommandStep(ViewInfo.Builder builder, ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>> environment)
        {
            this.builder = builder;
            this.environment = environment;
        }

        public override Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> Invoke(MainPageState mainPageState)
        {
            // ValueSome here carries the started state the call panel is built from.
            FSharpValueOption<CallCommand.StartedState> startedState = mainPageState.CallCommand.Item;
            Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>> callView;
            // With no started state the panel result is Ok ValueNone and the output is empty.
            if (startedState.IsNone)
            {
                callView = new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>>(
                    returnRequest<a, b, c, d, e, f, g, h>(
                        new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>(
                            FSharpResult<FSharpValueOption<ActionView>, h>.NewOk(FSharpValueOption<ActionView>.ValueNone),
                            Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>>())));
            }
            else
            {
                // The call panel's ViewInfo is built afresh from the started state each time this
                // step runs.
                var info = App.Actions.Call.ViewModule.info<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h>(startedState.Item);
                // Generate wraps a function of the environment; the lambda passes its own
                // parameter, not the captured field, to the call view.
                callView = ViewInfo.Generate((ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>> environment) =>
                {
                    // Runs the call panel's reader; its output is kept unchanged below.
                    Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<CallView, h>> written = info.ViewInfo.Reader.Invoke(environment);
                    // Result.Map wraps an Ok CallView as ValueSome of a Call action view and
                    // leaves an Error untouched, so a failing call view still carries its output.
                    return new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>(
                        ResultModule.Map(FSharpFunc<CallView, FSharpValueOption<ActionView>>.FromConverter(view => FSharpValueOption<ActionView>.NewValueSome(ActionView.NewCall(view))), written.Value),
                        written.Output);
                }).ViewInfo;
            }
            // Both branches end here, handing the optional panel reader to BindSosOrCallActionView
            // and running it with the environment captured at construction.
            return new BindSosOrCallActionView<a, b, c, d, e, f, g, h>(builder, callView).Invoke(environment);
        }
    }

    /// <summary>
    /// Reads the main page state, then runs the call step on it.
    /// </summary>
    [Serializable]
    internal sealed class BindCallCommand<a, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>
    {
        /// <summary>
        /// Builder handed to each CallCommandStep.
        /// </summary>
        public ViewInfo.Builder builder;

        /// <summary>
        /// The shared reader of the main page state.
        /// </summary>
        public Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<MainPageState, h>>> reader;

        internal BindCallCommand(ViewInfo.Builder builder, Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<MainPageState, h>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }

        public override Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> Invoke(ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>> environment)
        {
            // Runs the state read first, since everything after depends on its result.
            Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<MainPageState, h>> first = reader.Reader.Invoke(environment);
            // On an error the call step never runs: the error is kept and only the read's output
            // is returned.
            if (first.Value.IsError)
            {
                return new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>(FSharpResult<Unit, h>.NewError(first.Value.ErrorValue), first.Output);
            }
            // A new step object for each run captures this environment, so the panel is built
            // against the same environment the state came from.
            Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> next = new CallCommandStep<a, b, c, d, e, f, g, h>(builder, environment).Invoke(first.Value.ResultValue);
            // The result comes from the call step, and the outputs are appended with the state
            // read's output first.
            return new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>(next.Value, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>.Append(first.Output, next.Output));
        }
    }

    /// <summary>
    /// Reads the main page state, then runs the video call step on it.
    /// </summary>
    [Serializable]
    internal sealed class BindVideoCallCommand<a, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>
    {
        /// <summary>
        /// Builder handed to each VideoCallCommandStep.
        /// </summary>
        public ViewInfo.Builder builder;

        /// <summary>
        /// The same shared state reader the call binder uses.
        /// </summary>
        public Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<MainPageState, h>>> reader;

        internal BindVideoCallCommand(ViewInfo.Builder builder, Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<MainPageState, h>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }

        public override Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> Invoke(ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>> environment)
        {
            // Reads the state first, as BindCallCommand does.
            Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<MainPageState, h>> first = reader.Reader.Invoke(environment);
            // A failed read returns its error and output without running the video call step.
            if (first.Value.IsError)
            {
                return new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>(FSharpResult<Unit, h>.NewError(first.Value.ErrorValue), first.Output);
            }
            // VideoCallCommandStep gets this run's environment along with the state.
            Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> next = new VideoCallCommandStep<a, b, c, d, e, f, g, h>(builder, environment).Invoke(first.Value.ResultValue);
            // Keeps the step's result and appends its output after the read's output.
            return new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>(next.Value, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>.Append(first.Output, next.Output));
        }
    }
}
