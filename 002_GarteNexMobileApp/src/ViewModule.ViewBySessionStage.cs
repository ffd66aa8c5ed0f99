/*
 * Builds the app's view for a mobile user session by choosing a pipeline from the session's
 * current stage. Phone-number entry, verification-code entry, closed, and any other stage each
 * produce a not-authenticated info view. That view is chained with ThenNone to a redirect to the
 * environment's current location. An active session instead runs a staged chain: authenticated
 * identity, then state, then the mobile-user entity, then the view for an available entity.
 * Whichever pipeline is chosen yields a reader, which is run against the same environment to
 * produce the writer result.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;
using GarteNex.P.MobileUser;
using GarteNex.Shared;
using GarteNex.Shared.MobileUserSession;
using GarteNex.T.MobileUserSession;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Actions;
using GarteNex.P.InitiatingBook;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Nothing is evaluated when view is called; the Unit argument is ignored, and the state
        /// match and reader run happen each time the returned function is invoked. The switch
        /// matches on the versioned state's Item: a Verification stage forwards its phone number to
        /// the info builder, and the discard arm catches every stage not listed above it. For
        /// Active, the phone number from active.Item.Previous is turned into an Initiator key
        /// twice, once for the AuthenticatedIdentity and once as the entity key for viewEntity, so
        /// both refer to the same user.
        /// </summary>
        public static
            Func<Unit, Writer<ViewOutput<EntityTarget, TOk, AppViewOutputValue<View, TMessage>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TTask, TApiResponse, TException>>>> view<TTask, TApiResponse, TException, TEnvironmentMessage, TOk, TMessage>(
                Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, Token>> sessionVersionedState,
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentMessage>> environment) =>
            _ =>

                    sessionVersionedState.Item switch
                    {
                        // --- phone number
                        GarteNex.T.MobileUserSession.State<Unit, Token>.PhoneNumberEntry phoneNumberEntry =>

                            GarteNex.Mobile.App.WhenNotAuthenticated.ViewModule.infoWhenPhoneNumberEntry<Location, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentMessage>, TOk, View, TMessage, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TTask, TApiResponse, TException>>()
                            .ThenNone(InfoOrRedirectModule.redirectTo(environment.GetLocation()))
                            .ViewInfo,

                        // --- verification code

                        GarteNex.T.MobileUserSession.State<Unit, Token>.Verification verification =>

                            GarteNex.Mobile.App.WhenNotAuthenticated.ViewModule.infoWhenVerificationCodeEntry<Location, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentMessage>, TOk, View, TMessage, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TTask, TApiResponse, TException>>(verification.Item.PhoneNumber)
                            .ThenNone(InfoOrRedirectModule.redirectTo(environment.GetLocation()))
                            .ViewInfo,

                        // --- authenticated

                        GarteNex.T.MobileUserSession.State<Unit, Token>.Active active =>

                            Core.ViewModule.viewWhenAuthenticated<TOk, TApiResponse, TException>()(new AuthenticatedIdentity(Initiator.Key.NewKey(active.Item.Previous.PhoneNumber)))

                            .ThenWhenIdentityAvailable(Core.ViewModule.viewWhenState<TOk, TApiResponse, TException>())

                            .ThenWhenStateAvailable(Core.ViewModule.viewEntity<TOk, TApiResponse, TException>(Initiator.Key.NewKey(active.Item.Previous.PhoneNumber), EntityTargetModule.P.MobileUser.NewEntityInfo_inStoredState))

                            .ThenWhenEntityAvailable(Core.ViewModule.viewWhenEntityAvailable<TOk, TApiResponse, TException, string, GarteNex.P.MobileUser.State<GeorgianAddress>>())
                            .ViewInfo,

                        GarteNex.T.MobileUserSession.State<Unit, Token>.Closed _ =>

                            GarteNex.Mobile.App.WhenNotAuthenticated.ViewModule.infoWhenClosed<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentMessage>>, ViewOutput<EntityTarget, TOk, AppViewOutputValue<View, TMessage>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TTask, TApiResponse, TException>>()
                            .ThenNone(InfoOrRedirectModule.redirectTo<Location, View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TTask, TApiResponse, TException>, TOk>(environment.GetLocation())).ViewInfo,

                        // --- agreement

                        _ =>

                            GarteNex.Mobile.App.WhenNotAuthenticated.ViewModule.infoWhenAgreement<Location, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentMessage>, TOk, View, TMessage, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TTask, TApiResponse, TException>>()
                            .ThenNone(InfoOrRedirectModule.redirectTo(environment.GetLocation()))
                            .ViewInfo
                    }.ViewInfo.Reader.Invoke
                    (
                        environment
                    );
    }
}
