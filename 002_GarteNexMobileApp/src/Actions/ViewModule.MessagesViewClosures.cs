using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;

namespace GarteNex.Mobile.App.Actions;

public static partial class ViewModule
{
    /// <summary>
    /// Closure that turns a screen environment into the built chat message view. It keeps only the
    /// builder and the reader that yields the versioned result set of message keys. Both are fixed
    /// at construction; no step here changes them.
    /// </summary>
    [Serializable]
    internal sealed partial class MessagesViewFromKeysReader<a, b, c, d, e, f, g> : Microsoft.FSharp.Core.FSharpFunc<
        GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
        GarteNex.Platform.Domain.Writer<
            GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
            b,
            GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>,
            Microsoft.FSharp.Core.FSharpResult<
                GarteNex.Mobile.App.Actions.Chat.Messages.View,
                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>
    >
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

        /// <summary>
        /// Yields either the versioned result set of message keys or a ViewError. The value type in
        /// the Ok case differs from this class's own output type, Chat.Messages.View.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader;

        /// <summary>
        /// Both arguments are stored as given, with no null check.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal MessagesViewFromKeysReader(GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader)
        {
            // Builder and reader are public fields so the enclosing module can reach them without
            // accessors. Any other code that holds this instance can reassign them.
            this.builder = builder;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed partial class ChatMessagesViewAtTime<a, b, c, d, e, f, g> : Microsoft.FSharp.Core.FSharpFunc<
        System.DateTimeOffset,
        GarteNex.Platform.Domain.Writer<
            GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,
            b,
            GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>,
            Microsoft.FSharp.Core.FSharpResult<
                GarteNex.Mobile.App.Actions.Chat.Messages.View,
                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>
    >
    {
        /// <summary>
        /// Carries the same builder that the environment-taking closure holds. Both closures
        /// describe the same view.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

        /// <summary>
        /// Kept together with the environment so the message sent at the given time can be tied to
        /// this initiator.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Shared.Initiator.Key initiator;

        /// <summary>
        /// Captured environment from the time this closure was created. The DateTimeOffset passed
        /// to Invoke is separate from this environment.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// Stores the builder, initiator and environment exactly as passed, with no checks.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal ChatMessagesViewAtTime(GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Shared.Initiator.Key initiator, GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
        {
            this.builder = builder;
            this.initiator = initiator;
            this.environment = environment;
        }
    }
}
