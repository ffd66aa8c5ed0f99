using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using MobileUserState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class CheckMobileUser<d, e, f, a, b, c>
    {
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), userState => WhenMobileUser<d, e, f, a, b, c>(authenticatedIdentity, userState, environment));
    }

    /// <summary>
    /// The screen of a signed-in user, run under the authenticated identity: the profile form while
    /// the mandatory fields are not filled, else the body and what follows it (WhenBody).
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> WhenMobileUser<d, e, f, a, b, c>(AuthenticatedIdentity identity, MobileUserState userState, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
    {
        var authenticated = new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, environment.Location, identity, environment.Now, environment.Value);
        if (!GarteNex.P.MobileUser.State.areMandatoryFieldsFilled(userState.Item))
        {
            var profile = Pages.Profile.ViewModule.info<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo.Reader.Invoke(authenticated);
            return new(ResultModule.Map(FSharpFunc<Pages.Profile.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>.FromConverter(view => FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenProfileNotFilled(new WhenProfileNotFilled.View(view)))), profile.Value), profile.Output);
        }
        // The screen runs with the user's own video-call flag (UsesGesl) in place of the
        // environment's.
        var usesGesl = userState.Item.UsesGesl;
        var value = authenticated.Value;
        var withUsesGesl = new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(authenticated.State, authenticated.Location, identity, authenticated.Now,
            new AppViewEnvironmentValue<a>(value.Language, usesGesl.Tag != 0 && usesGesl.Item.Item, value.NotificationToken, value.Value));
        return Then(ViewInfo.listen(Body.ViewModule.info<DateTimeOffset, a, b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>()).ViewInfo.Reader.Invoke(withUsesGesl), bodyWithOutput =>
            WhenBody<d, e, f, a, b, c>(identity, bodyWithOutput.Item1, bodyWithOutput.Item2, withUsesGesl));
    }

    /// <summary>
    /// After the body: the tab bar from the navigation item and connectivity the body wrote, then
    /// the panel of the location's actions, and the OkView of the body and the tab bar.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> WhenBody<d, e, f, a, b, c>(AuthenticatedIdentity identity, Body.View body, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>> output, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> authenticated)
    {
        var value = authenticated.Value;
        var tabBarEnvironment = new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>(authenticated.State, authenticated.Location, identity, authenticated.Now,
            new AppViewEnvironmentValue<Shared.TabBar.Environment>(value.Language, value.CanMakeVideoCall, value.NotificationToken, new Shared.TabBar.Environment(output.Value.NavigationItem, output.ConnectivityIssues)));
        return Then(TabBar.ViewModule.info<State, Location, AuthenticatedIdentity, DateTimeOffset, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo.Reader.Invoke(tabBarEnvironment), tabBar =>
            Then(WhenLocationActions<d, e, f, a, b, c>(authenticated), _ => new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewOk(Identified.OfValues(identity, new OkView(body, tabBar)))),
                Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>())));
    }

    /// <summary>
    /// The panel of the location's actions, written as the output's Actions; nothing without
    /// actions.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> WhenLocationActions<d, e, f, a, b, c>(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
    {
        if (environment.Location.Actions.IsNone)
        {
            return new(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
        }
        var actionsEnvironment = new ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, environment.Location.Actions.Value, environment.Identity, environment.Now, environment.Value);
        return Then(Actions.ViewModule.infoWhenLocation<a, b, Actions.View, c, d, e, f>().ViewInfo.Reader.Invoke(actionsEnvironment), WriteActions<b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>);
    }
}
