/*
 * Builds functions that take a view environment and return a Writer pairing a result-wrapped item
 * list with view output. An item-list step either comes from a fixed Writer or is run with the
 * environment it receives; its success list can then be reversed or turned into a View through
 * ResultModule.Map. The inner step's output is handed back untouched, so errors and output
 * produced upstream pass through every mapping.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App.Actions.Chat.Messages
{
    using ItemList = Microsoft.FSharp.Collections.FSharpList<GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, Microsoft.FSharp.Core.FSharpResult<Item.View, ItemErrorView>>>;

    public static partial class ViewModule
    {
        /// <summary>
        /// Wrapping ListModule.Reverse as an FSharpFunc once lets ResultModule.Map take it
        /// directly; for example the items [a; b; c] become [c; b; a].
        /// </summary>
        private static readonly FSharpFunc<ItemList, ItemList> reverseItems =
            FSharpFunc<ItemList, ItemList>.FromConverter(ListModule.Reverse);

        /// <summary>
        /// Puts the whole item list, unchanged and in its current order, into a new View; MapToView
        /// applies it only to a successful result.
        /// </summary>
        private static readonly FSharpFunc<ItemList, View> toView =
            FSharpFunc<ItemList, View>.FromConverter(items => new View(items));

        /// <summary>
        /// The returned function ignores the environment and returns the same Writer on each call,
        /// so its result and output are identical however often it runs.
        /// </summary>
        internal static FSharpFunc<ViewEnvironment<State, TAction, AuthenticatedIdentity, DateTimeOffset, TContext>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<ItemList, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> Constant<TAction, TContext, TOutput, TValue, TExtra, TError1, TError2, TError3>(
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<ItemList, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> written)
        {
            return FSharpFunc<ViewEnvironment<State, TAction, AuthenticatedIdentity, DateTimeOffset, TContext>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<ItemList, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
                .FromConverter(_ => written);
        }

        /// <summary>
        /// Each call of the returned function invokes the inner reader again with that environment;
        /// nothing is cached between calls.
        /// </summary>
        internal static FSharpFunc<ViewEnvironment<State, TAction, AuthenticatedIdentity, DateTimeOffset, TContext>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<ItemList, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> MapReversed<TAction, TContext, TOutput, TValue, TExtra, TError1, TError2, TError3>(
            Reader<ViewEnvironment<State, TAction, AuthenticatedIdentity, DateTimeOffset, TContext>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<ItemList, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> items)
        {
            return FSharpFunc<ViewEnvironment<State, TAction, AuthenticatedIdentity, DateTimeOffset, TContext>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<ItemList, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
                .FromConverter(environment =>
                {
                    var written = items.Reader.Invoke(environment);
                    // On Error the ViewError passes through unchanged and reverseItems is never
                    // called; the inner step's output is reused as-is, so nothing it wrote is
                    // dropped.
                    return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<ItemList, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                        ResultModule.Map(reverseItems, written.Value),
                        written.Output);
                });
        }

        internal static FSharpFunc<ViewEnvironment<State, TAction, AuthenticatedIdentity, DateTimeOffset, TContext>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> MapToView<TAction, TContext, TOutput, TValue, TExtra, TError1, TError2, TError3>(
            Reader<ViewEnvironment<State, TAction, AuthenticatedIdentity, DateTimeOffset, TContext>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<ItemList, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> items)
        {
            return FSharpFunc<ViewEnvironment<State, TAction, AuthenticatedIdentity, DateTimeOffset, TContext>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
                .FromConverter(environment =>
                {
                    var written = items.Reader.Invoke(environment);
                    // Same shape as MapReversed, but the successful list becomes a View, changing
                    // the success type while the error type and output stay as the inner step
                    // produced them.
                    return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue, TExtra>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                        ResultModule.Map(toView, written.Value),
                        written.Output);
                });
        }
    }
}
