namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using SessionKey = global::GarteNex.Shared.MobileUserSession.Key;
using SessionVersionedState = global::GarteNex.Platform.Domain.Versioned<global::GarteNex.Platform.Domain.Int64Version, global::GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, global::GarteNex.Shared.MobileUserSession.Token>>;
using SessionState = global::GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, global::GarteNex.Shared.MobileUserSession.Token>;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the session step, then the screen for the session state: a sign-in step shows its
    /// view with the actions screen of the location (AuthenticatedUserView); an active session
    /// shows the screen for the identity (aem).
    /// </summary>
    internal sealed partial class ViewResultClosure<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>
    {
        public override Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>> Invoke(ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            Then(reader.Reader.Invoke(environment), _ => WhenSessionState(environment));

        private Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>> WhenSessionState(ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>, WhenNotAuthenticated.View> notAuthenticated;
            switch (sessionVersionedState.Item)
            {
                case SessionState.PhoneNumberEntry:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenPhoneNumberEntry<Shared.Location, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>, TOutputSource, Actions.View, TOutputValue, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>();
                    break;
                case SessionState.Verification verification:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenVerificationCodeEntry<Shared.Location, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>, TOutputSource, Actions.View, TOutputValue, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>(verification.Item.PhoneNumber);
                    break;
                case SessionState.Active:
                    return new aem<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputValue, TOutputSource>(builder,
                        new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Shared.Identity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>>(
                            new oh<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>(new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Shared.Identity>(wl<TEnvironmentValue>.ddv)))).Invoke(environment);
                case SessionState.Closed:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenClosed<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>();
                    break;
                default:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenAgreement<Shared.Location, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>, TOutputSource, Actions.View, TOutputValue, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>();
                    break;
            }
            var location = new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Shared.Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>>(
                new pf<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>(new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Shared.Location>(pe<TEnvironmentValue>.dak)));
            return new AuthenticatedUserView<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>(notAuthenticated, builder, location).Invoke(environment);
        }
    }

    internal sealed partial class SessionViewClosure<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>
    {
        internal SessionViewClosure(ViewInfo.Builder builder, SessionKey session, Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<SessionVersionedState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>> reader)
        {
            this.builder = builder;
            this.session = session;
            this.reader = reader;
        }

        /// <summary>
        /// Loads the session state, then runs the view for it (SessionStateViewClosure).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>> Invoke(ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            Then(reader.Reader.Invoke(environment), state => new SessionStateViewClosure<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>(builder, session, environment).Invoke(state));
    }
}
