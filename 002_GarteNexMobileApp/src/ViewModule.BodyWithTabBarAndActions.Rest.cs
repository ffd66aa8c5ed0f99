/*
 * BodyWithTabBarAndActions keeps the signed-in identity, a view-info builder and the signed-in
 * environment for rendering a body with its tab bar and actions panel. The classes after it bind
 * Render's generic steps to names, and each only passes its constructor arguments on to its base.
 */
namespace GarteNex.Mobile.App;
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

public static partial class ViewModule
{
    internal sealed partial class BodyWithTabBarAndActions<d, e, f, a, b, c>
    {
        public AuthenticatedIdentity identity;
        public ViewInfo.Builder dct;
        /// <summary>
        /// Here the identity slot is AuthenticatedIdentity, the same type as the identity field,
        /// unlike the signed-out environments that carry the plain Identity.
        /// </summary>
        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal BodyWithTabBarAndActions(AuthenticatedIdentity identity, ViewInfo.Builder dct, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.identity = identity;
            this.dct = dct;
            this.environment = environment;
        }
    }

    /// <summary>
    /// The steps of BodyWithTabBarAndActions are Render's (ViewModule.Render.Rest.cs), under the names BodyWithTabBarAndActions's fragment uses: the
    /// tab bar (TabBarForBody), the location (CurrentLocationForBody, LocationViewForBody), the actions panel (ActionsPanelForBody), their pair (TabBarAndActionsForBody) and the OkView (OkViewForBody).
    /// </summary>
    internal class TabBarForBody<d, e, f, a, b, c>(Shared.TabBar.Environment tabBarEnvironment, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
        : RenderTabBarView<a, d, e, f, b, c>(tabBarEnvironment, reader);

    /// <summary>
    /// Only the environment value type a is generic here, and the step takes no constructor
    /// arguments, which lets one shared instance serve every caller.
    /// </summary>
    internal class CurrentLocationForBody<a> : RenderCurrentLocation<a>
    {
        /// <summary>
        /// Created once for each type argument a, as static fields of a generic class are, and
        /// never replaced, since the field is readonly.
        /// </summary>
        internal static readonly CurrentLocationForBody<a> dbm = new CurrentLocationForBody<a>();
    }

    /// <summary>
    /// These classes list their type parameters as d, e, f (the three error cases), a (environment
    /// value), b (entity message) and c (output value), but their bases take a first, so keep that
    /// reordering when adding a step. This reader yields a Location directly, with no output and no
    /// error.
    /// </summary>
    internal class LocationViewForBody<d, e, f, a, b, c>(Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location> ma) : RenderLocationView<a, d, e, f, b, c>(ma);

    /// <summary>
    /// Unlike the reader of LocationViewForBody, this one returns a writer, so reading the location
    /// here may write output or fail.
    /// </summary>
    internal class ActionsPanelForBody<d, e, f, a, b, c>(ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader) : RenderActionsView<a, d, e, f, b, c>(builder, reader);

    /// <summary>
    /// ma yields the tab bar and mb the optional actions panel, and both are read from the same
    /// signed-in environment type.
    /// </summary>
    internal class TabBarAndActionsForBody<d, e, f, a, b, c>(Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> mb)
        : RenderTabBarWithActionsView<a, d, e, f, b, c>(ma, mb);

    /// <summary>
    /// The base is fixed to AuthenticatedIdentity as the identity and ErrorView as the error view.
    /// The reader must yield the tab bar paired with the optional actions panel.
    /// </summary>
    internal class OkViewForBody<d, e, f, a, b, c>(AuthenticatedIdentity identity, ViewInfo.Builder builder, Body.View body, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
        : RenderTabBarBodyView<AuthenticatedIdentity, a, d, e, f, b, c, ErrorView>(identity, builder, body, reader);
}
