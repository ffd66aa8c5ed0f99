/*
 * Turns a message key into a keyed result for a message item view. A Reader over the view
 * environment yields a Writer that pairs view output with a nested result: the outer error is a
 * ViewError, and the inner result is either an Item.View or an ItemErrorView.
 * MessageItemReaderIdentifiedByKey runs such a reader and uses IdentifyItemResultByKey to tag the
 * inner result with the key, passing the writer's output through untouched. The writer-returning
 * classes ignore the environment and hand back a writer fixed in advance. Captured values live in
 * public fields and are read on each Invoke.
 */
using System;
using System.Diagnostics;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using ActionsView = GarteNex.Mobile.App.Actions.View;
using Item = GarteNex.Mobile.App.Actions.Chat.Messages.Item;
using ItemErrorView = GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView;
using OnlineMessage = GarteNex.Shared.OnlineMessage;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class MessageItemViewInfoForKey : FSharpFunc<OnlineMessage.Key, ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>>
    {
        /// <summary>
        /// Function from a message key to the ViewInfo for that item; this constructor takes no
        /// arguments and stores nothing, so every instance starts alike.
        /// </summary>
        [DebuggerNonUserCode]
        internal MessageItemViewInfoForKey()
        {
            
        }
    }

    /// <summary>
    /// Pairs an inner item result with the key it belongs to, so a caller can tell which message a
    /// view or an item error came from.
    /// </summary>
    [Serializable]
    internal sealed class IdentifyItemResultByKey : FSharpFunc<FSharpResult<Item.View, ItemErrorView>, Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>
    {
        /// <summary>
        /// Set by the constructor and copied into each Identified value that Invoke returns.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public OnlineMessage.Key key;

        [DebuggerNonUserCode]
        internal IdentifyItemResultByKey(OnlineMessage.Key key)
        {
            this.key = key;
        }

        public override Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>> Invoke(FSharpResult<Item.View, ItemErrorView> a)
        {
            // Ok and Error inner results are wrapped alike: for key K and an item error e the
            // result is Identified(K, Error e), and for a view v it is Identified(K, Ok v).
            return new Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>(key, a);
        }
    }

    /// <summary>
    /// Lifts a reader that yields a plain item result into one that yields the same result tagged
    /// with a key, keeping the environment and the written output as they are.
    /// </summary>
    [Serializable]
    internal sealed class MessageItemReaderIdentifiedByKey : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public OnlineMessage.Key key;

        /// <summary>
        /// The reader whose result gets tagged; Invoke calls it once per call, with the environment
        /// passed in.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma;

        [DebuggerNonUserCode]
        internal MessageItemReaderIdentifiedByKey(OnlineMessage.Key key, Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma)
        {
            this.key = key;
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
        {
            // Runs the wrapped reader first, because both the output and the result to tag come
            // from the writer it returns.
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> a = ma.Reader.Invoke(environment);
            // Result.Map applies the tagging only when the outer result is Ok, so a ViewError
            // passes through with no key attached. Example with key K: Ok(Ok v) becomes
            // Ok(Identified(K, Ok v)), Ok(Error e) becomes Ok(Identified(K, Error e)), and Error
            // err stays Error err. In every case a.Output is carried across unchanged, so whatever
            // the reader wrote still reaches the caller.
            return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(ResultModule.Map<FSharpResult<Item.View, ItemErrorView>, Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>(new IdentifyItemResultByKey(key), a.Value), a.Output);
        }
    }

    internal sealed partial class MessageItemWriterIgnoringEnvironment : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// Ignores the environment argument and returns the stored writer a on each call, so every
        /// environment sees the same output and result.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> _arg1)
        {
            return a;
        }
    }

    [Serializable]
    internal sealed partial class MessageItemOrPendingReader : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// Reader over the same environment and writer types as this function itself, stored
        /// exactly as the constructor receives it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

        [DebuggerNonUserCode]
        internal MessageItemOrPendingReader(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader)
        {
            this.reader = reader;
        }
    }

    /// <summary>
    /// Constant function: whatever environment it receives, it returns the writer it was built
    /// with, so a result already known can stand where an environment-dependent reader is expected.
    /// </summary>
    [Serializable]
    internal sealed class PrebuiltMessageItemWriter : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// Writer fixed at construction, holding both the output and the nested result that every
        /// call returns.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> a;

        [DebuggerNonUserCode]
        internal PrebuiltMessageItemWriter(Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> a)
        {
            this.a = a;
        }

        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> _arg1)
        {
            // Nothing is recomputed per call, so the same writer instance comes back each time,
            // including any ViewError or item error it holds.
            return a;
        }
    }
}
