/*
 * Two small steps that produce the app's screen result. IdentifiedViewFunc passes its
 * valueViewInfo, builder and reader to WhenNotAuthenticatedViewReader and runs that on the
 * environment it receives. DeferredSessionViewFunc ignores its Unit argument. It runs
 * DeferredScreenForSessionState for the captured session state, builder and environment, with the
 * type arguments fixed to the app's error and output types.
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

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Reads the location, then shows the signed-out view with the location's actions panel.
    /// </summary>
    internal sealed partial class IdentifiedViewFunc
    {
        /// <summary>
        /// A new WhenNotAuthenticatedViewReader is built on each call. The environment is passed on
        /// as it is, with a plain Identity that may not be signed in.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>> Invoke(AppEnvironment environment) =>
            new WhenNotAuthenticatedViewReader(valueViewInfo, builder, reader).Invoke(environment);
    }

    /// <summary>
    /// The screen for the session state: the same step as DeferredScreenForSessionState.
    /// </summary>
    internal sealed partial class DeferredSessionViewFunc
    {
        /// <summary>
        /// unitValue is not read, and null is passed as F# Unit. The type arguments match AppError
        /// (EntityStatusView&lt;string&gt;, Unit, Unit) and AppOutput (Location,
        /// MVOption&lt;Never&gt;), so the result fits the app's screen type.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>> Invoke(Unit unitValue) =>
            new DeferredScreenForSessionState<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(builder, sessionVersionedState, environment).Invoke(null);
    }
}
