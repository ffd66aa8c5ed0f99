/*
 * Defines two function objects for the chat message-key view, both producing a writer that holds
 * either the versioned message-key state or a view error. The first ignores the view environment
 * it is given and returns a stored result. The second holds a view environment and takes an
 * entity's info as its input.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Domain.ResultSet;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Actions.Chat.Messages;

public static partial class ViewModule
{
    internal sealed partial class ConstantMessageKeysResult<T0, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<State, T0, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
        /// <summary>
        /// The argument is never read, so every call returns the same stored value a, whatever
        /// environment is passed.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<State, T0, AuthenticatedIdentity, DateTimeOffset, b> _arg1)
        {
            return this.a;
        }
    }
    [Serializable]
    internal sealed partial class MessageKeysOfEntityInfo<a, b, c, d, e, f, g, h> : FSharpFunc<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, State<OnlineMessage.Key>>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
        /// <summary>
        /// Captured view environment, assigned by the constructor. Being public and not readonly,
        /// it can be replaced after construction.
        /// </summary>
        public ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment;
        /// <summary>
        /// Internal, so instances can only be created within this assembly.
        /// </summary>
        internal MessageKeysOfEntityInfo(ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            this.environment = environment;
        }
    }
}
