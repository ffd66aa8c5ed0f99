/*
 * This is the non-generic form of the per-key message view, with the app's concrete types set by
 * the ChatEnvironment, AppOutput and AppError aliases. MessageItemViewInfoForKey nests three
 * readers per key: ToItemResult over the item's view info, MessageItemOrPendingReader over that,
 * and MessageItemReaderIdentifiedByKey outermost, holding the key.
 * MessageItemWriterIgnoringEnvironment only stores a writer.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using Item = GarteNex.Mobile.App.Actions.Chat.Messages.Item;
using ItemErrorView = GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView;
using OnlineMessage = GarteNex.Shared.OnlineMessage;
using ChatEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// The view of one message, as shown or pending (MessageItemOrPendingReader), with its key (MessageItemReaderIdentifiedByKey).
    /// </summary>
    internal sealed partial class MessageItemViewInfoForKey
    {
        public override ViewInfo<ChatEnvironment, AppOutput, AppError, Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>> Invoke(OnlineMessage.Key key)
        {
            // The three error arguments, EntityStatusView<string>, Unit and Unit, match the last
            // three slots of AppError. The item reader's errors therefore fit the chain without
            // conversion.
            var item = Item.ViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<Unit>, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(key);
            // Where ItemDataInfo starts with ItemOkReader, this chain starts with the messages
            // module's ToItemResult. Both produce the nested result of Item.View or ItemErrorView
            // inside the outer AppError.
            var shown = new Reader<ChatEnvironment, Writer<AppOutput, FSharpResult<FSharpResult<Item.View, ItemErrorView>, AppError>>>(
                new Actions.Chat.Messages.ViewModule.ToItemResult<Unit, AppViewEnvironmentValue<Unit>, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(item.ViewInfo));
            // MessageItemOrPendingReader is built over shown, so ToItemResult always runs inside
            // it.
            var pending = new Reader<ChatEnvironment, Writer<AppOutput, FSharpResult<FSharpResult<Item.View, ItemErrorView>, AppError>>>(new MessageItemOrPendingReader(shown));
            // The outermost reader pairs the key with the pending reader's result. ViewInfo then
            // wraps it as the value for that key.
            return new(new Reader<ChatEnvironment, Writer<AppOutput, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, AppError>>>(new MessageItemReaderIdentifiedByKey(key, pending)));
        }
    }

    /// <summary>
    /// A message not loaded yet is shown as pending (the messages' MapItemResult).
    /// </summary>
    internal sealed partial class MessageItemOrPendingReader
    {
        /// <summary>
        /// Each call builds a new MapItemResult over the held reader and runs it with the same
        /// ChatEnvironment.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<FSharpResult<Item.View, ItemErrorView>, AppError>> Invoke(ChatEnvironment environment) =>
            new Actions.Chat.Messages.ViewModule.MapItemResult<Unit, AppViewEnvironmentValue<Unit>, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(reader).Invoke(environment);
    }

    internal sealed partial class MessageItemWriterIgnoringEnvironment
    {
        /// <summary>
        /// This field is public and not readonly, and in this code only the constructor sets it.
        /// </summary>
        public Writer<AppOutput, FSharpResult<FSharpResult<Item.View, ItemErrorView>, AppError>> a;

        /// <summary>
        /// The constructor stores the given writer as passed, with no check or copy.
        /// </summary>
        internal MessageItemWriterIgnoringEnvironment(Writer<AppOutput, FSharpResult<FSharpResult<Item.View, ItemErrorView>, AppError>> a) => this.a = a;
    }
}
