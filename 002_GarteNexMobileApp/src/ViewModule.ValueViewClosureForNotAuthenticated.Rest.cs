/*
 * Runs the signed-out screen for a location read from the environment, with every generic slot
 * fixed to the app's concrete types.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Runs the location reader, then the signed-out screen for that location (SignedOutScreenAtLocationForValueViewClosure).
        /// </summary>
        internal sealed partial class ValueViewClosureForNotAuthenticated
        {
            /// <summary>
            /// A new SignedOutScreenAtLocationForValueViewClosure is built for each location from
            /// the stored valueViewInfo and builder plus this call's environment, then invoked with
            /// that location.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
                Then(reader.Reader.Invoke(environment), location => new SignedOutScreenAtLocationForValueViewClosure<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(valueViewInfo, builder, environment).Invoke(location));
        }
    }
}
