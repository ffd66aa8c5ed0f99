using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// From the body and the output it wrote: the tab bar (its environment made of the navigation
    /// item and connectivity issues that the body wrote) and the location's actions, then no.
    /// </summary>
    internal sealed partial class np<a, b, e, f, g, c, d, h>
    {
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpResult<Identified<a, OkView>, h>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke((Body.View, ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>) bodyWithOutput)
        {
            var (body, output) = bodyWithOutput;
            var tabBar = new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
                new TabBarEnvironmentReader<e, f, g, b, c, d>(new Shared.TabBar.Environment(output.Value.NavigationItem, output.ConnectivityIssues),
                    TabBar.ViewModule.info<State, Location, AuthenticatedIdentity, DateTimeOffset, ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>().ViewInfo));
            var location = new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
                new LocationResult<e, f, g, b, c, d>(new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Location>(LocationGetter<b>.Instance)));
            var actions = new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
                new nh<b, e, f, g, c, d>(czv, location));
            var pair = new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
                new ni<b, e, f, g, c, d>(tabBar, actions));
            return new no<a, b, e, f, g, c, d, h>(identity, czv, body, pair).Invoke(environment);
        }
    }
}
