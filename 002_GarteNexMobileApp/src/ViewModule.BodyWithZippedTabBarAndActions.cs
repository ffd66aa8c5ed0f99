/*
 * Builds a screen body by pairing the tab bar with an optional actions view and then producing the
 * final view result. The incoming pair holds the body state and the current view output. Its
 * output value and connectivity issues seed a tab bar environment. Each step wraps the previous
 * ViewInfo in a new Reader over the shared ViewEnvironment: tab bar, location, actions, the zipped
 * pair, and finally the OK-or-error view. Nothing runs against the environment until the last
 * Reader is invoked, and its Writer carries the view output together with the nested result.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class BodyWithZippedTabBarAndActions<d, e, f, a, c, b> : FSharpFunc<(Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>), Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The outer FSharpResult carries a ViewError when a step fails. The inner result is
            /// either an identified OkView or an ErrorView, so a failed step and a rendered error
            /// screen stay distinct.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke((Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>) g)
            {
                // The tuple is split so the body state and the view output can be sent to
                // different steps. Item1 is the state and Item2 is the output.
                var pair = g;
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>> input = pair.Item2;
                Body.View state = pair.Item1;

                // The tab bar sees only the output value's cua and the connectivity issues, not
                // the whole ViewOutput.
                var tabBarEnvironment = new Shared.TabBar.Environment(input.Value.cua, input.ConnectivityIssues);
                // The generic info from the tab bar module is fixed to this app's environment,
                // output and error types. This lets its reader plug into the chain below.
                var tabBarInfo = TabBar.ViewModule.info<State, Location, AuthenticatedIdentity, DateTimeOffset, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                var tabBarReader = tabBarInfo.ViewInfo;
                // TabBarEnvironmentReader joins the tab bar environment built above with the
                // module's reader. The result is a ViewInfo whose value is a TabBar.View.
                var tabBar = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, TabBar.View>(
                    new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new TabBarEnvironmentReader<d, e, f, a, b, c>(tabBarEnvironment, tabBarReader)));

                // The shared builder is later handed to RunBuilderReader to compute the actions
                // from the location.
                ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
                // LocationGetter reads the Location straight from the environment and cannot fail.
                var locationReader = new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location>(LocationGetter<a>.Instance);
                // LocationResult lifts that plain read into the Writer/Result shape, so the
                // location can be chained like the other steps.
                var locationInfo = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Location>(
                    new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new LocationResult<d, e, f, a, b, c>(locationReader)));
                var location = locationInfo.ViewInfo;
                // The actions are an FSharpValueOption, so ValueNone means no actions view without
                // failing the whole body.
                var actionInfo = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(
                    new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new RunBuilderReader<d, e, f, a, b, c>(builder, location)));

                var tabBarView = tabBar.ViewInfo;
                var action = actionInfo.ViewInfo;
                // ZipTabBarAndActions combines the two ViewInfos into one whose value is a
                // (TabBar.View, actions) tuple.
                var combinedInfo = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, (TabBar.View, FSharpValueOption<Actions.View>)>(
                    new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<(TabBar.View, FSharpValueOption<Actions.View>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new ZipTabBarAndActions<d, e, f, a, b, c>(tabBarView, action)));
                var combined = combinedInfo.ViewInfo;

                // The identity, dgj, body state and zipped value are passed together to build the
                // final OkView-or-ErrorView result.
                var info = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                    new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new OkViewAfterTabBarAndActions<AuthenticatedIdentity, a, d, e, f, b, c, ErrorView>(identity, dgj, state, combined)));
                var reader = info.ViewInfo;
                // This Invoke is the point where the whole chain is run against the environment
                // member, and its Writer result is returned unchanged.
                return reader.Reader.Invoke(environment);
            }
        }
    }
}
