/*
 * Runs a reader that may pick an actions panel, then the signed-out screen.
 * PanelReaderThenSignedOutScreen runs that reader. Its result is a value option: ValueSome when a
 * panel applies and ValueNone otherwise. Then passes that option to a new
 * RecordPickedActionThenSignedOut, built with the view info, the builder and this call's
 * environment. The final value is the nested signed-in-or-ErrorView result, with ScreenError as
 * the outer error. SignedOutScreenAtLocationWithPanelReaderBind holds the same three values for a
 * step that runs after the reader.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ScreenEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using ScreenOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using ScreenError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SignedOutScreenAtLocationWithPanelReaderBind
    {
        /// <summary>
        /// The signed-out view that is shown after the panel reader.
        /// </summary>
        public ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, WhenNotAuthenticated.View> valueViewInfo;
        /// <summary>
        /// Holds the builder that the constructor receives under the name builder.
        /// </summary>
        public ViewInfo.Builder diu;
        /// <summary>
        /// The environment captured when this holder was built.
        /// </summary>
        public ScreenEnvironment environment;

        /// <summary>
        /// Stores the values without running anything.
        /// </summary>
        internal SignedOutScreenAtLocationWithPanelReaderBind(ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, ScreenEnvironment environment)
        {
            this.valueViewInfo = valueViewInfo;
            // The parameter and the field have different names, so no this. qualifier is needed
            // here.
            diu = builder;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the reader of the optional action, writes the action and shows the signed-out view.
    /// </summary>
    [Serializable]
    internal sealed class PanelReaderThenSignedOutScreen : FSharpFunc<ScreenEnvironment, Writer<ScreenOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ScreenError>>>
    {
        /// <summary>
        /// The signed-out view, passed unchanged into the step that records the picked panel.
        /// </summary>
        public ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, WhenNotAuthenticated.View> valueViewInfo;
        public ViewInfo.Builder builder;
        /// <summary>
        /// Yields ValueNone when no panel applies, so the next step receives either a panel or
        /// nothing to write.
        /// </summary>
        public Reader<ScreenEnvironment, Writer<ScreenOutput, FSharpResult<FSharpValueOption<Actions.View>, ScreenError>>> reader;

        /// <summary>
        /// Keeps the three values as given; the reader runs only in Invoke.
        /// </summary>
        internal PanelReaderThenSignedOutScreen(ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ScreenEnvironment, Writer<ScreenOutput, FSharpResult<FSharpValueOption<Actions.View>, ScreenError>>> reader)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// The same environment goes to the reader and to the object built in the continuation, so
        /// the picked panel and the signed-out screen see the same location and state.
        /// </summary>
        public override Writer<ScreenOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ScreenError>> Invoke(ScreenEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), action => new RecordPickedActionThenSignedOut<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(valueViewInfo, builder, environment).Invoke(action));
    }
}
