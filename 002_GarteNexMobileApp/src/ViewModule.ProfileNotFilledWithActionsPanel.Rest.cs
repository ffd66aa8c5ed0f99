/*
 * Chains the actions panel read into the profile form step, and both steps share one environment.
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
    /// Runs the optional actions panel reader and hands the panel to WriteActionsPanelThenProfileForm.
    /// </summary>
    internal sealed partial class OptionalActionsPanelReaderThenProfileForm<d, e, f, a, b, c>
    {
        /// <summary>
        /// The reader's value goes to the new step unchanged. If the reader fails, Then returns its
        /// error and output without building WriteActionsPanelThenProfileForm.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), view => new WriteActionsPanelThenProfileForm<d, e, f, a, b, c>(valueViewInfo, builder, environment).Invoke(view));
    }
}
