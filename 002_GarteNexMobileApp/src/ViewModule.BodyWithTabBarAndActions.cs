namespace GarteNex.Mobile.App;
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

public static partial class ViewModule
{
    internal sealed partial class BodyWithTabBarAndActions<d, e, f, a, b, c> : FSharpFunc<ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>> bodyAndOutput)
        {
            var output = bodyAndOutput.Item2;
            var bodyView = bodyAndOutput.Item1;

            // The tab bar's environment is built from the incoming output's cua and connectivity
            // issues, not from the view environment.
            var tabBarEnvironment = new Shared.TabBar.Environment(output.Value.cua, output.ConnectivityIssues);
            ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, TabBar.View> tabBarInfo =
                TabBar.ViewModule.info<State, Location, AuthenticatedIdentity, DateTimeOffset, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
            // Re-typed over AppViewEnvironmentValue<a> so it shares the environment type of the
            // other steps; tabBarEnvironment is supplied here.
            ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, TabBar.View> tabBar =
                new(new(new TabBarForBody<d, e, f, a, b, c>(tabBarEnvironment, tabBarInfo.ViewInfo)));

            var locationReader = new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location>(CurrentLocationForBody<a>.dbm);
            ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Location> location =
                new(new(new LocationViewForBody<d, e, f, a, b, c>(locationReader)));

            var builder = ViewInfoBuilder.viewInfo;
            // Built from location, so location has to be created first; its value is a ValueOption
            // of the actions view.
            ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>> action =
                new(new(new ActionsPanelForBody<d, e, f, a, b, c>(builder, location.ViewInfo)));

            ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>> tabBarAndAction =
                new(new(new TabBarAndActionsForBody<d, e, f, a, b, c>(tabBar.ViewInfo, action.ViewInfo)));

            // Uses dct, the builder given at construction, and not the ViewInfoBuilder.viewInfo
            // builder used for the actions panel.
            ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> result =
                new(new(new OkViewForBody<d, e, f, a, b, c>(identity, dct, bodyView, tabBarAndAction.ViewInfo)));

            // The whole chain is built again on each call and run once against the stored
            // environment.
            return result.ViewInfo.Reader.Invoke(environment);
        }
    }
}
