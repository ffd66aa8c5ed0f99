/*
 * Produces the view description for the natural gas poisoning recommendation page, which loads
 * nothing. info fixes a header keyed "naturalGasPoisoning" and places it in an app output whose
 * other parts are empty defaults. It stores that output with an Ok unit result in a Writer.
 * ConstantConnection returns this one Writer whatever the environment; CalculateView invokes it,
 * replaces the unit result with View.NaturalGasPoisoning and keeps the output unchanged. Repeated
 * runs of the returned reader give identical results.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ViewModule
    {
        /// <summary>
        /// The six type arguments belong to the method and hide like-named types, so the caller
        /// picks them. The body builds every value eagerly, before any environment is seen.
        /// </summary>
        public static ViewInfo<Environment, ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, LoadingState, View> info<Environment, Output, AppOutputState, Input, Screen, LoadingState>()
        {
            Shared.Header.Output emptyHeader = Shared.Header.OutputModule.empty;
            // Only the second header field is set, to ValueSome "naturalGasPoisoning"; Back comes
            // from the empty header.
            Shared.Header.Output header = new Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("naturalGasPoisoning")));

            AppViewOutputValue<Input, Screen> emptyValue = AppViewOutputValue.empty<Input, Screen>();
            // All fields other than the header are copied from AppViewOutputValue.empty, so the
            // pending flag, navigation item, actions, notification token update, unread messages
            // and toasts stay at their defaults.
            AppViewOutputValue<Input, Screen> value = new AppViewOutputValue<Input, Screen>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);

            ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>> emptyOutput = Monoid.Empty<ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>>();
            // The outer ViewOutput likewise takes expiration, entity targets, connectivity issues
            // and redirect location from its monoid empty.
            ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>> output = new ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);

            // Ok(null) is the unit success value. Because no Error is ever built, the view below
            // always resolves to Ok.
            Writer<ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, FSharpResult<Unit, LoadingState>> connected =
                new Writer<ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, FSharpResult<Unit, LoadingState>>(FSharpResult<Unit, LoadingState>.NewOk(null), output);

            // Only the reader of this unit-producing ViewInfo is used; it becomes the connection
            // step that CalculateView runs.
            ViewInfo<Environment, ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, LoadingState, Unit> connectInfo =
                new ViewInfo<Environment, ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, LoadingState, Unit>(
                    new Reader<Environment, Writer<ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, FSharpResult<Unit, LoadingState>>>(
                        new ConstantConnection<Environment, LoadingState, Output, AppOutputState, Input, Screen>(connected)));

            return new ViewInfo<Environment, ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, LoadingState, View>(
                new Reader<Environment, Writer<ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, FSharpResult<View, LoadingState>>>(
                    new CalculateView<Environment, LoadingState, Output, AppOutputState, Input, Screen>(connectInfo.ViewInfo)));
        }

        internal sealed class ConstantConnection<TEnvironment, TLoadingState, TOutput, TAppOutputState, TInput, TScreen>
            : FSharpFunc<TEnvironment, Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>>>
        {
            public Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>> connected;

            internal ConstantConnection(Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>> connected)
            {
                this.connected = connected;
            }

            /// <summary>
            /// Returns the captured Writer whatever environment is passed, without building
            /// anything new.
            /// </summary>
            public override Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>> Invoke(TEnvironment environment)
            {
                return connected;
            }
        }

        internal sealed class ShowView : FSharpFunc<Unit, View>
        {
            internal static readonly ShowView Instance = new ShowView();

            internal ShowView()
            {
            }

            /// <summary>
            /// Always returns the natural gas poisoning view; ShowView.Instance is shared because
            /// the function carries no state.
            /// </summary>
            public override View Invoke(Unit unit)
            {
                return View.NaturalGasPoisoning;
            }
        }

        internal sealed class CalculateView<TEnvironment, TLoadingState, TOutput, TAppOutputState, TInput, TScreen>
            : FSharpFunc<TEnvironment, Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<View, TLoadingState>>>
        {
            public Reader<TEnvironment, Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>>> connect;

            internal CalculateView(Reader<TEnvironment, Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>>> connect)
            {
                this.connect = connect;
            }

            public override Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<View, TLoadingState>> Invoke(TEnvironment environment)
            {
                // The connection's Writer is fetched for this environment and its Ok unit is
                // mapped to the view through ShowView. An Error would pass through unchanged, and
                // the accumulated output is forwarded as is.
                Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>> result = connect.Reader.Invoke(environment);
                return new Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<View, TLoadingState>>(
                    ResultModule.Map<Unit, View, TLoadingState>(ShowView.Instance, result.Value), result.Output);
            }
        }
    }
}
