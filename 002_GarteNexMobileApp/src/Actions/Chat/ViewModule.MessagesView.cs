/*
 * Turns a reader-writer computation that yields a list of identified chat message items into one
 * that yields a Messages.View with the items in reverse order. MessagesView applies two mappings
 * in turn through MapValue, which runs the wrapped reader with the given environment, maps only
 * the success value and keeps the writer's output. A failed result passes through both steps with
 * its error as it was.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Actions.Chat;

public static partial class ViewModule
{
    /// <summary>
    /// Reverses item order, for example [a; b; c] becomes [c; b; a]; an empty list stays empty.
    /// </summary>
    private static readonly FSharpFunc<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>, FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>> reverseItems =
        FSharpFunc<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>, FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>>.FromConverter(
            list => ListModule.Reverse(list));

    private static readonly FSharpFunc<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>, Messages.View> CreateMessagesView =
        FSharpFunc<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>, Messages.View>.FromConverter(
            items => new Messages.View(items));

    internal static Reader<ViewEnvironment<State, TA, AuthenticatedIdentity, DateTimeOffset, TB>, Writer<ViewOutput<EntityTarget, TC, AppViewOutputValue<TD, TE>>, FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TF, TG, TH>>>> MessagesView<TD, TE, TA, TB, TC, TF, TG, TH>(
        Reader<ViewEnvironment<State, TA, AuthenticatedIdentity, DateTimeOffset, TB>, Writer<ViewOutput<EntityTarget, TC, AppViewOutputValue<TD, TE>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TF, TG, TH>>>> items)
    {
        // Reversal must come first, because CreateMessagesView wraps the list as it receives it.
        var reversed = MapValue(items, reverseItems);
        return MapValue(reversed, CreateMessagesView);
    }

    private static Reader<TEnvironment, Writer<TOutput, FSharpResult<TResult, TError>>> MapValue<TEnvironment, TOutput, TSource, TResult, TError>(
        Reader<TEnvironment, Writer<TOutput, FSharpResult<TSource, TError>>> reader,
        FSharpFunc<TSource, TResult> mapping)
    {
        return new Reader<TEnvironment, Writer<TOutput, FSharpResult<TResult, TError>>>(
            FSharpFunc<TEnvironment, Writer<TOutput, FSharpResult<TResult, TError>>>.FromConverter(environment =>
            {
                // The environment goes to the inner reader as received.
                var written = reader.Reader.Invoke(environment);
                // ResultModule.Map calls mapping only on an Ok value; an Error is kept as it is,
                // and the output is carried over in either case.
                return new Writer<TOutput, FSharpResult<TResult, TError>>(
                    ResultModule.Map(mapping, written.Value),
                    written.Output);
            }));
    }
}
