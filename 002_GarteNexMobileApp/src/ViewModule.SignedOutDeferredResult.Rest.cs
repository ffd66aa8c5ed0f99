using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class UnitStepThenDeferredSignedOutAsError<d, e, f, a, b, c>
    {
        /// <summary>
        /// Runs the unit step (the action written), then the deferred signed-out view (DeferredSignedOutAsError).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), _ => new DeferredSignedOutAsError<d, e, f, a, b, c>(valueViewInfo, builder, environment).Invoke(null));
    }
}
