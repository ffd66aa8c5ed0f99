/*
 * Runs the captured reader against the incoming environment and passes the user state it reads to
 * RootViewScreenForSessionOrUser.WhenUser. That call gets the captured authenticated identity and
 * a rebuilt environment that carries that identity.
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
    /// Reads the user, then shows the screen of the signed-in user (RootViewScreenForSessionOrUser's WhenUser), run under the
    /// authenticated identity.
    /// </summary>
    internal sealed partial class CheckMobileUser<d, e, f, a, b, c>
    {
        /// <summary>
        /// The environment is rebuilt because WhenUser needs an AuthenticatedIdentity in the
        /// identity slot, not a plain Identity. State, Location, Now and Value are taken over from
        /// the incoming environment. Only the identity comes from the captured field, so the screen
        /// is built for that user whatever identity the caller's environment held.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), userState => RootViewScreenForSessionOrUser<d, e, f, a, c, b>.WhenUser(authenticatedIdentity, userState,
                new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, environment.Location, authenticatedIdentity, environment.Now, environment.Value)));
    }
}
