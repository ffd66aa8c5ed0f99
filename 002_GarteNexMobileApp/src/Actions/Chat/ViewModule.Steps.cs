/*
 * Builds the chat view step by step as a Reader over the view environment, which yields a Writer
 * of accumulated view output and a Result. info reads the signed-in identity, the current identity
 * and the time. It then loads the message history for that time, falls back to the pending view
 * when the history is absent, and finally adds the input view. The helper functions chain smaller
 * steps the same way: each runs its steps in order and appends each step's output. Each stops at
 * the first error but keeps the output gathered so far. MessagesViewReader turns a set of message
 * keys into a history by viewing every message in key order.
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
using AppState = GarteNex.Mobile.App.Shared.State;
using MessageKeys = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;

namespace GarteNex.Mobile.App.Actions.Chat;

public static partial class ViewModule
{
    /// <summary>
    /// The chat of the signed-in user: the message history of the hours before now (see
    /// MessagesViewAtTime), shown as pending while it has not loaded yet, and the input. The first
    /// error ends it, and the outputs of every step are kept in order.
    /// </summary>
    public static ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, global::GarteNex.Mobile.App.Actions.Chat.View> info<d, e, a, b, c, f, g, h>()
    {
        // Captured once per call of info and handed to MessagesViewAtTime inside the closure.
        ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
        // Supplies the identity that labels the final View.
        var identity = new LiftIdentity<d, e, a, b, c, f, g, h>(new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, AuthenticatedIdentity>(GetIdentity<a, b>.Instance));
        // A separate reader of the current identity; its Initiator is what MessagesViewAtTime
        // receives.
        var messagesIdentity = new LiftCurrentIdentity<d, e, a, b, c, f, g, h>(new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, AuthenticatedIdentity>(GetCurrentIdentity<a, b>.Instance));
        var now = new LiftNow<d, e, a, b, c, f, g, h>(new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, DateTimeOffset>(GetNow<a, b>.Instance));
        // The input view's info is built once, before any environment is known, and reused on
        // every invocation of the returned reader.
        var input = Input.ViewModule.info<a, DateTimeOffset, b, c, AppViewOutputValue<d, e>, f, g, h>();
        return new(new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
            FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>.FromConverter(environment =>
            {
                // Identity, current identity and time are all read before any check, so their
                // outputs are kept even when a later step fails.
                var signedIn = identity.Invoke(environment);
                var reader = messagesIdentity.Invoke(environment);
                var time = now.Invoke(environment);
                // Output order is signed-in identity, current identity, then time; every later
                // step appends after these.
                var output = ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(signedIn.Output, reader.Output), time.Output);
                // The time read above is the point the history is viewed at.
                var messages = new MessagesViewAtTime<d, e, a, b, c, f, g, h>(builder, reader.Value.ResultValue.Initiator, environment).Invoke(time.Value.ResultValue);
                output = ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(output, messages.Output);
                FSharpResult<Messages.View, MessagesErrorView> history;
                // Three outcomes: Ok keeps the history; an Absent error swaps in the pending view;
                // any other error ends the chat before the input view runs.
                if (messages.Value.IsOk)
                {
                    history = FSharpResult<Messages.View, MessagesErrorView>.NewOk(messages.Value.ResultValue);
                }
                else if (messages.Value.ErrorValue.IsAbsent)
                {
                    // The pending view is read from the same environment, and its output is
                    // appended after the history's output.
                    var pending = Messages.WhenPending.ViewModule.info<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>().ViewInfo.Reader.Invoke(environment);
                    output = ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(output, pending.Output);
                    history = FSharpResult<Messages.View, MessagesErrorView>.NewError(MessagesErrorView.NewWhenPending(pending.Value.ResultValue));
                }
                else
                {
                    // Returns the history error with the output gathered so far; the input view
                    // never runs, so its output is missing.
                    return new(FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(messages.Value.ErrorValue), output);
                }
                // Runs only when the history is Ok or pending, so a pending chat still gets its
                // input.
                var entry = input.ViewInfo.Reader.Invoke(environment);
                output = ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(output, entry.Output);
                if (entry.Value.IsError)
                {
                    return new(FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(entry.Value.ErrorValue), output);
                }
                // The chat is labelled with the signed-in identity, not with the value of the
                // current-identity reader.
                var chat = global::GarteNex.Mobile.App.Actions.Chat.View.NewView(new Identified<AuthenticatedIdentity, ViewContent>(signedIn.Value.ResultValue, new ViewContent(history, entry.Value.ResultValue)));
                return new(FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(chat), output);
            })));
    }

    /// <summary>
    /// Raises the connectivity flag (x), then gives the message keys last loaded (y); an error of
    /// the first ends it, and the outputs of both are kept in that order.
    /// </summary>
    [Serializable]
    internal sealed class FlaggedMessageKeys<d, e, a, b, c, f, g, h> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> x;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> y;

        [DebuggerNonUserCode]
        internal FlaggedMessageKeys(Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> x, Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> y)
        {
            this.x = x;
            this.y = y;
        }

        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            // x runs first. When it fails, y is not run and only x's output is returned.
            var flag = x.Reader.Invoke(environment);
            if (flag.Value.IsError)
            {
                return new(FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(flag.Value.ErrorValue), flag.Output);
            }
            var keys = y.Reader.Invoke(environment);
            // y's Result passes through as it is, Ok or Error, with output in x-then-y order.
            return new(keys.Value, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(flag.Output, keys.Output));
        }
    }

    internal sealed partial class LoadMessageListInfo<d, e, a, b, c, f, g, h>
    {
        /// <summary>
        /// Asks for the message list first, then reads the state and looks the list up in it; the
        /// outputs of both steps are kept in that order and the first error ends the lookup.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<EntityInfo<string, MessageKeys>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            // Only this first step's error is used; its Ok value is dropped.
            var told = ma.Reader.Invoke(environment);
            if (told.Value.IsError)
            {
                return new(FSharpResult<EntityInfo<string, MessageKeys>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(told.Value.ErrorValue), told.Output);
            }
            // Runs only after the first step succeeded, so its output always follows the first
            // step's output.
            var read = mb.Reader.Invoke(environment);
            var output = ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(told.Output, read.Output);
            // The second step's Ok value is paired with key to form the entity info. An error from
            // that step is returned instead, and both outputs are kept either way.
            return new(
                read.Value.IsError
                    ? FSharpResult<EntityInfo<string, MessageKeys>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(read.Value.ErrorValue)
                    : FSharpResult<EntityInfo<string, MessageKeys>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(EntityTargetModule.T.OnlineMessageList.TStoredEntityTarget.EntityInfo__(key, read.Value.ResultValue)),
                output);
        }
    }

    /// <summary>
    /// Reads the entity info of the message list, then the keys it holds (see View); an error of
    /// the read ends it, and the outputs of both are kept in that order.
    /// </summary>
    [Serializable]
    internal sealed class ResolveMessageKeys<d, e, a, b, c, f, g, h> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<EntityInfo<string, MessageKeys>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> reader;

        [DebuggerNonUserCode]
        internal ResolveMessageKeys(Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<EntityInfo<string, MessageKeys>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> reader)
        {
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            // The entity info is read first; on error the keys step below is skipped and only this
            // read's output is returned.
            var entityInfo = reader.Reader.Invoke(environment);
            if (entityInfo.Value.IsError)
            {
                return new(FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(entityInfo.Value.ErrorValue), entityInfo.Output);
            }
            // View is built for this environment and applied to the entity info read above. Its
            // Result, Ok or Error, becomes this step's result.
            var keys = View<d, e, a, b, c, f, g, h>(environment).Invoke(entityInfo.Value.ResultValue);
            return new(keys.Value, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(entityInfo.Output, keys.Output));
        }
    }

    internal sealed partial class MessagesViewReader<d, e, a, b, c, f, g, h>
    {
        /// <summary>
        /// Reads the message keys, then views each message by its key in the order of the keys
        /// (see ItemViewByKey) and builds the history from them (see MessagesView). The first error
        /// ends it, and the outputs of the read and of every message are kept in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            // A failed read of the keys returns before any message is viewed.
            var keys = reader.Reader.Invoke(environment);
            if (keys.Value.IsError)
            {
                return new(FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(keys.Value.ErrorValue), keys.Output);
            }
            var output = keys.Output;
            // Collects message views in key order; used only when every key was viewed without
            // error.
            var items = new List<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>();
            // Stays null until an item fails, so null after the loop means every item succeeded.
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h> error = null;
            // With no keys the loop does nothing and the history is built from an empty list. A
            // key that appears twice is viewed twice.
            foreach (var key in keys.Value.ResultValue.Item.Keys)
            {
                // Each key gets its own ItemViewByKey view, run against the same environment.
                var item = ItemViewByKey<d, e, a, b, c, f, g, h>.Instance.Invoke(key).ViewInfo.Reader.Invoke(environment);
                // Appended before the error check, so the failing item's output is kept too.
                output = ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>.Append(output, item.Output);
                if (item.Value.IsError)
                {
                    error = item.Value.ErrorValue;
                    // Stops at the first failing item; later keys are not viewed and add no
                    // output.
                    break;
                }
                items.Add(item.Value.ResultValue);
            }
            // ListModule.OfSeq builds the F# list in the order of the items. On error the items
            // collected so far are dropped and only the error is kept.
            var written = new Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>(
                error is null
                    ? FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(ListModule.OfSeq(items))
                    : FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(error),
                output);
            // The finished Writer is wrapped as a Reader through ConstantItems, the argument shape
            // MessagesView takes.
            var constant = new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Messages.Item.View, Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(new ConstantItems<d, e, a, b, c, f, g, h>(written));
            // MessagesView builds the history from that reader, invoked with the same environment,
            // and its Writer is the final result.
            return MessagesView<d, e, a, b, c, f, g, h>(constant).Reader.Invoke(environment);
        }
    }
}
