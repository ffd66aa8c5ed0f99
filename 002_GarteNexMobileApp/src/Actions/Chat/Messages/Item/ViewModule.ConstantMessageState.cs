using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using MessageState = GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item;

public static partial class ViewModule
{
    internal sealed partial class ReturnMessageStateThen<g, h, i, T3, b, c, d, e, f>
    : FSharpFunc<ViewEnvironment<AppState, T3, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>
    {
        public override
 Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, MessageState>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>> Invoke(ViewEnvironment<AppState, T3, AuthenticatedIdentity, b, c> environment)
        {
            // Returns the stored result, whatever the environment holds, so every call yields
            // the same view result.
            return result;
        }
    }

    /// <summary>
    /// Function object that always yields one view result fixed at construction, either the loaded
    /// message state or a view error, carried in a Writer with its view output.
    /// </summary>
    [Serializable]
    internal sealed class ConstantView<TCommandIssue, TLoadIssue, TChangeIssue, TService, TRepositoryState, TMessage, TCommand, TContent, TValue>
    : FSharpFunc<ViewEnvironment<AppState, TService, AuthenticatedIdentity, TRepositoryState, TMessage>, Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<TContent, TValue>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TCommandIssue, TLoadIssue, TChangeIssue>>>>
    {
        /// <summary>
        /// Hidden from the debugger view; the same value is reached by stepping into Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<TContent, TValue>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TCommandIssue, TLoadIssue, TChangeIssue>>> result;
        [DebuggerNonUserCode]
        internal ConstantView(Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<TContent, TValue>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TCommandIssue, TLoadIssue, TChangeIssue>>> result)
        {
            // The result is stored as given, with no null check; a null here is returned unchanged
            // from Invoke.
            this.result = result;
        }

        public override
 Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<TContent, TValue>>, FSharpResult<Versioned<Int64Version, MessageState>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TCommandIssue, TLoadIssue, TChangeIssue>>> Invoke(ViewEnvironment<AppState, TService, AuthenticatedIdentity, TRepositoryState, TMessage> environment)
        {
            // The environment argument is ignored: invoking with any environment hands back the
            // same stored result, so the view step never re-reads state through this object.
            return result;
        }
    }

    /// <summary>
    /// Same shape and behaviour as ConstantView, held as a separate type so each use site has its
    /// own closure class.
    /// </summary>
    [Serializable]
    internal sealed class ConstantView2<TCommandIssue, TLoadIssue, TChangeIssue, TService, TRepositoryState, TMessage, TCommand, TContent, TValue>
    : FSharpFunc<ViewEnvironment<AppState, TService, AuthenticatedIdentity, TRepositoryState, TMessage>, Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<TContent, TValue>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TCommandIssue, TLoadIssue, TChangeIssue>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<TContent, TValue>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TCommandIssue, TLoadIssue, TChangeIssue>>> result;
        [DebuggerNonUserCode]
        internal ConstantView2(Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<TContent, TValue>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TCommandIssue, TLoadIssue, TChangeIssue>>> result)
        {
            this.result = result;
        }

        public override
 Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<TContent, TValue>>, FSharpResult<Versioned<Int64Version, MessageState>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TCommandIssue, TLoadIssue, TChangeIssue>>> Invoke(ViewEnvironment<AppState, TService, AuthenticatedIdentity, TRepositoryState, TMessage> environment)
        {
            // Same rule as ConstantView: the environment is unused and every call returns the one
            // stored result.
            return result;
        }
    }

    [Serializable]
    internal sealed partial class MessageStateOfEntityInfo<g, h, i, a, b, c, d, e, f>
    : FSharpFunc<EntityInfo<string, Versioned<Int64Version, MessageState>>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
        FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>
    {
        /// <summary>
        /// Environment kept for the later step that turns loaded message data into a view; it is
        /// set once in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment;

        [DebuggerNonUserCode]
        internal MessageStateOfEntityInfo(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
        {
            this.environment = environment;
        }
    }
}
