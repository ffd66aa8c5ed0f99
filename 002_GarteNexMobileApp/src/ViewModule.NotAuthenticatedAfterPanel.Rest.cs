/*
 * Builds the signed-out screen's part of the app's main result. PanelThenSignedOutErrorView first
 * runs a unit step (the actions panel), then passes that step's value to a new
 * SignedOutErrorViewAfterPanel, which keeps the view info and the same environment.
 * SignedOutViewAsErrorViewReader runs the WhenNotAuthenticated view reader and maps its Ok view
 * through SignedOutViewToErrorView into the signed-in-or-ErrorView result. A failing AppError
 * passes through unchanged. The aliases fix the environment value to Unit, the output target to
 * Location and the output value to MVOption<Never>.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using AuthenticatedResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.OkView>, GarteNex.Mobile.App.ErrorView>;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class SignedOutErrorViewAfterPanel
        {
            /// <summary>
            /// The signed-out view to be shown once the panel step has run.
            /// </summary>
            public ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo;

            /// <summary>
            /// The environment of the same call that ran the panel step, so the panel and the view
            /// are built from the same state and location.
            /// </summary>
            public AppEnvironment environment;

            /// <summary>
            /// Stores both values without checking them; the view is not run here.
            /// </summary>
            internal SignedOutErrorViewAfterPanel(ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo, AppEnvironment environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.environment = environment;
            }
        }

        /// <summary>
        /// Runs the signed-out view; its view becomes the ErrorView.WhenNotAuthenticated of the
        /// screen's result.
        /// </summary>
        [Serializable]
        internal sealed class SignedOutViewAsErrorViewReader : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<AuthenticatedResult, AppError>>>
        {
            /// <summary>
            /// The signed-out view reader; its Ok value is a WhenNotAuthenticated.View, which
            /// Invoke turns into an ErrorView.
            /// </summary>
            public Reader<AppEnvironment, Writer<AppOutput, FSharpResult<WhenNotAuthenticated.View, AppError>>> ma;

            /// <summary>
            /// Keeps the reader as given; it runs only when Invoke is called.
            /// </summary>
            internal SignedOutViewAsErrorViewReader(Reader<AppEnvironment, Writer<AppOutput, FSharpResult<WhenNotAuthenticated.View, AppError>>> ma) => this.ma = ma;

            /// <summary>
            /// The inner result type lets the signed-out screen sit in the same slot as the
            /// signed-in screen: Ok(Error(errorView)) here, with Ok(Ok(...)) belonging to the
            /// signed-in path.
            /// </summary>
            public override Writer<AppOutput, FSharpResult<AuthenticatedResult, AppError>> Invoke(AppEnvironment environment)
            {
                // Runs the view once against the given environment; both its value and its output
                // are used below.
                var written = ma.Reader.Invoke(environment);
                // ResultModule.Map changes only an Ok value, so an AppError from the view is
                // returned as is. The writer's output is passed on unchanged.
                return new Writer<AppOutput, FSharpResult<AuthenticatedResult, AppError>>(ResultModule.Map(SignedOutViewToErrorView.Instance, written.Value), written.Output);
            }
        }

        /// <summary>
        /// Runs the step that records the action panel, then the signed-out view (SignedOutErrorViewAfterPanel).
        /// </summary>
        internal sealed partial class PanelThenSignedOutErrorView
        {
            /// <summary>
            /// The panel step runs first. Its Unit value is handed to the continuation, which
            /// builds SignedOutErrorViewAfterPanel with this call's environment.
            /// </summary>
            public override Writer<AppOutput, FSharpResult<AuthenticatedResult, AppError>> Invoke(AppEnvironment environment) =>
                Then(reader.Reader.Invoke(environment), unit => new SignedOutErrorViewAfterPanel(valueViewInfo, environment).Invoke(unit));
        }
    }
}
