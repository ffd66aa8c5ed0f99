/*
 * Tags a chat message item's view result with the online message key it belongs to.
 * IdentifiedReader runs a wrapped reader against the view environment and gets back a writer whose
 * value is a nested result. It then passes the Ok value through IdentifyByMessageKey, which pairs
 * the inner item result with the stored key. The writer's output is carried along unchanged.
 * ViewMessageValidationReader holds a reader of the same unkeyed shape. IdentifiedViewInfo is a
 * stateless function object from a message key to a ViewInfo whose value type is the keyed item
 * result.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Actions.Chat.Messages;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Item = GarteNex.Mobile.App.Actions.Chat.Messages.Item;

namespace GarteNex.Mobile.App
{
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class ViewMessageValidationReader<TError1, TError2, TError3, TValue, TProps, TMessage> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        {
            /// <summary>
            /// Reader whose writer value is the item result, not yet keyed, wrapped in an outer
            /// ViewError result; it is stored exactly as passed to the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;

            [DebuggerNonUserCode]
            internal ViewMessageValidationReader(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader) : base()
            {
                this.reader = reader;
            }
        }

        /// <summary>
        /// Function closure that wraps whatever item result it receives, whether the item view or
        /// the item error, together with the fixed key captured at construction.
        /// </summary>
        [Serializable]
        internal sealed class IdentifyByMessageKey : FSharpFunc<FSharpResult<Item.View, ItemErrorView>, Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public OnlineMessage.Key key;

            [DebuggerNonUserCode]
            internal IdentifyByMessageKey(OnlineMessage.Key key) : base()
            {
                this.key = key;
            }

            /// <summary>
            /// Both inner branches get the same key, so a message whose item failed with
            /// ItemErrorView can still be matched to its message.
            /// </summary>
            public override Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>> Invoke(FSharpResult<Item.View, ItemErrorView> result)
            {
                return new Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>(key, result);
            }
        }

        /// <summary>
        /// Wraps the reader in ma so that its successful value comes out paired with key, while the
        /// reader's output and any outer ViewError are left as they are.
        /// </summary>
        [Serializable]
        internal sealed class IdentifiedReader<TError1, TError2, TError3, TValue, TProps, TMessage> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public OnlineMessage.Key key;

            /// <summary>
            /// Underlying reader; its value has two result layers, an outer one for ViewError and
            /// an inner one for the item view or ItemErrorView.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma;

            [DebuggerNonUserCode]
            internal IdentifiedReader(OnlineMessage.Key key, Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma) : base()
            {
                this.key = key;
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
            {
                // Runs the underlying reader once, with the same environment this function was
                // invoked with.
                var writer = ma.Reader.Invoke(environment);
                // ResultModule.Map applies IdentifyByMessageKey only to an Ok value, so only the
                // outer layer decides whether a key is added: Ok(Ok view) becomes
                // Ok(Identified(key, Ok view)), Ok(Error itemError) becomes Ok(Identified(key,
                // Error itemError)), and Error e stays Error e with no key. writer.Output is
                // passed to the new Writer unchanged.
                return new Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(ResultModule.Map(new IdentifyByMessageKey(key), writer.Value), writer.Output);
            }
        }

        [Serializable]
        internal sealed partial class IdentifiedViewInfo<TError1, TError2, TError3, TValue, TProps, TMessage> : FSharpFunc<OnlineMessage.Key, ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>>
        {
            /// <summary>
            /// Holds no fields, so the message key reaches it only as the argument of each
            /// invocation.
            /// </summary>
            [DebuggerNonUserCode]
            internal IdentifiedViewInfo() : base()
            {
            }
        }
    }
}
