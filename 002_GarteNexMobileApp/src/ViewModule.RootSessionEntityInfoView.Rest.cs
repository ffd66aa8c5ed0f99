/*
 * Declares the step types used when viewing the user-session entity from the root, all over an
 * environment whose location is required rather than optional. Four classes hand a prebuilt writer
 * of the versioned session state to ConstantStep, and a fifth does the same with a Unit writer for
 * the stale flag. Because these types are identical in shape, the caller chooses which one is
 * built and with which writer. RootSessionStaleFlagThenValue passes a Unit step and a
 * session-state step to SequenceStep, so the stale flag is combined with one of the value steps.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using SessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class RootSessionViewOfEntityInfo
    {
        /// <summary>
        /// Captured at construction; unlike the environments in the location and identity closures,
        /// its Location is not optional, so a location must already exist when this object is
        /// built.
        /// </summary>
        public AppEnvironment environment;

        internal RootSessionViewOfEntityInfo(AppEnvironment environment) => this.environment = environment;
    }

    /// <summary>The session's Failed view.</summary>
    internal sealed class RootSessionFailedView(Writer<AppOutput, FSharpResult<SessionState, AppError>> written) : ConstantStep<AppEnvironment, Writer<AppOutput, FSharpResult<SessionState, AppError>>>(written);

    /// <summary>The session's Absent view.</summary>
    internal sealed class RootSessionAbsentView(Writer<AppOutput, FSharpResult<SessionState, AppError>> written) : ConstantStep<AppEnvironment, Writer<AppOutput, FSharpResult<SessionState, AppError>>>(written);

    /// <summary>The session's value when no failure is on record.</summary>
    internal sealed class RootSessionValueWithoutFailure(Writer<AppOutput, FSharpResult<SessionState, AppError>> written) : ConstantStep<AppEnvironment, Writer<AppOutput, FSharpResult<SessionState, AppError>>>(written);

    /// <summary>The session's value when a failure is also on record.</summary>
    internal sealed class RootSessionValueBesideFailure(Writer<AppOutput, FSharpResult<SessionState, AppError>> written) : ConstantStep<AppEnvironment, Writer<AppOutput, FSharpResult<SessionState, AppError>>>(written);

    /// <summary>The stale flag's output.</summary>
    internal sealed class RootSessionStaleFlag(Writer<AppOutput, FSharpResult<Unit, AppError>> written) : ConstantStep<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>>(written);

    /// <summary>The stale flag, then the session's value.</summary>
    internal sealed class RootSessionStaleFlagThenValue(Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Unit, AppError>>> ma, Reader<AppEnvironment, Writer<AppOutput, FSharpResult<SessionState, AppError>>> mb) : SequenceStep<AppEnvironment, AppOutput, AppError, SessionState>(ma, mb);
}
