/*
 * This step keeps a view environment so it can later pick the result set view of an entity info.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class EntityResultSetView<TApi, TIntentionId, TIntentionStatusView, TEnvironmentValue, TLink, TMedia>
    {
        /// <summary>
        /// The field is public and not readonly. MessageListResultSetOfEntityInfo fills it by
        /// building this class from its own environment.
        /// </summary>
        public ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment;

        /// <summary>
        /// The constructor stores the environment as passed.
        /// </summary>
        internal EntityResultSetView(ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) => this.environment = environment;
    }
}
