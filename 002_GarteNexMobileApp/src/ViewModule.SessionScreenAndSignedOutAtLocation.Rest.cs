using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class DeferredScreenForSessionState<d, e, f, a, b, c>
    {
        /// <summary>
        /// The screen for the session state, as RootViewScreenForSessionOrUser's WhenSession shows it.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(Unit unit) =>
            RootViewScreenForSessionOrUser<d, e, f, a, c, b>.WhenSession(sessionVersionedState, environment);
    }

    internal sealed partial class LocationReaderThenValueViewInfoAtLocation<d, e, f, a, b, c>
    {
        /// <summary>
        /// Reads the location, then shows its actions panel and the signed-out view.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), location => new ValueViewInfoAtLocation<d, e, f, a, b, c>(valueViewInfo, builder, environment).Invoke(location));
    }
}
