/*
 * Builds two readers over the app's view environment that run a chat messages view and put its
 * result into one shared nested result type. The first-run reader turns a successful messages view
 * into an inner Ok. The pending reader turns a pending view into an inner Error, using the
 * WhenPending case of the messages error view. Both readers pass the written view output through
 * unchanged and keep an outer ViewError as it is. Because both return the same type, a caller can
 * hold either reader behind one signature and tell the cases apart by inspecting the inner result.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Actions;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Returns a reader whose outer result is Ok only when the underlying messages view
        /// succeeds. In that case the inner result is always Ok with the messages view, so this
        /// reader never yields the inner Error case.
        /// </summary>
        public static Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
            viewChatMessagesFirstRunHeadless<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>()
        {
            // The view info is fetched once, when this method runs, outside the lambda. Every
            // later invocation of the returned reader therefore reuses the same ViewInfo. Unit
            // fills the first type argument, matching the Unit slot in the environment type.
            var reader = Actions.Chat.Messages.ViewModule.info<Unit, AppViewEnvironmentValue<TEnvironmentValue>, TOutput, Actions.View, TOutputValue, TError1, TError2, TError3>().ViewInfo;
            // Wraps an F# function so the result fits the Reader type that the rest of the view
            // code composes.
            return new Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(
                FuncConvert.FromFunc((ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
                {
                    // Runs the inner view with the caller's environment unchanged and gets back a
                    // Writer pair: a result value and the accumulated output.
                    var written = reader.Reader.Invoke(environment);
                    // Map makes the view the inner Ok only on the outer Ok case, so a ViewError flows
                    // through unchanged. The written output is handed on without change.
                    return new Writer<
                        ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                        FSharpResult<
                            FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                        ResultModule.Map(
                            FuncConvert.FromFunc<Actions.Chat.Messages.View, FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>>(FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>.NewOk),
                            written.Value),
                        written.Output);
                }));
        }

        /// <summary>
        /// Has the same return type as the first-run reader, but an outer Ok here always carries an
        /// inner Error. A pending state is therefore reported as a messages error view, not as a
        /// messages view.
        /// </summary>
        public static Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
            viewChatMessagesPendingHeadless<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>()
        {
            // This info call takes the full environment, output and error types directly, so its
            // Writer already matches the outer shape and needs no conversion besides the result
            // mapping below.
            var reader = Actions.Chat.Messages.WhenPending.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>().ViewInfo;
            return new Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(
                FuncConvert.FromFunc((ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
                {
                    // Runs the pending view with the same environment the caller supplied.
                    var written = reader.Reader.Invoke(environment);
                    // Map affects only the outer Ok case: a WhenPending view becomes an inner
                    // Error through NewWhenPending. An outer ViewError flows through unchanged,
                    // and the written output is passed on as is.
                    return new Writer<
                        ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                        FSharpResult<
                            FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                        ResultModule.Map(
                            FuncConvert.FromFunc((Actions.Chat.Messages.WhenPending.View view) =>
                                FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>.NewError(
                                    Actions.Chat.MessagesErrorView.NewWhenPending(view))),
                            written.Value),
                        written.Output);
                }));
        }
    }
}
