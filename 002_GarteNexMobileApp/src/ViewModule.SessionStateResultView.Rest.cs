/*
 * Two session steps, each of which runs a captured reader and then builds the screen for an
 * identified authenticated identity or an ErrorView. One ignores its reader's value and shows the
 * screen for a session state it already holds. The other shows the screen for the state its reader
 * returns.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;
using Location = GarteNex.Mobile.App.Shared.Location;
using State = GarteNex.Mobile.App.Shared.State;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Runs the session check, then picks the screen for the session state (RootViewScreenForSessionOrUser's WhenSession).
        /// </summary>
        internal sealed partial class AuthenticatedResultView<d, e, f, a, c, b>
        {
            /// <summary>
            /// The reader's value is discarded. The screen depends only on the stored
            /// sessionVersionedState and this call's environment, so the reader contributes only
            /// through its writer.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
                Then(reader.Reader.Invoke(environment), _ => RootViewScreenForSessionOrUser<d, e, f, a, c, b>.WhenSession(sessionVersionedState, environment));
        }

        /// <summary>
        /// Runs the reader of the session's state, then the session state's screen (SessionStateView).
        /// </summary>
        internal sealed partial class SessionStateResultView<d, e, f, a, c, b>
        {
            /// <summary>
            /// A SessionStateView is built on each call from the captured builder and session key
            /// and this environment, then invoked with the state the reader produced.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
                Then(reader.Reader.Invoke(environment), sessionState => new SessionStateView<d, e, f, a, c, b>(builder, session, environment).Invoke(sessionState));
        }
    }
}
