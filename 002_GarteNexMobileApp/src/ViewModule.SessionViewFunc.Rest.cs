/*
 * Builds the screen for a loaded session with the app's concrete types. For a given versioned
 * session state, the notification-token step is wrapped as a reader. The screen step runs that
 * reader before deferring to the session screen, and both use the same builder.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using IdentifiedResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.OkView>, GarteNex.Mobile.App.ErrorView>;
using SessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the unit step, then the screen for the session (DeferredSessionViewFunc).
    /// </summary>
    internal sealed partial class SessionViewFunc
    {
        /// <summary>
        /// The reader's Unit value is dropped, and DeferredSessionViewFunc is invoked with null,
        /// the F# unit value.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>> Invoke(AppEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), _ => new DeferredSessionViewFunc(builder, sessionVersionedState, environment).Invoke(null));
    }

    /// <summary>
    /// For the loaded session: the step of the session's notification token (SessionNotificationTokenUpdate) on the
    /// environment's value, then the screen for the session (SessionViewFunc).
    /// </summary>
    internal sealed partial class AuthenticatedIdentityViewFunc
    {
        public override Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>> Invoke(SessionState sessionVersionedState)
        {
            // Built once per call from the field environment. Inside the lambda below, the
            // parameter named environment shadows that field, so the token step runs on the value
            // of whichever environment the reader is given.
            var tokenStep = new SessionNotificationTokenUpdate<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(session, sessionVersionedState, builder, environment);
            // FromConverter turns the lambda into an FSharpFunc for the Reader the screen step
            // expects. The chain is then run at once on the captured environment.
            return new SessionViewFunc(builder, sessionVersionedState,
                new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>>(FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>>.FromConverter(environment => tokenStep.Invoke(environment.Value)))).Invoke(environment);
        }
    }
}
