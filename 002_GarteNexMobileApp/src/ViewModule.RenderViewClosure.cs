/*
 * Defines a serializable function object, derived from FSharpFunc, that maps a pair of a body view
 * and a view output to a Writer over nested results. It carries an identity, a view info builder
 * and a view environment, all set by its constructor.
 */
namespace GarteNex.Mobile.App;

using System;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Body;
using Microsoft.FSharp.Core;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class RenderViewClosure<d, e, f, a, b, c> : FSharpFunc<ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The fields are public and not readonly, so other code can reassign them after
        /// construction.
        /// </summary>
        public AuthenticatedIdentity identity;
        public ViewInfo.Builder builder;
        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// Stores each argument as given, with no null checks.
        /// </summary>
        internal RenderViewClosure(AuthenticatedIdentity identity, ViewInfo.Builder builder, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.identity = identity;
            this.builder = builder;
            this.environment = environment;
        }
    }
}
