/*
 * Joins an identified page's body to its tab bar and actions panel, and builds the optional
 * actions panel for a location. Invoke feeds the body writer's result into
 * BodyWithTabBarAndActions, which gets the identity, builder and the same environment.
 * OptionalLocationActions returns Ok ValueNone with an empty output when the location has no
 * actions. Otherwise it rebuilds the environment at the location's actions and passes the actions
 * reader's writer to SomeActions.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the body (with the output it wrote), then the tab bar and the actions panel (BodyWithTabBarAndActions).
    /// </summary>
    internal sealed partial class IdentifiedViewReader<d, e, f, a, b, c>
    {
        /// <summary>
        /// The body reader and the tab bar step get the same environment, so both see one state,
        /// identity and Now.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), bodyWithOutput => new BodyWithTabBarAndActions<d, e, f, a, b, c>(identity, builder, environment).Invoke(bodyWithOutput));
    }

    /// <summary>
    /// The panel of a location's actions (Actions.infoWhenLocation run at its actions location),
    /// or none when the location has no actions.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> OptionalLocationActions<a, b, c, d, e, f>(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment, Location location)
    {
        // A location without actions has no panel, and the empty output means this branch adds
        // nothing to the page's output.
        if (location.Actions.IsNone)
        {
            return new(FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpValueOption<Actions.View>.ValueNone), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
        }
        // Only the location slot changes. State, identity, Now and Value carry over, so the
        // actions view sees the same snapshot as the page.
        var actionsEnvironment = new ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, location.Actions.Value, environment.Identity, environment.Now, environment.Value);
        // SomeActions lifts the FSharpResult of Actions.View that infoWhenLocation's reader yields
        // into the ValueOption form this method returns.
        return SomeActions(Actions.ViewModule.infoWhenLocation<a, b, Actions.View, c, d, e, f>().ViewInfo.Reader.Invoke(actionsEnvironment));
    }
}
