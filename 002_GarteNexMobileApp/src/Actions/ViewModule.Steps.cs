/*
 * Builds the chat, settings and location-switching screens of the actions area as reader steps.
 * Each step takes the view environment and returns a Writer that pairs the output gathered so far
 * with a Result of a view or a ViewError. The chat path reads the signed-in identity, then the
 * message history, then the input, and assembles a Chat.View. The history is built from the
 * entity's key set: each key is viewed as a message, and a message or history that is not loaded
 * yet is turned into a pending view. Most steps chain the same way: run the inner reader, stop on
 * its Error but keep its output, and otherwise append the outputs in the order the readers ran.
 * The AtLocation classes and ViewReaderClosure let environments that carry an ActionsLocation run
 * readers built for a Unit location.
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
using ItemEntry = GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>;
using ItemResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>;
using MessageKeys = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;
using MessagesErrorView = GarteNex.Mobile.App.Actions.Chat.MessagesErrorView;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;

namespace GarteNex.Mobile.App.Actions;

public static partial class ViewModule
{
    internal sealed partial class LiftActionsLocationReader<a, b, c, d, e, f, g>
    {
        /// <summary>
        /// The plain environment reader that this step lifts. Its result type is ActionsLocation
        /// itself, so reading it has no error case and writes no output of its own.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ActionsLocation> ma;
    }

    internal sealed partial class LiftMessagesStateReader<a, b, c, d, e, f, g>
    {
        /// <summary>
        /// The state is wrapped as Ok with the empty output. This step never yields an Error and
        /// never adds output.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            new(FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>.NewOk(ma.Reader.Invoke(environment)), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>>());
    }

    internal sealed partial class EntityStateReader<a, b, c, d, e, f, g>
    {
        /// <summary>
        /// Reads the entity info of the message list, then the keys it holds (see
        /// EntityViewInfo.anySuccess): nothing loaded yet is Absent, only an error is Failed, and an
        /// error not older than the last load still gives the loaded keys with the connectivity flag
        /// raised.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            EntityViewInfo.anySuccess(new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, EntityInfo<string, MessageKeys>>(reader))
                .ViewInfo.Reader.Invoke(environment);
    }

    internal sealed partial class ItemReaderFunc<TEnvironment, TMessage, TOutputFirst, TOutputSecond, TErrorFirst, TErrorSecond, TErrorThird>
    {
        /// <summary>
        /// A message not loaded yet (Absent) is shown as pending (ItemErrorView.WhenPending, see
        /// PendingViewReader) instead of failing the history; its output is kept, so the message is
        /// still asked for. Any other outcome passes through as it came (ConstantItemResult).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, FSharpResult<ItemResult, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
        {
            // The message is read once here, and both branches below reuse this result rather than
            // running the reader again.
            var item = reader.Reader.Invoke(environment);
            // Only an Error whose status is Absent is replaced. Ok results and every other error
            // take the constant path, so a message that failed to load still ends the history with
            // an error.
            if (item.Value.IsOk || !item.Value.ErrorValue.IsAbsent)
            {
                // ConstantItemResult is given the writer already in hand, so the message reader is
                // not run a second time.
                return new ConstantItemResult<TEnvironment, TMessage, TOutputFirst, TOutputSecond, TErrorFirst, TErrorSecond, TErrorThird>(item).Invoke(environment);
            }
            // The pending view info is instantiated with this step's exact environment, output and
            // error types. That lets its reader run against the same environment, and lets its
            // output be appended to the item's output.
            var pending = Chat.Messages.Item.WhenPending.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>();
            // The pending view's own writer. Its Value becomes the result, so whether the message
            // now ends Ok or Error is decided by PendingViewReader and no longer by the Absent
            // error.
            var shown = new PendingViewReader<TEnvironment, TMessage, TOutputFirst, TOutputSecond, TErrorFirst, TErrorSecond, TErrorThird>(pending.ViewInfo).Invoke(environment);
            // Outputs are joined item first and pending second. For an item output A and a pending
            // output B, the result carries A then B, so whatever the Absent read wrote stays ahead
            // of the pending view's output.
            return new ConstantFallbackResult<TEnvironment, TMessage, TOutputFirst, TOutputSecond, TErrorFirst, TErrorSecond, TErrorThird>(new(shown.Value, ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>.Append(item.Output, shown.Output))).Invoke(environment);
        }
    }

    internal sealed partial class MessagesViewFromKeysReader<a, b, c, d, e, f, g>
    {
        /// <summary>
        /// Reads the message keys, then views each message by its key in the order of the keys (see
        /// ItemViewInfoFunc); the list is then reversed (see ReverseItemEntries) and becomes the history. The first
        /// error ends it, and the outputs of the read and of every message are kept in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            // The key set of the message list, held as a versioned result-set state. Its output
            // opens the accumulated output.
            var keys = reader.Reader.Invoke(environment);
            // When the key read fails there is nothing to view. The error is returned with only
            // the key read's output, and no message reader runs.
            if (keys.Value.IsError)
            {
                return new(FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>.NewError(keys.Value.ErrorValue), keys.Output);
            }
            // The accumulator for all outputs; each message's output is appended to it in key
            // order.
            var output = keys.Output;
            // Entries collect in key order and are used only if every message read succeeds.
            var items = new List<ItemEntry>();
            // Stays null while every message has been Ok. The first Error found is stored here,
            // and the loop stops.
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g> error = null;
            // An empty key set skips the loop and leaves error null and items empty, so the
            // history becomes an Ok empty list.
            foreach (var key in keys.Value.ResultValue.Item.Keys)
            {
                // A view info is built for each key through the shared dwm function. It is run
                // against the same environment as the key read.
                var item = ItemViewInfoFunc<a, b, c, d, e, f, g>.dwm.Invoke(key).ViewInfo.Reader.Invoke(environment);
                // The output is appended before the error check, so the failing message's own
                // output is kept as well.
                output = ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>.Append(output, item.Output);
                if (item.Value.IsError)
                {
                    error = item.Value.ErrorValue;
                    // Later keys are never read. With keys k1, k2, k3 where k2 fails, the output
                    // holds the key read, then k1, then k2, and k3 writes nothing.
                    break;
                }
                // Only the Ok value is kept, which is an Identified pairing of key and item
                // result. That item result may itself be an ItemErrorView, such as the pending
                // one.
                items.Add(item.Value.ResultValue);
            }
            // On success, keys read as k1, k2, k3 come out as k3, k2, k1. On failure, the entries
            // collected so far are dropped and only the error is kept.
            var sequenced = error is null
                ? FSharpResult<FSharpList<ItemEntry>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>.NewOk(ReverseItemEntries.dwn.Invoke(ListModule.OfSeq(items)))
                : FSharpResult<FSharpList<ItemEntry>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>.NewError(error);
            // The sequenced result and the combined output are handed to ConstantItemEntriesWriter
            // as one writer. Its result is what the mapping below turns into the history.
            var written = new ConstantItemEntriesWriter<a, b, c, d, e, f, g>(new(sequenced, output)).Invoke(environment);
            // Only an Ok list is wrapped into a MessagesView; an error and the output are carried
            // over as they are.
            return new(ResultModule.Map(FSharpFunc<FSharpList<ItemEntry>, MessagesView>.FromConverter(list => new MessagesView(list)), written.Value), written.Output);
        }
    }

    internal sealed partial class MessagesViewFromNow<TEnvironment, TOutput, TOutputA, TOutputB, TErrorA, TErrorB, TErrorC>
    {
        /// <summary>
        /// Reads the time, then renders the messages of the hours before it (see ChatMessagesViewAtTime); an error of
        /// the read ends it, and the outputs of both are kept in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
        {
            // The time read; its Error case is the same ViewError type that every other step uses.
            var time = now.Reader.Invoke(environment);
            // On error, ChatMessagesViewAtTime is never built, and only the time read's output is
            // returned.
            if (time.Value.IsError)
            {
                return new(FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewError(time.Value.ErrorValue), time.Output);
            }
            // The builder, the initiator and the whole environment go to ChatMessagesViewAtTime,
            // and the time just read is passed as its argument.
            var view = new ChatMessagesViewAtTime<TEnvironment, TOutput, TOutputA, TOutputB, TErrorA, TErrorB, TErrorC>(builder, initiator, environment).Invoke(time.Value.ResultValue);
            // The view's value, Ok or Error, is returned as it is. Only the outputs are combined,
            // with the time read's output first.
            return new(view.Value, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>.Append(time.Output, view.Output));
        }
    }

    internal sealed partial class MessagesViewFromIdentityReader<TEnvironment, TOutput, TOutputA, TOutputB, TErrorA, TErrorB, TErrorC>
    {
        /// <summary>
        /// Reads the signed-in user, then renders the messages for that user (see
        /// MessagesViewForIdentity); an error of the read ends it, and the outputs of both are kept
        /// in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
        {
            // The signed-in identity as returned by the identity reader; this read can fail with a
            // ViewError.
            var signedIn = identity.Reader.Invoke(environment);
            if (signedIn.Value.IsError)
            {
                // Without an identity, MessagesViewForIdentity is never built, and only the
                // identity read's output is returned.
                return new(FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewError(signedIn.Value.ErrorValue), signedIn.Output);
            }
            // The identity is passed as the argument. The environment goes in with the builder, so
            // the inner view can still read the rest of it.
            var view = new MessagesViewForIdentity<TEnvironment, TOutput, TOutputA, TOutputB, TErrorA, TErrorB, TErrorC>(builder, environment).Invoke(signedIn.Value.ResultValue);
            // The inner view's result is returned unchanged, with its output placed after the
            // identity read's output.
            return new(view.Value, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>.Append(signedIn.Output, view.Output));
        }
    }

    /// <summary>
    /// A message history not loaded yet (Absent) is shown as pending (MessagesErrorView.WhenPending,
    /// see whenPending) instead of failing the chat; its output is kept, so the history is still
    /// asked for. Any other outcome passes through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class MessagesOrErrorReader<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// The history reader whose Absent error gets replaced. Its Ok side already separates a
        /// loaded MessagesView from a MessagesErrorView.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> messages;

        /// <summary>
        /// Stores the history reader; nothing runs until Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal MessagesOrErrorReader(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> messages)
        {
            this.messages = messages;
        }

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            // The history is read once, and both branches use this writer.
            var written = messages.Reader.Invoke(environment);
            // An Ok result, including one that holds a MessagesErrorView, and any error that is
            // not Absent are returned unchanged. Only an Absent error goes on to the pending view.
            if (written.Value.IsOk || !written.Value.ErrorValue.IsAbsent)
            {
                return written;
            }
            // whenPending adapts the pending info to this step's types. Its reader runs against
            // the same environment as the history read.
            var pending = whenPending<a, b, c, d, e, f, g>(
                Chat.Messages.WhenPending.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>().ViewInfo)
                .Reader.Invoke(environment);
            // The pending result takes the place of the Absent error, and the history read's
            // output stays ahead of the pending output.
            return new(pending.Value, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>.Append(written.Output, pending.Output));
        }
    }

    /// <summary>
    /// The chat of the signed-in user: reads the user, then the message history (or its pending
    /// view), then the input; the first error ends it, and the outputs of the three are kept in
    /// that order.
    /// </summary>
    [Serializable]
    internal sealed class ChatViewReader<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// Yields the signed-in identity. It runs first, and its result becomes the identity that
        /// keys the chat view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> identity;

        /// <summary>
        /// Yields the history. Its inner Result lets a MessagesErrorView, such as a pending one,
        /// still count as success for the chat.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> messages;

        /// <summary>
        /// Yields the input view. It runs last, and only after the identity and the history have
        /// both succeeded.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Chat.Input.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> input;

        /// <summary>
        /// Stores the three readers. Their order of use is fixed by Invoke, not by the order in
        /// which they are passed here.
        /// </summary>
        [DebuggerNonUserCode]
        internal ChatViewReader(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> identity, Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> messages, Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Chat.Input.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> input)
        {
            this.identity = identity;
            this.messages = messages;
            this.input = input;
        }

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            // A failed identity read stops the chat before the history or input readers run.
            var signedIn = identity.Reader.Invoke(environment);
            if (signedIn.Value.IsError)
            {
                return new(FSharpResult<Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>.NewError(signedIn.Value.ErrorValue), signedIn.Output);
            }
            // The history reader runs against the same environment, and only once the identity is
            // known.
            var history = messages.Reader.Invoke(environment);
            // Outputs are joined as they are produced, so on every exit the output holds exactly
            // the reads that ran.
            var output = ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>.Append(signedIn.Output, history.Output);
            if (history.Value.IsError)
            {
                // Only the outer ViewError ends the chat here. A MessagesErrorView is part of the
                // Ok value, so the chat goes on to the input.
                return new(FSharpResult<Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>.NewError(history.Value.ErrorValue), output);
            }
            // The input is read last; when the history fails, it is never read.
            var entry = input.Reader.Invoke(environment);
            output = ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>.Append(output, entry.Output);
            if (entry.Value.IsError)
            {
                return new(FSharpResult<Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>.NewError(entry.Value.ErrorValue), output);
            }
            // The identity keys the content. The content holds the history result as it was read,
            // either a MessagesView or a MessagesErrorView, together with the input view.
            var chat = Chat.View.NewView(new Identified<AuthenticatedIdentity, Chat.ViewContent>(signedIn.Value.ResultValue, new Chat.ViewContent(history.Value.ResultValue, entry.Value.ResultValue)));
            return new(FSharpResult<Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>.NewOk(chat), output);
        }
    }

    /// <summary>
    /// This is a stateless converter that puts a chat view into the Chat case of the common View.
    /// </summary>
    [Serializable]
    internal sealed class ChatToView : FSharpFunc<Chat.View, View>
    {
        [DebuggerNonUserCode]
        internal ChatToView()
        {
        }

        /// <summary>
        /// Wraps the chat view in the Chat case without reading anything else.
        /// </summary>
        public override View Invoke(Chat.View item) => View.NewChat(item);

        /// <summary>
        /// A single shared instance; the converter has no fields, so one instance serves every
        /// call.
        /// </summary>
        internal static readonly ChatToView Instance = new ChatToView();
    }

    /// <summary>
    /// This is a stateless converter that puts a settings view into the Settings case of the common
    /// View.
    /// </summary>
    [Serializable]
    internal sealed class SettingsToView : FSharpFunc<Settings.View, View>
    {
        [DebuggerNonUserCode]
        internal SettingsToView()
        {
        }

        /// <summary>
        /// Wraps the settings view in the Settings case without reading anything else.
        /// </summary>
        public override View Invoke(Settings.View item) => View.NewSettings(item);

        /// <summary>
        /// The shared instance that SettingsAsView hands to ResultModule.Map.
        /// </summary>
        internal static readonly SettingsToView Instance = new SettingsToView();
    }

    /// <summary>
    /// Runs the settings builder and lifts its result into the Settings case of the common View;
    /// an error and the output pass through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class SettingsAsView<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// The settings builder's reader; the Settings.View it yields is what gets lifted.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Settings.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> ma;

        [DebuggerNonUserCode]
        internal SettingsAsView(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Settings.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> ma)
        {
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            // Runs the settings reader once against the given environment.
            var settings = ma.Reader.Invoke(environment);
            // ResultModule.Map applies SettingsToView only to an Ok value.
            return new(ResultModule.Map(SettingsToView.Instance, settings.Value), settings.Output);
        }
    }

    /// <summary>
    /// Lets the chat, built for a Unit location, run where the environment carries an
    /// ActionsLocation: the location is dropped (null is how F# represents the unit value), and
    /// state, identity, time and app value are passed across unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ChatAtLocation<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// The reader built for a Unit location; the narrowed environment is passed to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> reader;

        [DebuggerNonUserCode]
        internal ChatAtLocation(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// The location is the only field not carried into the new environment, and the inner
        /// reader's writer is returned as it comes.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            reader.Reader.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
    }

    /// <summary>
    /// The survey counterpart of ChatAtLocation: the location is dropped before the reader runs.
    /// </summary>
    [Serializable]
    internal sealed class SurveyAtLocation<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// The survey reader built for a Unit location; the narrowed environment is passed to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> reader;

        [DebuggerNonUserCode]
        internal SurveyAtLocation(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Same narrowing as in ChatAtLocation. Only the location is left out, and the survey
        /// reader's writer is returned unchanged.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            reader.Reader.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
    }

    /// <summary>
    /// The settings counterpart of ChatAtLocation: the location is dropped before the reader runs.
    /// </summary>
    [Serializable]
    internal sealed class SettingsAtLocation<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// The settings reader built for a Unit location; the narrowed environment is passed to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> reader;

        [DebuggerNonUserCode]
        internal SettingsAtLocation(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Same narrowing as in ChatAtLocation. Only the location is left out, and the settings
        /// reader's writer is returned unchanged.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            reader.Reader.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
    }

    internal sealed partial class LocationView<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>
    {
        /// <summary>
        /// The environment the chosen screen is run against.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment;

        /// <summary>
        /// Captures the environment for the later Invoke that ViewReaderClosure makes with the
        /// location it has read.
        /// </summary>
        [DebuggerNonUserCode]
        internal LocationView(ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment)
        {
            this.environment = environment;
        }
    }

    internal sealed partial class ViewReaderClosure<TEnvironmentValue, TIdentity, TOutputValue, TOutputError, TError1, TError2, TError3>
    {
        /// <summary>
        /// Reads the actions location, then shows the panel for it (see LocationView); an error of
        /// the read ends it, and the outputs of both are kept in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TOutputValue, TOutputError>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            // The location read from the environment; like any other step, it can fail with a
            // ViewError.
            var location = reader.Reader.Invoke(environment);
            if (location.Value.IsError)
            {
                // A failed location read returns before LocationView is built, and only that
                // read's output is kept.
                return new(FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewError(location.Value.ErrorValue), location.Output);
            }
            // LocationView captures the same environment the location came from, and the location
            // is passed as the argument that picks the panel.
            var view = new LocationView<TEnvironmentValue, TIdentity, TOutputValue, TOutputError, TError1, TError2, TError3>(environment).Invoke(location.Value.ResultValue);
            // The panel's result is returned as it is, and its output follows the location read's
            // output.
            return new(view.Value, ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TOutputValue, TOutputError>>.Append(location.Output, view.Output));
        }
    }
}
