/*
 * Declares the environment field and constructor of ActionsScreenForLocation. The environment is
 * located at an ActionsLocation rather than a general Location and carries an authenticated
 * identity.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ActionsScreenForLocation<TAppViewEnvironmentValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload, TEntityTarget, TAppViewOutputValue>
    {
        /// <summary>
        /// The environment the chosen screen is run against.
        /// </summary>
        public ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>> environment;

        /// <summary>
        /// Captures the environment so that a screen can later be run against it; the value is not
        /// checked.
        /// </summary>
        internal ActionsScreenForLocation(ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>> environment) => this.environment = environment;
    }
}
