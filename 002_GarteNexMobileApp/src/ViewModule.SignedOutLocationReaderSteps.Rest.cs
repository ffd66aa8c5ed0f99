using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class LocationThenValueViewForLocationReaderSteps<d, e, f, a, c, b>
        {
            /// <summary>
            /// Reads the location, then shows the sign-in screen with the actions panel a signed-out
            /// user may have open there (ValueViewInfoAtLocation).
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
                Then(reader.Reader.Invoke(environment), location => new ValueViewInfoAtLocation<d, e, f, a, b, c>(valueViewInfo, dei, environment).Invoke(location));
        }
    }
}
