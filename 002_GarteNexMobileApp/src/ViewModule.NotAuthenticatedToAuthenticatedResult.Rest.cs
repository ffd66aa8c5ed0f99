using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

using AuthenticatedWriter = Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>;

public static partial class ViewModule
{
    internal sealed partial class WithValueViewInfo
    {
        /// <summary>
        /// Runs the signed-out screen against the stored environment, mapped to the signed-in result.
        /// </summary>
        public override AuthenticatedWriter Invoke(Unit unitValue) =>
            new ToAuthenticatedResult(valueViewInfo.ViewInfo).Invoke(environment);
    }
}
