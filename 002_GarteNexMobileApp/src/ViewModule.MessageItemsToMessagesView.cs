/*
 * Turns a computed list of message items into a messages view in steps that share one view
 * environment. Each message item pairs an online message key with either a successful item view or
 * an item error view. ReturnMessageItems lifts a finished Writer into a Reader that ignores the
 * environment. ReverseMessageItems and ToMessagesView each accept such a Reader, so they can be
 * chained after it. At every step only the success list changes, while the Writer's Output and any
 * ViewError pass through untouched.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ActionsView = GarteNex.Mobile.App.Actions.View;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;
using MessageItem = GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>;

public static partial class ViewModule
{
    /// <summary>
    /// Builds a Reader whose function discards the environment it receives and returns the given
    /// items Writer every time it is invoked. This lets a list that is already computed feed into
    /// the Reader-based steps below.
    /// </summary>
    internal static Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<FSharpList<MessageItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        ReturnMessageItems<TEnvironmentValue, TError1, TError2, TError3, TOutput, TOutputValue>(
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<FSharpList<MessageItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> items) =>
        new(FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<FSharpList<MessageItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
            .FromConverter(_ => items));

    /// <summary>
    /// Returns a Reader that runs the wrapped Reader and reverses its success list. For example, Ok
    /// [a; b; c] becomes Ok [c; b; a], an empty list stays empty, and an Error is returned
    /// unchanged.
    /// </summary>
    internal static Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<FSharpList<MessageItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        ReverseMessageItems<TEnvironmentValue, TError1, TError2, TError3, TOutput, TOutputValue>(
            Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<FSharpList<MessageItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> items) =>
        new(FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<FSharpList<MessageItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
            .FromConverter(environment =>
            {
                // The inner Reader is invoked once, with the same environment this Reader
                // receives, and both the Value and the Output below are read from that single
                // result.
                var result = items.Reader.Invoke(environment);
                // ResultModule.Map applies ListModule.Reverse only to an Ok value. Passing
                // result.Output as the second argument copies the inner Output through unchanged,
                // so this step adds no output of its own.
                return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<FSharpList<MessageItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                    ResultModule.Map(FSharpFunc<FSharpList<MessageItem>, FSharpList<MessageItem>>.FromConverter(ListModule.Reverse), result.Value),
                    result.Output);
            }));

    /// <summary>
    /// Returns a Reader with the same environment and Output types that turns the success list into
    /// a MessagesView, leaving an Error case as it is.
    /// </summary>
    internal static Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        ToMessagesView<TEnvironmentValue, TError1, TError2, TError3, TOutput, TOutputValue>(
            Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<FSharpList<MessageItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> items) =>
        new(FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
            .FromConverter(environment =>
            {
                // The wrapped Reader runs once for each environment passed in, exactly as in
                // ReverseMessageItems.
                var result = items.Reader.Invoke(environment);
                // The whole list, whatever its length or order, goes to the MessagesView
                // constructor as one argument, so the item order that earlier steps produced is
                // the order the view receives.
                return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                    ResultModule.Map(FSharpFunc<FSharpList<MessageItem>, MessagesView>.FromConverter(list => new MessagesView(list)), result.Value),
                    result.Output);
            }));
}
