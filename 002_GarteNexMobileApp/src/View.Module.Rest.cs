using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class wf<d, e, f, a, b, c>
    {
        /// <summary>
        /// The screen for the session state: the sign-in step while the session is not active
        /// (we); an active session as aem's WhenSession shows it.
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
                case GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>.Active:
                    return aem<d, e, f, a, c, b>.WhenSession(sessionVersionedState, environment);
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
    }

    internal sealed partial class we<d, e, f, a, b, c>
    {
        /// <summary>
        /// Reads the location, then shows its actions panel and the signed-out view.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), location => new ValueViewInfoAtLocation<d, e, f, a, b, c>(valueViewInfo, builder, environment).Invoke(location));
    }
}
