/*
 * Chains three steps over one environment. A reader yields the versioned session state, then the
 * notification-token step runs on the environment's value with that state, and then the screen for
 * the same state follows. The steps are joined by nested Then calls.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using SessionVersionedState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SessionScreenFromStateReader<d, e, f, a, c, b>
    {
        public ViewInfo.Builder dhi;
        public GarteNex.Shared.MobileUserSession.Key session;
        /// <summary>
        /// This class declares its type parameters as d, e, f, a, c, b but passes them on as d, e,
        /// f, a, b, c; they match by name, with b the output location and c the output value.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionVersionedState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        /// <summary>
        /// Reads the session state, runs the session step (SessionNotificationTokenUpdate), then shows the screen for the
        /// session state (DeferredScreenForSessionState).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), sessionState =>
                Then(new SessionNotificationTokenUpdate<d, e, f, a, b, c>(session, sessionState, dhi, environment).Invoke(environment.Value), _ => new DeferredScreenForSessionState<d, e, f, a, b, c>(dhi, sessionState, environment).Invoke(null)));
    }
}
