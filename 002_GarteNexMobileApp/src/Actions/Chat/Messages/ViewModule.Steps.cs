/*
 * Builds the chat message history view as a set of steps. Each step is a function from the view
 * environment to a Writer that pairs a result with accumulated output. Steps read the signed-in
 * identity, the current time, and the entity info of the message key list and its keys, then read
 * each message by key. A message not loaded yet becomes a pending placeholder rather than a
 * failure. Each step stops at the first error, but it appends the output gathered so far in the
 * order the reads happened, so output collected before a failure is not lost. Writer takes the
 * value first and the output second throughout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using MessageKeys = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;

namespace GarteNex.Mobile.App.Actions.Chat.Messages;

public static partial class ViewModule
{
    internal sealed partial class ConstantMessageKeysResult<T0, b, c, d, e, f, g, h>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> a;

        [DebuggerNonUserCode]
        internal ConstantMessageKeysResult(Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> a)
        {
            this.a = a;
        }
    }

    internal sealed partial class MessageKeysOfEntityInfo<a, b, c, d, e, f, g, h>
    {
        /// <summary>
        /// The message keys last loaded: nothing loaded and no error is Absent, only an error is
        /// Failed, and an error not older than the last load still gives the loaded keys with the
        /// connectivity flag raised.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(EntityInfo<string, MessageKeys> entityInfo)
        {
            // Starts from the empty output, so this step adds nothing of its own except in the
            // case below, where a flag is set.
            var output = Monoid.Empty<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>>();
            FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>> result;
            // No successful load yet, so the error case depends only on whether a failure was
            // recorded, and Status is carried into either. For example, LastOk None with LastError
            // Some gives Failed with the error's text.
            if (entityInfo.LastOk.IsNone)
            {
                result = FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(
                    entityInfo.LastError.IsNone
                        ? ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>.NewAbsent(new EntityStatusView<Unit>(entityInfo.Status, null))
                        : ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>.NewFailed(new EntityStatusView<string>(entityInfo.Status, entityInfo.LastError.Item.Item)));
            }
            else
            {
                // Once any load has succeeded, its keys are used even if a later load failed: the
                // history shows the earlier list rather than an error.
                result = FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(entityInfo.LastOk.Item.Item);
                // Uses not-greater rather than less-than, so a tie counts as a failure after the
                // load. LastOk at time 5 and LastError at 5 raise the flag; LastError at 4 does
                // not.
                if (entityInfo.LastError.IsSome && !(entityInfo.LastOk.Item.Time > entityInfo.LastError.Item.Time))
                {
                    // Rebuilds the output, copying every field except the third, which becomes
                    // OrBool(true). The other fields come from the empty output, so nothing else
                    // is set.
                    output = new ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>(output.Expiration, output.EntityTargets, OrBool.NewOrBool(true), output.RedirectLocation, output.Value);
                }
            }
            // The result and output are wrapped in ConstantMessageKeysResult and run against the
            // stored environment to give this step's Writer.
            return new ConstantMessageKeysResult<a, b, c, d, e, f, g, h>(new(result, output)).Invoke(environment);
        }
    }

    /// <summary>
    /// Reads the entity info of the message list, then the keys it holds (see MessageKeysOfEntityInfo); an error of the
    /// read ends it, and the outputs of both are kept in that order.
    /// </summary>
    [Serializable]
    internal sealed class ResolveMessageKeys<a, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
        /// <summary>
        /// Reads the message list's entity info. It may fail, and its output is kept in both cases.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<EntityInfo<string, MessageKeys>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> reader;

        [DebuggerNonUserCode]
        internal ResolveMessageKeys(Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<EntityInfo<string, MessageKeys>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> reader)
        {
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            var entityInfo = reader.Reader.Invoke(environment);
            // On error, the entity info is never looked at. The error is rewrapped in the keys'
            // result type, and only the read's own output is returned.
            if (entityInfo.Value.IsError)
            {
                return new(FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(entityInfo.Value.ErrorValue), entityInfo.Output);
            }
            // Given the same environment, so the key extraction sees the same state as the read.
            var keys = new MessageKeysOfEntityInfo<a, b, c, d, e, f, g, h>(environment).Invoke(entityInfo.Value.ResultValue);
            // Append puts the read's output before the extraction's, matching the order the work
            // happened.
            return new(keys.Value, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(entityInfo.Output, keys.Output));
        }
    }

    /// <summary>
    /// Reads the message keys, then views each message by its key in the order of the keys; the
    /// list is then reversed (see MapReversed) and becomes the view. The first error ends it, and
    /// the outputs of the reads and of every message are kept in that order.
    /// </summary>
    [Serializable]
    internal sealed class MessagesView<a, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// Gives the message keys or an error. Its output heads the history's accumulated output.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> reader;

        [DebuggerNonUserCode]
        internal MessagesView(ViewInfo.Builder builder, Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            var keys = reader.Reader.Invoke(environment);
            // A failed key read ends the view before any message is read.
            if (keys.Value.IsError)
            {
                return new(FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(keys.Value.ErrorValue), keys.Output);
            }
            var output = keys.Output;
            var items = new List<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>();
            // Null means no item has failed. It is set at most once, because the loop stops at the
            // first error.
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h> error = null;
            // Messages are read one by one in key order, so a failure leaves later keys unread.
            // For example, keys k1, k2, k3 with k2 failing give output keys+k1+k2 and items [k1],
            // and k3 is never read. With no keys, the result is an empty list and only the keys'
            // output.
            foreach (var key in keys.Value.ResultValue.Item.Keys)
            {
                // Each key picks its own view info, whose reader runs against the shared
                // environment.
                var item = ItemViewInfoByKey<a, b, c, d, e, f, g, h>.Instance.Invoke(key).ViewInfo.Reader.Invoke(environment);
                // Appended before the error check, so the failing item's output is kept too.
                output = ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(output, item.Output);
                if (item.Value.IsError)
                {
                    error = item.Value.ErrorValue;
                    break;
                }
                // Only successful items are collected; on error, the partial list is dropped
                // below.
                items.Add(item.Value.ResultValue);
            }
            // Either the whole list in key order, converted with ListModule.OfSeq, or the first
            // item error; a partial list is never passed on.
            var sequenced = error is null
                ? FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(ListModule.OfSeq(items))
                : FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(error);
            var written = new Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>(sequenced, output);
            // Rewraps the computed Writer as a reader so it can pass through MapReversed and
            // MapToView, which take readers.
            var constant = new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(Constant<a, b, c, d, e, f, g, h>(written));
            // Runs after every read, so the output order already follows key order whatever
            // MapReversed does to the list.
            var reversed = new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(MapReversed<a, b, c, d, e, f, g, h>(constant));
            return MapToView<a, b, c, d, e, f, g, h>(reversed).Invoke(environment);
        }
    }

    internal sealed partial class InitiatorMessagesViewAtTime<a, b, c, d, e, f, g, h>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// The initiator, builder and environment are captured here because the current time
        /// arrives only later, as the Invoke argument.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Initiator.Key initiator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment;

        [DebuggerNonUserCode]
        internal InitiatorMessagesViewAtTime(ViewInfo.Builder builder, Initiator.Key initiator, ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            this.builder = builder;
            this.initiator = initiator;
            this.environment = environment;
        }
    }

    internal sealed partial class RenderWithCurrentTime<a, b, c, d, e, f, g, h>
    {
        /// <summary>
        /// Reads the time, then renders the messages of the hours before it (see InitiatorMessagesViewAtTime); an error of
        /// the read ends it, and the outputs of both are kept in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            // The time read may fail; its output is kept either way.
            var now = reader.Reader.Invoke(environment);
            // On error, InitiatorMessagesViewAtTime is never built, so none of its reads happen.
            if (now.Value.IsError)
            {
                return new(FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(now.Value.ErrorValue), now.Output);
            }
            // Built on each call because it captures this call's environment alongside the fixed
            // builder and initiator, then applied to the time that was read.
            var view = new InitiatorMessagesViewAtTime<a, b, c, d, e, f, g, h>(builder, initiator, environment).Invoke(now.Value.ResultValue);
            // The time read's output comes first, then the view's output.
            return new(view.Value, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(now.Output, view.Output));
        }
    }

    internal sealed partial class RequireIdentity<a, b, c, d, e, f, g, h>
    {
        /// <summary>
        /// Reads the signed-in user, then renders the messages for that user (see
        /// RenderForIdentity); an error of the read ends it, and the outputs of both are kept in
        /// that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            var identity = reader.Reader.Invoke(environment);
            // An error here stops the view before RenderForIdentity is built or run.
            if (identity.Value.IsError)
            {
                return new(FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(identity.Value.ErrorValue), identity.Output);
            }
            // RenderForIdentity takes the builder and this call's environment, then receives the
            // identity as its Invoke argument.
            var view = new RenderForIdentity<a, b, c, d, e, f, g, h>(builder, environment).Invoke(identity.Value.ResultValue);
            return new(view.Value, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(identity.Output, view.Output));
        }
    }

    internal sealed partial class TagItemResultWithKey
    {
        /// <summary>
        /// The message key captured at construction; it is fixed for the life of the step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public OnlineMessage.Key key;

        [DebuggerNonUserCode]
        internal TagItemResultWithKey(OnlineMessage.Key key)
        {
            this.key = key;
        }
    }

    /// <summary>
    /// Runs the view of one message and passes its view on as shown (Ok); an error and the output
    /// pass through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ToItemResult<a, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Item.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> ma;

        [DebuggerNonUserCode]
        internal ToItemResult(Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Item.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> ma)
        {
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            // Runs the item read once; its output is passed on untouched.
            var item = ma.Reader.Invoke(environment);
            // Only the Ok side is mapped: Ok(view) becomes Ok(Ok(view)), marking the message as
            // shown. Error(e) stays Error(e), now with the outer result type.
            return new(ResultModule.Map(FSharpFunc<Item.View, FSharpResult<Item.View, ItemErrorView>>.FromConverter(FSharpResult<Item.View, ItemErrorView>.NewOk), item.Value), item.Output);
        }
    }

    /// <summary>
    /// A message not loaded yet (Absent) is shown as pending (ItemErrorView.WhenPending) instead of
    /// failing the history; its output is kept, so the message is still asked for. Any other
    /// result passes through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class MapItemResult<a, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> ma;

        [DebuggerNonUserCode]
        internal MapItemResult(Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> ma)
        {
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            var item = ma.Reader.Invoke(environment);
            // Returned as is when the item loaded, or when it failed for any reason other than
            // Absent. For example, a Failed error still fails the history. Only Absent goes on to
            // the pending view.
            if (item.Value.IsOk || !item.Value.ErrorValue.IsAbsent)
            {
                return item;
            }
            // The pending view's info is run against this same environment. It is a second read
            // and contributes its own output.
            var pending = Item.WhenPending.ViewModule.info<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>().ViewInfo.Reader.Invoke(environment);
            // Ok(pending) becomes Ok(Error(WhenPending(pending))), so the history keeps a slot for
            // the message. If the pending view itself errors, that error replaces Absent. The
            // output is the item's followed by the pending view's.
            return new(
                ResultModule.Map(FSharpFunc<Item.WhenPending.View, FSharpResult<Item.View, ItemErrorView>>.FromConverter(view => FSharpResult<Item.View, ItemErrorView>.NewError(ItemErrorView.NewWhenPending(view))), pending.Value),
                ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(item.Output, pending.Output));
        }
    }
}
