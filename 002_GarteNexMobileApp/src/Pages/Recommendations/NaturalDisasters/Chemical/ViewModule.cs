/*
 * Builds the view description for the chemical hazard recommendation page, a page that has no data
 * to load. info sets a fixed header, places it in an app output that is otherwise empty, and pairs
 * that output with a successful unit result inside a Writer. ConstantConnection returns that
 * Writer for any environment. CalculateView runs it, turns the unit result into
 * View.ChemicalHazard and passes the accumulated output through unchanged. Each run of the
 * resulting reader therefore yields the same header and the same view.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ViewModule
    {
        /// <summary>
        /// Environment, Output, AppOutputState, Input, Screen and LoadingState are the method's own
        /// type parameters, so they hide any types with those names and the caller chooses them.
        /// Every value below is built before the reader is returned, and the environment is never
        /// consulted.
        /// </summary>
        public static ViewInfo<Environment, ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, LoadingState, View> info<Environment, Output, AppOutputState, Input, Screen, LoadingState>()
        {
            Shared.Header.Output emptyHeader = Shared.Header.OutputModule.empty;
            // Back is carried over from the empty header, so only the second field changes: it
            // becomes ValueSome of the key "chemicalHazard", wrapped in an MVOption.
            Shared.Header.Output header = new Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("chemicalHazard")));

            AppViewOutputValue<Input, Screen> emptyValue = AppViewOutputValue.empty<Input, Screen>();
            // Every field except the header comes from the empty value, so the pending flag, tab,
            // actions, notification token, unread messages and toasts keep their defaults.
            AppViewOutputValue<Input, Screen> value = new AppViewOutputValue<Input, Screen>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);

            // Expiration, entity targets, connectivity issues and redirect location are copied
            // from the monoid empty, so the value holding the header is the only part of the
            // output that differs from the default.
            ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>> emptyOutput = Monoid.Empty<ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>>();
            ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>> output = new ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);

            // Ok with null is how the F# unit value is represented in .NET. No Error branch is
            // built here, so this page never reports a loading state.
            Writer<ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, FSharpResult<Unit, LoadingState>> connected =
                new Writer<ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, FSharpResult<Unit, LoadingState>>(FSharpResult<Unit, LoadingState>.NewOk(null), output);

            // connectInfo is an intermediate ViewInfo that produces Unit; only its reader is used,
            // and it is handed to CalculateView below.
            ViewInfo<Environment, ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, LoadingState, Unit> connectInfo =
                new ViewInfo<Environment, ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, LoadingState, Unit>(
                    new Reader<Environment, Writer<ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, FSharpResult<Unit, LoadingState>>>(
                        new ConstantConnection<Environment, LoadingState, Output, AppOutputState, Input, Screen>(connected)));

            // The returned ViewInfo wraps CalculateView, so running its reader first calls
            // ConstantConnection and then maps that result to the view.
            return new ViewInfo<Environment, ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, LoadingState, View>(
                new Reader<Environment, Writer<ViewOutput<Output, AppOutputState, AppViewOutputValue<Input, Screen>>, FSharpResult<View, LoadingState>>>(
                    new CalculateView<Environment, LoadingState, Output, AppOutputState, Input, Screen>(connectInfo.ViewInfo)));
        }

        /// <summary>
        /// Reader body that ignores its environment argument and returns the Writer captured at
        /// construction, the same instance on every call.
        /// </summary>
        internal sealed class ConstantConnection<TEnvironment, TLoadingState, TOutput, TAppOutputState, TInput, TScreen>
            : FSharpFunc<TEnvironment, Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>>>
        {
            public Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>> connected;

            internal ConstantConnection(Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>> connected)
            {
                this.connected = connected;
            }

            public override Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>> Invoke(TEnvironment environment)
            {
                return connected;
            }
        }

        /// <summary>
        /// Maps the unit success value to the chemical hazard view; one shared instance is used
        /// because the function holds no state.
        /// </summary>
        internal sealed class ShowView : FSharpFunc<Unit, View>
        {
            internal static readonly ShowView Instance = new ShowView();

            internal ShowView()
            {
            }

            public override View Invoke(Unit unit)
            {
                return View.ChemicalHazard;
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
                // Runs the connection reader with the given environment. ResultModule.Map applies
                // ShowView only to an Ok value and leaves an Error with its loading state as it
                // is. The connection's output is reused directly, so this step adds nothing to it.
                Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<Unit, TLoadingState>> result = connect.Reader.Invoke(environment);
                return new Writer<ViewOutput<TOutput, TAppOutputState, AppViewOutputValue<TInput, TScreen>>, FSharpResult<View, TLoadingState>>(
                    ResultModule.Map<Unit, View, TLoadingState>(ShowView.Instance, result.Value), result.Output);
            }
        }
    }
}
