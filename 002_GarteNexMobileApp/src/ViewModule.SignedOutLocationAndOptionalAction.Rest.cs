using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class LocationThenValueViewForOptionalActionSteps<d_, e_, f_, a_, b_, c_>
    {
        /// <summary>
        /// Reads the location, then shows its actions panel and the signed-out view.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d_, e_, f_>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>> environment) =>
            Then(reader.Reader.Invoke(environment), location => new ValueViewInfoAtLocation<d_, e_, f_, a_, b_, c_>(valueViewInfo, das, environment).Invoke(location));
    }
}
