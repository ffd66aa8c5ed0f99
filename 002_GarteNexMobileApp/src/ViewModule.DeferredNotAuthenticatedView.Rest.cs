/*
 * Shows the signed-out view as the app's error screen after a first step.
 * DeferredNotAuthenticatedView holds the signed-out view's info, the builder and the environment.
 * NotAuthenticatedViewReader and SelectedViewContinuation each build one after their first step
 * and invoke it with null, the .NET form of F# Unit. In NotAuthenticatedViewReader, the first step
 * is a reader run against the environment. In SelectedViewContinuation, the first step is
 * WriteOptionalActions, which writes an actions panel only when the option holds one. Neither
 * continuation uses the value of its first step.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using ScreenResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.OkView>, GarteNex.Mobile.App.ErrorView>;
using NotAuthenticatedInfo = GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, GarteNex.Mobile.App.WhenNotAuthenticated.View>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class DeferredNotAuthenticatedView
    {
        /// <summary>
        /// ViewInfo of WhenNotAuthenticated.View in the app's full environment, output and error
        /// types.
        /// </summary>
        public NotAuthenticatedInfo valueViewInfo;
        /// <summary>
        /// Builder passed along so the deferred step can assemble the app's error view.
        /// </summary>
        public ViewInfo.Builder builder;
        /// <summary>
        /// Environment of the step that ran first; the signed-out view is built in that same
        /// environment.
        /// </summary>
        public AppEnvironment environment;

        /// <summary>
        /// Only stores the parts; nothing is run until Invoke.
        /// </summary>
        internal DeferredNotAuthenticatedView(NotAuthenticatedInfo valueViewInfo, ViewInfo.Builder builder, AppEnvironment environment)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the actions step, then the not-signed-in view as the app's error view.
    /// </summary>
    internal sealed partial class NotAuthenticatedViewReader
    {
        /// <summary>
        /// The reader's value is discarded. A new deferred step is built from the environment of
        /// this call and invoked with null for Unit.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<ScreenResult, AppError>> Invoke(AppEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), _ => new DeferredNotAuthenticatedView(valueViewInfo, builder, environment).Invoke(null));
    }

    /// <summary>
    /// Writes the selected actions panel, if any, then gives the not-signed-in view as the app's
    /// error view.
    /// </summary>
    internal sealed partial class SelectedViewContinuation
    {
        /// <summary>
        /// When the option is ValueNone, WriteOptionalActions returns Ok with the monoid's empty
        /// output, so only the signed-out view's output is added. When it is ValueSome, the panel
        /// is written first.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<ScreenResult, AppError>> Invoke(FSharpValueOption<Actions.View> view) =>
            Then(WriteOptionalActions<Location, MVOption<Never>, AppError>(view), _ => new DeferredNotAuthenticatedView(valueViewInfo, builder, environment).Invoke(null));
    }
}
