/*
 * Builds, for one online message key, a view description whose reader yields that message's item
 * view tagged with the key. Invoke starts from the item module's own view info for the key and
 * takes its reader. It then wraps that reader in three layers, in fixed order: the first turns the
 * Item.View result into a nested result that can carry an ItemErrorView, the second keeps that
 * nested type, and the third pairs the result with the key. Each layer wraps the reader made by
 * the layer before it.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.Mobile.App.Shared;
using Item = GarteNex.Mobile.App.Actions.Chat.Messages.Item;
using ItemErrorView = GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView;

namespace GarteNex.Mobile.App
{
    using AppViewOutput = AppViewOutputValue<Actions.View, MVOption<Never>>;
    using AppViewEnvironment = AppViewEnvironmentValue<Unit>;
    using MessageEnvironment = ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
    using MessageOutput = ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>;
    using MessageError = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>;
    using ItemResult = FSharpResult<Item.View, ItemErrorView>;

    public static partial class ViewModule
    {
        internal sealed partial class ItemViewInfoFunc : FSharpFunc<OnlineMessage.Key, ViewInfo<MessageEnvironment, MessageOutput, MessageError, Identified<OnlineMessage.Key, ItemResult>>>
        {
            public override ViewInfo<MessageEnvironment, MessageOutput, MessageError, Identified<OnlineMessage.Key, ItemResult>> Invoke(OnlineMessage.Key key)
            {
                // The generic arguments make the returned info use the same environment, output
                // and error types that every later stage expects.
                ViewInfo<MessageEnvironment, MessageOutput, MessageError, Item.View> info = Item.ViewModule.info<Unit, DateTimeOffset, AppViewEnvironment, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(key);
                Reader<MessageEnvironment, Writer<MessageOutput, FSharpResult<Item.View, MessageError>>> itemReader = info.ViewInfo;

                // The result type nests ItemResult inside the MessageError result, so an outer
                // success can still hold an ItemErrorView for this one item.
                ViewInfo<MessageEnvironment, MessageOutput, MessageError, ItemResult> resultInfo = new ViewInfo<MessageEnvironment, MessageOutput, MessageError, ItemResult>(
                    new Reader<MessageEnvironment, Writer<MessageOutput, FSharpResult<ItemResult, MessageError>>>(new Actions.ViewModule.ItemViewReader<Unit, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(itemReader))
                );
                Reader<MessageEnvironment, Writer<MessageOutput, FSharpResult<ItemResult, MessageError>>> resultReader = resultInfo.ViewInfo;

                // This layer takes and returns readers of the same nested type, so it fits between
                // lifting and tagging without changing any signature.
                ViewInfo<MessageEnvironment, MessageOutput, MessageError, ItemResult> handledInfo = new ViewInfo<MessageEnvironment, MessageOutput, MessageError, ItemResult>(
                    new Reader<MessageEnvironment, Writer<MessageOutput, FSharpResult<ItemResult, MessageError>>>(new Actions.ViewModule.ItemReaderFunc<Unit, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(resultReader))
                );
                Reader<MessageEnvironment, Writer<MessageOutput, FSharpResult<ItemResult, MessageError>>> handledReader = handledInfo.ViewInfo;

                // The key used to fetch the item info is passed again here, so the outer result
                // pairs it with the item result.
                return new ViewInfo<MessageEnvironment, MessageOutput, MessageError, Identified<OnlineMessage.Key, ItemResult>>(
                    new Reader<MessageEnvironment, Writer<MessageOutput, FSharpResult<Identified<OnlineMessage.Key, ItemResult>, MessageError>>>(new Actions.ViewModule.ReadIdentifiedItem<Unit, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(key, handledReader))
                );
            }

            /// <summary>
            /// One shared instance serves as the F# function value, and each Invoke call builds
            /// fresh view info.
            /// </summary>
            internal static readonly ItemViewInfoFunc Instance = new ItemViewInfoFunc();
        }
    }
}
