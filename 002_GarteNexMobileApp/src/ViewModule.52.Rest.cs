using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using MobileUserState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class RenderViewClosure<d, e, f, a, b, c>
    {
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>> bodyWithOutput) =>
            WithTabBarAndActions<d, e, f, a, b, c>(identity, environment, bodyWithOutput);
    }

    /// <summary>
    /// The signed-in screen from the body and the output it wrote: the tab bar from the navigation
    /// item and connectivity the body wrote, then the panel of the location's actions, written as
    /// the output's Actions.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> WithTabBarAndActions<d, e, f, a, b, c>(AuthenticatedIdentity identity, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment, ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>> bodyWithOutput)
    {
        var (body, output) = bodyWithOutput;
        var value = environment.Value;
        var empty = Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>();
        var tabBarEnvironment = new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>(environment.State, environment.Location, environment.Identity, environment.Now,
            new AppViewEnvironmentValue<Shared.TabBar.Environment>(value.Language, value.CanMakeVideoCall, value.NotificationToken, new Shared.TabBar.Environment(output.Value.NavigationItem, output.ConnectivityIssues)));
        var actions = environment.Location.Actions.IsNone
            ? new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null), empty)
            : Then(Actions.ViewModule.infoWhenLocation<a, b, Actions.View, c, d, e, f>().ViewInfo.Reader.Invoke(new ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, environment.Location.Actions.Value, environment.Identity, environment.Now, value)), WriteActions<b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>);
        return Then(TabBar.ViewModule.info<State, Location, AuthenticatedIdentity, DateTimeOffset, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo.Reader.Invoke(tabBarEnvironment), tabBar =>
            Then(actions, _ => new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewOk(Identified.OfValues(identity, new OkView(body, tabBar)))),
                empty)));
    }

    /// <summary>
    /// The screen for a signed-in user: the profile form while its mandatory fields are not filled,
    /// else the body with the tab bar and the actions panel (RenderViewClosure).
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> WhenUserState<d, e, f, a, b, c>(ViewInfo.Builder builder, AuthenticatedIdentity identity, MobileUserState userState, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
    {
        if (!GarteNex.P.MobileUser.State.areMandatoryFieldsFilled(userState.Item))
        {
            var profile = Pages.Profile.ViewModule.info<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo.Reader.Invoke(environment);
            return new(ResultModule.Map(FSharpFunc<Pages.Profile.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>.FromConverter(view => FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenProfileNotFilled(new WhenProfileNotFilled.View(view)))), profile.Value), profile.Output);
        }
        return Then(ViewInfo.listen(Body.ViewModule.info<DateTimeOffset, a, b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>()).ViewInfo.Reader.Invoke(environment),
            new RenderViewClosure<d, e, f, a, b, c>(identity, builder, environment).Invoke);
    }
}
