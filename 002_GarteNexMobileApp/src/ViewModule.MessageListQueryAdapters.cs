/*
 * Adapts three kinds of message-list queries to one function shape: from a view environment to a
 * Writer whose value is an outer result (with ViewError on failure) that holds an inner result of
 * either a messages view or a messages error view. defaultQuery and pendingQuery each run a
 * wrapped Reader on the environment, keep its written Output as is, and map only the Ok value of
 * its outer result. An outer ViewError passes through unchanged. constantQuery ignores the
 * environment. Because all three return the same type, callers can choose among them and handle
 * the results alike.
 */
using System;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
using FSharpUnit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Success path: an Ok messages view from the reader becomes Ok(Ok view), so a caller sees
        /// a nested success. For example, Ok v turns into Ok(Ok v), while Error e stays Error e.
        /// </summary>
        internal static FSharpFunc<ViewEnvironment<State, FSharpUnit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>>> defaultQuery<T3, TError, TRefinementError, TResult, TEmitted, T>(
            Reader<ViewEnvironment<State, FSharpUnit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>>> reader
        )
        {
            // The reader is not invoked here. It runs only when the returned function is applied,
            // once per call, so each call reads the environment it is given.
            return FSharpFunc<ViewEnvironment<State, FSharpUnit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>>>.FromConverter(
                environment =>
                {
                    // Runs the wrapped reader against the environment passed in. Its Value and
                    // Output are then used separately below.
                    var innerResult = reader.Reader.Invoke(environment);
                    // Rebuilds the Writer from the mapped value and the reader's original Output,
                    // so anything the reader wrote is carried over without change.
                    return new Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>>(
                        ResultModule.Map(FSharpFunc<GarteNex.Mobile.App.Actions.Chat.Messages.View, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>>.FromConverter(success => FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>.NewOk(success)), innerResult.Value),
                        innerResult.Output
                    );
                }
            );
        }

        /// <summary>
        /// Pending path: a successful WhenPending view becomes an inner error, giving
        /// Ok(Error(WhenPending view)). The outer result stays Ok, which keeps a pending state
        /// apart from a real ViewError that would sit in the outer Error.
        /// </summary>
        internal static FSharpFunc<ViewEnvironment<State, FSharpUnit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>>> pendingQuery<T3, TError, TRefinementError, TResult, TEmitted, T>(
            Reader<ViewEnvironment<State, FSharpUnit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>>> reader
        )
        {
            return FSharpFunc<ViewEnvironment<State, FSharpUnit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>>>.FromConverter(
                environment =>
                {
                    var innerResult = reader.Reader.Invoke(environment);
                    // ResultModule.Map only touches the Ok case, so a ViewError from the reader
                    // stays the outer Error with its type parameters unchanged.
                    return new Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>>(
                        ResultModule.Map(FSharpFunc<GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>>.FromConverter(view => FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>.NewError(GarteNex.Mobile.App.Actions.Chat.MessagesErrorView.NewWhenPending(view))), innerResult.Value),
                        innerResult.Output
                    );
                }
            );
        }

        /// <summary>
        /// Wraps an already-built Writer so it fits where a query function is expected.
        /// </summary>
        internal static FSharpFunc<ViewEnvironment<State, FSharpUnit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>>> constantQuery<T3, TError, TRefinementError, TResult, TEmitted, T>(
            Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>> result
        )
        {
            // The environment argument is discarded, and every call returns the same Writer
            // instance. Any Output it carries is therefore repeated on each call.
            return FSharpFunc<ViewEnvironment<State, FSharpUnit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, TEmitted, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, TError, TResult, TRefinementError>>>>.FromConverter(
                _ => result
            );
        }
    }
}
