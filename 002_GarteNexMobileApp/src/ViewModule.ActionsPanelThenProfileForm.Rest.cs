/*
 * Gives ActionsPanelThenProfileForm its Invoke, which runs the stored reader against an
 * environment and then runs the deferred profile form against that same environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the actions step, then the profile form as the app's error view (DeferredProfileFormAsErrorAfterActionsPanel).
    /// </summary>
    internal sealed partial class ActionsPanelThenProfileForm<d, e, f, a, b, c>
    {
        /// <summary>
        /// Then sequences the two writers. The continuation ignores the first step's value, builds
        /// DeferredProfileFormAsErrorAfterActionsPanel from valueViewInfo, builder and the same
        /// environment, and invokes it with null.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), _ => new DeferredProfileFormAsErrorAfterActionsPanel<d, e, f, a, b, c>(valueViewInfo, builder, environment).Invoke(null));
    }
}
