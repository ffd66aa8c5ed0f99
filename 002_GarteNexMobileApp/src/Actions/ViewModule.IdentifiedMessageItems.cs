/*
 * Function objects that run a message item's view reader against a view environment and tag its
 * result with the message's OnlineMessage.Key. ReadIdentifiedItem holds a key and a reader. When
 * it is invoked with an environment, it runs the reader, passes the outer success through an
 * IdentifyItem built from the same key, and copies the writer's output across unchanged.
 * ItemReaderFunc stores a reader of the same environment and output shape. ItemViewInfoFunc is a
 * generic function type from a key to a ViewInfo whose value is an identified item result.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions.Chat.Messages;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using System;

namespace GarteNex.Mobile.App.Actions
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class ItemReaderFunc<TEnvironment, TMessage, TOutputFirst, TOutputSecond, TErrorFirst, TErrorSecond, TErrorThird> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>>>
        {
            /// <summary>
            /// The reader is kept as given, and its result is the nested item result before any key
            /// is attached.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>>> reader;

            /// <summary>
            /// Stores the reader without checking it, so a null reader is accepted here.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ItemReaderFunc(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>>> reader)
            {
                this.reader = reader;
            }
        }

        /// <summary>
        /// Pairs an item result with a key fixed at construction, and it does so for either case of
        /// the inner result.
        /// </summary>
        [Serializable]
        internal sealed class IdentifyItem : FSharpFunc<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>, Identified<OnlineMessage.Key, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>>
        {
            /// <summary>
            /// The key is set once by the constructor and added to every result this instance
            /// wraps.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public OnlineMessage.Key key;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IdentifyItem(OnlineMessage.Key key)
            {
                this.key = key;
            }

            /// <summary>
            /// Never inspects the result, so an item View and an ItemErrorView are both returned
            /// with the key.
            /// </summary>
            public override Identified<OnlineMessage.Key, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>> Invoke(FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView> result)
            {
                return new Identified<OnlineMessage.Key, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>(this.key, result);
            }
        }

        /// <summary>
        /// Runs an item reader and turns its outer success into an Identified value that carries
        /// the message key.
        /// </summary>
        [Serializable]
        internal sealed class ReadIdentifiedItem<TEnvironment, TMessage, TOutputFirst, TOutputSecond, TErrorFirst, TErrorSecond, TErrorThird> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>>>
        {
            /// <summary>
            /// This key is handed to a new IdentifyItem on each invoke, not reused from an earlier
            /// call.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public OnlineMessage.Key key;

            /// <summary>
            /// The wrapped item reader, whose Writer value is a result of an item result or a
            /// ViewError.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>>> ma;

            /// <summary>
            /// Both arguments are stored as they are, and nothing runs until Invoke is called.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReadIdentifiedItem(OnlineMessage.Key key, Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>>> ma)
            {
                this.key = key;
                this.ma = ma;
            }

            /// <summary>
            /// Each call runs the wrapped reader once against the given environment and rebuilds
            /// the Writer with the tagged value.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
            {
                // The environment is passed straight through, so the inner reader sees the same
                // state, identity and time as the caller.
                Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>> written = this.ma.Reader.Invoke(environment);
                // Result.map applies IdentifyItem only to the outer Ok case. Ok(Ok view) becomes
                // Ok(Identified(key, Ok view)), and Ok(Error itemError) becomes Ok(Identified(key,
                // Error itemError)). Error viewError stays the same Error, and no key is added.
                // The second argument copies written.Output, so whatever the reader wrote is kept
                // without change.
                return new Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputFirst, TOutputSecond>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>>(ResultModule.Map<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>, Identified<OnlineMessage.Key, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorFirst, TErrorSecond, TErrorThird>>(new IdentifyItem(this.key), written.Value), written.Output);
            }
        }

        [Serializable]
        internal sealed partial class ItemViewInfoFunc<a, b, c, d, e, f, g> : FSharpFunc<OnlineMessage.Key, ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, Identified<OnlineMessage.Key, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ItemErrorView>>>>
        {
            /// <summary>
            /// The constructor takes no arguments and stores nothing, so instances differ only by
            /// their type arguments.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ItemViewInfoFunc()
            {
            }
        }
    }
}
