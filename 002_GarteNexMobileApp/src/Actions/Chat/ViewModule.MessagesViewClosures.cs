/*
 * Two function objects hold what a messages view needs, using the FSharp.Core function type. The
 * first maps a view environment to a writer of view output, with a result that is either a
 * Messages.View or a ViewError. The second maps a DateTimeOffset to the same writer and result.
 * Each takes its data through its constructor and keeps it in public fields. The type parameters
 * d, e, a, b, c, f, g, h are passed unchanged into the environment, output and error types.
 */
using System;
using System.Diagnostics;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Domain.ResultSet;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class MessagesViewReader<d, e, a, b, c, f, g, h> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder info;
        /// <summary>
        /// This reader works over the same environment, but its result is a versioned state keyed
        /// by OnlineMessage.Key instead of a Messages.View.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> reader;

        /// <summary>
        /// Stores both arguments as given, with no null checks.
        /// </summary>
        [DebuggerNonUserCode]
        internal MessagesViewReader(ViewInfo.Builder i, Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> reader)
        {
            info = i;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed partial class MessagesViewAtTime<d, e, a, b, c, f, g, h> : FSharpFunc<DateTimeOffset, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder info;
        /// <summary>
        /// This initiator key is kept together with the environment, since the function's own
        /// argument is just a DateTimeOffset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Initiator.Key initiator;
        /// <summary>
        /// The environment's fourth type argument is also DateTimeOffset, the same type as the
        /// argument this function takes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment;

        [DebuggerNonUserCode]
        internal MessagesViewAtTime(ViewInfo.Builder i, Initiator.Key initiator, ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
        {
            info = i;
            this.initiator = initiator;
            this.environment = environment;
        }
    }
}
