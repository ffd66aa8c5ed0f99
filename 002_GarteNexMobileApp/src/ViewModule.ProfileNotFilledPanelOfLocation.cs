/*
 * Produces the rendered result for a location by pairing an optional actions view with a form
 * view. The location's cts value picks the actions view: TermsAndConditions and Language each
 * yield one, and every other case yields none. Either outcome is turned into the same
 * optional-view reader, which is handed with valueViewInfo and dkw to
 * OptionalActionReaderThenProfileForm. That combined reader is then run against environment,
 * giving a writer that pairs the collected AppOutput with a nested result.
 */
using ActionsView = GarteNex.Mobile.App.Actions.View;
using ActionsViews = GarteNex.Mobile.App.Actions.ViewModule;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using OptionalView = Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>;

namespace GarteNex.Mobile.App;

using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;

using ActionsInfo = GarteNex.Platform.Mvu.ViewInfo<AppEnvironment, AppOutput, AppError, ActionsView>;
using OptionalInfo = GarteNex.Platform.Mvu.ViewInfo<AppEnvironment, AppOutput, AppError, OptionalView>;
using OptionalReader = GarteNex.Platform.Domain.Reader<AppEnvironment, GarteNex.Platform.Domain.Writer<AppOutput, Microsoft.FSharp.Core.FSharpResult<OptionalView, AppError>>>;
using OptionalWriter = GarteNex.Platform.Domain.Writer<AppOutput, Microsoft.FSharp.Core.FSharpResult<OptionalView, AppError>>;
using OptionalResult = Microsoft.FSharp.Core.FSharpResult<OptionalView, AppError>;
using RenderedInfo = GarteNex.Platform.Mvu.ViewInfo<AppEnvironment, AppOutput, AppError, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>;
using RenderedReader = GarteNex.Platform.Domain.Reader<AppEnvironment, GarteNex.Platform.Domain.Writer<AppOutput, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, AppError>>>;
using RenderedWriter = GarteNex.Platform.Domain.Writer<AppOutput, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, AppError>>;

public static partial class ViewModule
{
    internal sealed partial class AppProfileFormWithPanelAtLocation
    {
        /// <summary>
        /// Nothing is rendered until the last line: every earlier step only builds readers, and
        /// only the final Invoke on environment runs them and returns their writer as is.
        /// </summary>
        public override RenderedWriter Invoke(Location location)
        {
            // Starting at ValueNone means a location with no cts, or with a tag other than the two
            // handled below, ends up with no actions panel rather than an error.
            FSharpValueOption<ActionsInfo> actionsInfo = FSharpValueOption<ActionsInfo>.ValueNone;
            FSharpValueOption<ActionsLocation> actionsLocation = location.cts;
            if (actionsLocation.IsSome)
            {
                // The switch has no default branch, so unhandled tags leave actionsInfo at
                // ValueNone and fall to the no-panel path.
                switch (actionsLocation.Item.Tag)
                {
                    case ActionsLocation.Tags.TermsAndConditions:
                        // Both factory calls return ActionsInfo, though their fifth type argument
                        // differs: AppViewEnvironmentValue<Unit> here and plain Unit for Language.
                        actionsInfo = FSharpValueOption<ActionsInfo>.NewValueSome(
                            ActionsViews.infoWhenTermsAndConditions<State, Location, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<Unit>, AppOutput, AppError>());
                        break;
                    case ActionsLocation.Tags.Language:
                        actionsInfo = FSharpValueOption<ActionsInfo>.NewValueSome(
                            ActionsViews.infoWhenLanguage<State, Location, AuthenticatedIdentity, System.DateTimeOffset, Unit, AppOutput, AppError>());
                        break;
                }
            }

            // Both branches wrap their result in the same OptionalInfo type, so OptionalActionReaderThenProfileForm receives one
            // shape whether or not an actions view exists.
            OptionalInfo optionalInfo;
            if (actionsInfo.IsSome)
            {
                // Reuses the chosen actions view info through ProfileNotFilledActionsPanelAsSome, lifting its view into the
                // optional view type.
                optionalInfo = new OptionalInfo(new OptionalReader(new ProfileNotFilledActionsPanelAsSome(actionsInfo.Item.ViewInfo)));
            }
            else
            {
                // The empty case is an Ok holding ValueNone together with an empty output, so a
                // missing panel counts as success and adds nothing to the accumulated AppOutput.
                OptionalWriter noView = new OptionalWriter(
                    OptionalResult.NewOk(FSharpValueOption<ActionsView>.ValueNone),
                    GarteNex.Platform.Domain.Monoid.Empty<AppOutput>());
                optionalInfo = new OptionalInfo(new OptionalReader(new ProfileNotFilledNoActionsPanel(noView)));
            }

            // The optional panel reader goes in as a third argument next to valueViewInfo and dkw,
            // so the combined reader can put the panel's result first and the form after it.
            RenderedInfo renderedInfo = new RenderedInfo(new RenderedReader(new OptionalActionReaderThenProfileForm<GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit, Unit, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, Location>(valueViewInfo, dkw, optionalInfo.ViewInfo)));
            // environment supplies the state, location, identity, time and environment value that
            // the readers built above need when they run.
            return renderedInfo.ViewInfo.Reader.Invoke(environment);
        }
    }
}
