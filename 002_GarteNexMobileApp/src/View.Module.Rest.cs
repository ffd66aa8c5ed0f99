using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using MobileUserState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class wf<d, e, f, a, b, c>
    {
        /// <summary>
        /// The screen for the session state: the sign-in step while the session is not active
        /// (we); an active session reads the user (P.MobileUser) and shows the app (Render) when
        /// its mandatory fields are filled, else the profile form.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(Unit unit)
        {
            ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> notAuthenticated;
            switch (sessionVersionedState.Item)
            {
                case GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>.PhoneNumberEntry:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenPhoneNumberEntry<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;
                case GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>.Verification verification:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenVerificationCodeEntry<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(verification.Item.PhoneNumber);
                    break;
                case GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>.Active active:
                    var identity = new AuthenticatedIdentity(GarteNex.Shared.Initiator.Key.NewKey(active.Item.Previous.PhoneNumber));
                    var authenticated = new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, environment.Location, identity, environment.Now, environment.Value);
                    var user = EntityViewInfo.success(EntityTargetModule.P.MobileUser.entityInfo<Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>, b, AppViewOutputValue<Actions.View, c>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(identity.Initiator));
                    return Then(user.ViewInfo.Reader.Invoke(authenticated), userState => WhenUser(identity, userState, authenticated));
                case GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>.Closed:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenClosed<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;
                default:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenAgreement<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;
            }
            var location = new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                new pu<d, e, f, a, b, c>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location>(pt<a>.dat)));
            return new we<d, e, f, a, b, c>(notAuthenticated, ddp, location).Invoke(environment);
        }

        private Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> WhenUser(AuthenticatedIdentity identity, MobileUserState userState, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            if (!GarteNex.P.MobileUser.State.areMandatoryFieldsFilled(userState.Item))
            {
                var profile = Pages.Profile.ViewModule.info<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo.Reader.Invoke(environment);
                return new(ResultModule.Map(FSharpFunc<Pages.Profile.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>.FromConverter(view => ToProfileNotFilledError.Instance.Invoke(new WhenProfileNotFilled.View(view))), profile.Value), profile.Output);
            }
            return Then(ViewInfo.listen(Body.ViewModule.info<DateTimeOffset, a, b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>()).ViewInfo.Reader.Invoke(environment),
                bodyWithOutput => new Render<AuthenticatedIdentity, a, d, e, f, b, c, ErrorView>(identity, ddp, environment).Invoke(bodyWithOutput));
        }
    }

    internal sealed partial class we<d, e, f, a, b, c>
    {
        /// <summary>
        /// Reads the location, then shows its actions panel and the signed-out view.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), location => NotAuthenticatedAtLocation29<d, e, f, a, b, c>(location, valueViewInfo, builder, environment));
    }
}
