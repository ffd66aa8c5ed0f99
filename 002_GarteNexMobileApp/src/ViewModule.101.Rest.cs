using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;
using Location = GarteNex.Mobile.App.Shared.Location;
using State = GarteNex.Mobile.App.Shared.State;
using SessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Runs the session check, then picks the screen for the session state.
        /// </summary>
        internal sealed partial class AuthenticatedResultView<d, e, f, a, c, b>
        {
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
                Then(reader.Reader.Invoke(environment), _ => WhenSessionState<d, e, f, a, b, c>(sessionVersionedState, environment));
        }

        /// <summary>
        /// Runs the reader of the session's state, then the session state's screen (SessionStateView).
        /// </summary>
        internal sealed partial class SessionStateResultView<d, e, f, a, c, b>
        {
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
                Then(reader.Reader.Invoke(environment), sessionState => new SessionStateView<d, e, f, a, c, b>(builder, session, environment).Invoke(sessionState));
        }

        /// <summary>
        /// The screen for the session's state: the sign-in step while not signed in; for an active
        /// session, the user (P.MobileUser) is read and shown (WhenMobileUser).
        /// </summary>
        internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> WhenSessionState<d, e, f, a, b, c>(SessionState sessionState, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> notAuthenticated;
            switch (sessionState.Item)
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
                    return Then(user.ViewInfo.Reader.Invoke(authenticated), userState => WhenMobileUser<d, e, f, a, b, c>(identity, userState, environment));
                case GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>.Closed:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenClosed<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;
                default:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenAgreement<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;
            }
            var written = notAuthenticated.ViewInfo.Reader.Invoke(environment);
            return new(ResultModule.Map(ToNotAuthenticatedError58.Instance, written.Value), written.Output);
        }
    }
}
