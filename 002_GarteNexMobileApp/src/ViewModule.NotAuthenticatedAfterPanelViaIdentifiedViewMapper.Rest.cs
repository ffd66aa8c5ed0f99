/*
 * A variant of the signed-out screen after the actions panel that also keeps a ViewInfo.Builder.
 * PanelThenSignedOutIdentifiedView runs the unit panel step. Its continuation builds
 * SignedOutIdentifiedViewAfterPanel from the view info, the builder and the same environment, and
 * invokes it with null. Null is the runtime value of F# unit, so nothing is lost by discarding the
 * panel's value.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App
{
    using AppEnvironment = ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
    using AppOutput = ViewOutput<EntityTarget, Location, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>;
    using AppError = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>;
    using IdentifiedResult = FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>;

    public static partial class ViewModule
    {
        internal sealed partial class SignedOutIdentifiedViewAfterPanel
        {
            /// <summary>
            /// The signed-out view that is shown after the panel step.
            /// </summary>
            public ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo;
            /// <summary>
            /// The builder that is passed on with the view info to the step shown after the panel.
            /// </summary>
            public ViewInfo.Builder builder;
            /// <summary>
            /// The environment of the call that ran the panel, reused so the view sees the same
            /// inputs.
            /// </summary>
            public AppEnvironment environment;

            /// <summary>
            /// Stores the three values as given; nothing runs at construction.
            /// </summary>
            internal SignedOutIdentifiedViewAfterPanel(ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, AppEnvironment environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.environment = environment;
            }
        }

        /// <summary>
        /// Runs the unit step (the actions panel written, or nothing), then the sign-in screen (SignedOutIdentifiedViewAfterPanel).
        /// </summary>
        internal sealed partial class PanelThenSignedOutIdentifiedView
        {
            /// <summary>
            /// The continuation's argument is discarded. Null stands in for F# unit, whose compiled
            /// value is null.
            /// </summary>
            public override Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>> Invoke(AppEnvironment environment) =>
                Then(reader.Reader.Invoke(environment), _ => new SignedOutIdentifiedViewAfterPanel(valueViewInfo, builder, environment).Invoke(null));
        }
    }
}
