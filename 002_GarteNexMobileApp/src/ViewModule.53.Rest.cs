using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the body (with the output it wrote), then the tab bar from the navigation item and
    /// connectivity the body wrote, then the panel of the location's actions, and returns the
    /// identified screen.
    /// </summary>
    internal sealed partial class IdentifiedViewReader<d, e, f, a, b, c>
    {
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), bodyWithOutput =>
            {
                var (body, output) = bodyWithOutput;
                var value = environment.Value;
                var tabBarEnvironment = new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>(environment.State, environment.Location, environment.Identity, environment.Now,
                    new AppViewEnvironmentValue<Shared.TabBar.Environment>(value.Language, value.CanMakeVideoCall, value.NotificationToken, new Shared.TabBar.Environment(output.Value.NavigationItem, output.ConnectivityIssues)));
                return Then(TabBar.ViewModule.info<State, Location, AuthenticatedIdentity, DateTimeOffset, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo.Reader.Invoke(tabBarEnvironment), tabBar =>
                    Then(LocationActions53<a, b, c, d, e, f>(environment), _ => new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                        FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewOk(Identified.OfValues(identity, new OkView(body, tabBar)))),
                        Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>())));
            });
    }

    /// <summary>
    /// Writes the panel of the location's actions, if the location has any, as the output's Actions.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> LocationActions53<a, b, c, d, e, f>(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
        Then(OptionalLocationActions53<a, b, c, d, e, f>(environment, environment.Location), WriteOptionalActions67<b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>);

    /// <summary>
    /// The panel of a location's actions (Actions.infoWhenLocation run at its actions location),
    /// or none when the location has no actions.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> OptionalLocationActions53<a, b, c, d, e, f>(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment, Location location)
    {
        if (location.Actions.IsNone)
        {
            return new(FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpValueOption<Actions.View>.ValueNone), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
        }
        var actionsEnvironment = new ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, location.Actions.Value, environment.Identity, environment.Now, environment.Value);
        var written = Actions.ViewModule.infoWhenLocation<a, b, Actions.View, c, d, e, f>().ViewInfo.Reader.Invoke(actionsEnvironment);
        return new(ResultModule.Map(ValueSomeMapper.Instance, written.Value), written.Output);
    }
}
