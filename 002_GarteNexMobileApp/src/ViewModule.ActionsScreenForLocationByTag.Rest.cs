/*
 * Declares the environment field and constructor of ActionsScreenByLocationTag, which holds an
 * ActionsLocation environment for an authenticated identity.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ActionsScreenByLocationTag<d, e, f, a, b, c>
    {
        /// <summary>
        /// The environment the chosen screen is run against.
        /// </summary>
        public ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// Stores the environment as given, for the step that later runs against it.
        /// </summary>
        internal ActionsScreenByLocationTag(ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) => this.environment = environment;
    }
}
