using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class BuildHeaderView
    {
        /// <summary>
        /// Runs the reader of the sign-in result and header output, then renders the header, as ReadSignInResultThenRenderHeader
        /// does.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            new ReadSignInResultThenRenderHeader<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(builder, reader).Invoke(environment);
    }
}
