using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// The same step as BodyWithTabBarAndActions: the tab bar from the navigation item and connectivity the body wrote,
    /// then the panel of the location's actions.
    /// </summary>
    internal sealed partial class RenderViewClosure<d, e, f, a, b, c>
    {
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>> bodyWithOutput) =>
            new BodyWithTabBarAndActions<d, e, f, a, b, c>(identity, builder, environment).Invoke(bodyWithOutput);
    }
}
