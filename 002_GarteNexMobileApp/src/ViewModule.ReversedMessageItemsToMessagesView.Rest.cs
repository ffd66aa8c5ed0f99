/*
 * Builds a list of message items one reader step at a time. CombinedItemsReader runs ma, which
 * yields the items gathered so far, then mb, which yields one more item, and conses that item onto
 * the front. The newest item therefore comes first. For example, items [m2, m1] from ma and m3
 * from mb give Ok [m3, m2, m1], which needs one reversal to regain reading order. An error from ma
 * skips mb, and an error from mb keeps ma's output. ConstantMessageItemsWriter keeps one fixed
 * writer of items.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppView = GarteNex.Mobile.App.Actions.View;
using MessageItem = GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>;
using MessageItems = Microsoft.FSharp.Collections.FSharpList<GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ConstantMessageItemsWriter<d, e, f, T3, c, b>
    {
        /// <summary>
        /// Writer held as a whole. Its result is an FSharpResult, so it may carry an error instead
        /// of a list.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> a;

        /// <summary>
        /// Stores the writer as given, with no check on its result.
        /// </summary>
        internal ConstantMessageItemsWriter(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> a) => this.a = a;
    }

    internal sealed partial class CombinedItemsReader<d, e, f, a, c, b>
    {
        /// <summary>
        /// Runs the items gathered so far, then the next item, and puts the item in front (the list
        /// is reversed once complete).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(ma.Reader.Invoke(environment), items => Then(mb.Reader.Invoke(environment), item =>
                new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpList<MessageItem>.Cons(item, items)),
                    Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>>())));
    }
}
