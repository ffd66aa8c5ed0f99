/*
 * Tags the outcome of a message-item view reader with the key of its online message.
 * IdentifyItemReader runs a wrapped reader against the view environment and gets back a writer. It
 * then maps the writer's outer result through IdentifyItem, which pairs the stored key with the
 * inner item result, and rebuilds the writer around the mapped value and the original output.
 * ReaderFunc holds a reader with the untagged result shape. ItemDataInfo is typed as a function
 * from an OnlineMessage.Key to a ViewInfo whose value has the tagged Identified shape.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Actions.Chat.Messages;
using GarteNex.Mobile.App.Actions.Chat.Messages.Item;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class ReaderFunc<TEnvironmentValue, TErrorA, TErrorB, TErrorC, TOutputMessage, TOutputValue> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// The wrapped reader. Its writer value nests an item-level result (a view or an
        /// ItemErrorView) inside a view-level result that can fail with ViewError.
        /// </summary>
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader;

        internal ReaderFunc(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader)
        {
            // Stores the reader exactly as passed in; the constructor makes no check on it.
            this.reader = reader;
        }
    }

    /// <summary>
    /// Function object that wraps any item result it receives together with the key it was built
    /// with.
    /// </summary>
    [Serializable]
    internal sealed class IdentifyItem : FSharpFunc<FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>, Identified<OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>>>
    {
        /// <summary>
        /// The key attached to every value this instance is invoked on.
        /// </summary>
        public OnlineMessage.Key key;

        internal IdentifyItem(OnlineMessage.Key key)
        {
            this.key = key;
        }

        /// <summary>
        /// Builds the Identified pair without inspecting the value, so an Error holding an
        /// ItemErrorView is tagged just like an Ok view.
        /// </summary>
        public override Identified<OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>> Invoke(FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView> value)
        {
            return new Identified<OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>>(key, value);
        }
    }

    /// <summary>
    /// Reader that runs ma and tags its successful outcome with key, keeping the same environment
    /// and output types as ma.
    /// </summary>
    [Serializable]
    internal sealed class IdentifyItemReader<TEnvironmentValue, TErrorA, TErrorB, TErrorC, TOutputMessage, TOutputValue> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Key used to tag the inner reader's result.
        /// </summary>
        public OnlineMessage.Key key;

        /// <summary>
        /// Inner reader whose outcome gets tagged; it runs once per Invoke.
        /// </summary>
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> ma;

        internal IdentifyItemReader(OnlineMessage.Key key, Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> ma)
        {
            this.key = key;
            this.ma = ma;
        }

        /// <summary>
        /// Worked cases: if the inner writer holds Ok(Ok view) with output O, this returns
        /// Ok(Identified(key, Ok view)) with O. Ok(Error e) becomes Ok(Identified(key, Error e))
        /// with O. Error v stays Error v with O.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            // Runs the inner reader with the unchanged environment; the resulting writer carries
            // both the result value and the output collected so far.
            Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> result = ma.Reader.Invoke(environment);
            // Built fresh on each call from the stored key, so every invocation tags with the same
            // key.
            FSharpFunc<FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>, Identified<OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>>> identify = new IdentifyItem(key);
            // Result mapping only touches the Ok branch, so a ViewError passes through untagged.
            // The inner output is copied across unmodified, so nothing the inner reader emitted is
            // dropped.
            return new Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                ResultModule.Map<FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>, Identified<OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(identify, result.Value),
                result.Output);
        }
    }

    [Serializable]
    internal sealed partial class ItemDataInfo<TEnvironmentValue, TErrorA, TErrorB, TErrorC, TOutputMessage, TOutputValue> : FSharpFunc<OnlineMessage.Key, ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Identified<OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, ItemErrorView>>>>
    {
        /// <summary>
        /// Takes no arguments and sets nothing; the key is supplied only when the instance is
        /// invoked as a function of OnlineMessage.Key.
        /// </summary>
        internal ItemDataInfo()
        {
        }
    }
}
