/*
 * Picks the actions panel for a signed-out screen from the location's optional cts part. It turns
 * that choice into a reader that yields an optional actions view, then runs the combined screen.
 * Terms-and-conditions and language locations get their actions view info; any other or missing
 * cts part gets a panel that yields no view and writes nothing. That reader is passed with
 * valueViewInfo and diu to PanelReaderThenSignedOutScreen and evaluated against environment.
 */
namespace GarteNex.Mobile.App;

using global::GarteNex.Mobile.App.Shared;
using global::GarteNex.Platform.Mvu;
using global::GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;
using System;

using ActionsView = global::GarteNex.Mobile.App.Actions.View;
using ScreenEnvironment = global::GarteNex.Platform.Mvu.ViewEnvironment<
    global::GarteNex.Mobile.App.Shared.State,
    global::GarteNex.Mobile.App.Shared.Location,
    global::GarteNex.Mobile.App.Shared.Identity,
    global::System.DateTimeOffset,
    global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>;
using ScreenOutput = global::GarteNex.Platform.Mvu.ViewOutput<
    global::GarteNex.Mobile.App.Shared.EntityTarget,
    global::GarteNex.Mobile.App.Shared.Location,
    global::GarteNex.Mobile.App.Shared.AppViewOutputValue<
        global::GarteNex.Mobile.App.Actions.View,
        global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>;
using ScreenError = global::GarteNex.Platform.Mvu.ViewError<
    global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>,
    global::GarteNex.Platform.Mvu.EntityStatusView<string>,
    global::GarteNex.Platform.Mvu.EntityStatusView<string>,
    global::Microsoft.FSharp.Core.Unit,
    global::Microsoft.FSharp.Core.Unit>;

public static partial class ViewModule
{
    internal sealed partial class SignedOutScreenAtLocationWithPanelReaderBind : FSharpFunc<
        Location,
        Writer<ScreenOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ScreenError>>>
    {
        /// <summary>
        /// Builds the whole reader on each call and evaluates it at once, so nothing is kept
        /// between locations; the result is the written output paired with the screen's nested
        /// result.
        /// </summary>
        public override Writer<ScreenOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ScreenError>> Invoke(Location location)
        {
            var actionsLocation = location.cts;
            FSharpValueOption<ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, ActionsView>> actionsInfo;
            // A missing cts part means no actions panel; only the two cases below produce one.
            if (actionsLocation.IsNone)
            {
                actionsInfo = FSharpValueOption<ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, ActionsView>>.ValueNone;
            }
            else if (actionsLocation.Item.IsTermsAndConditions)
            {
                actionsInfo = FSharpValueOption<ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, ActionsView>>.NewValueSome(
                    Actions.ViewModule.infoWhenTermsAndConditions<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>, ScreenOutput, ScreenError>());
            }
            else if (actionsLocation.Item.IsLanguage)
            {
                actionsInfo = FSharpValueOption<ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, ActionsView>>.NewValueSome(
                    Actions.ViewModule.infoWhenLanguage<State, Location, Identity, DateTimeOffset, Unit, ScreenOutput, ScreenError>());
            }
            else
            {
                // Any other cts case also gets no panel, so a new case that should show actions
                // needs its own branch here.
                actionsInfo = FSharpValueOption<ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, ActionsView>>.ValueNone;
            }

            ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, FSharpValueOption<ActionsView>> optionalInfo;
            if (actionsInfo.IsSome)
            {
                // The panel's reader is wrapped so its view comes back inside ValueSome, letting
                // both branches share the optional view type that the screen reader consumes.
                var actionsReader = actionsInfo.Item.ViewInfo;
                optionalInfo = new ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, FSharpValueOption<ActionsView>>(
                    new Reader<ScreenEnvironment, Writer<ScreenOutput, FSharpResult<FSharpValueOption<ActionsView>, ScreenError>>>(
                        new SignedOutActionsPanelAsSome<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(actionsReader)));
            }
            else
            {
                // ValueNone tells the combined screen to render without an actions panel.
                var noView = FSharpValueOption<ActionsView>.ValueNone;
                // This constant output is Ok(ValueNone) with the monoid's empty value, so the
                // missing panel adds no written entries and cannot fail.
                var emptyOutput = new Writer<ScreenOutput, FSharpResult<FSharpValueOption<ActionsView>, ScreenError>>(
                    FSharpResult<FSharpValueOption<ActionsView>, ScreenError>.NewOk(noView),
                    Monoid.Empty<ScreenOutput>());
                optionalInfo = new ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, FSharpValueOption<ActionsView>>(
                    new Reader<ScreenEnvironment, Writer<ScreenOutput, FSharpResult<FSharpValueOption<ActionsView>, ScreenError>>>(
                        new SignedOutNoActionsPanel<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(emptyOutput)));
            }

            var optionalReader = optionalInfo.ViewInfo;
            // The outer result carries ScreenError; the inner result is either the identified
            // authenticated OkView or an ErrorView.
            var resultInfo = new ViewInfo<ScreenEnvironment, ScreenOutput, ScreenError, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                new Reader<ScreenEnvironment, Writer<ScreenOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ScreenError>>>(
                    new PanelReaderThenSignedOutScreen(valueViewInfo, diu, optionalReader)));
            // The reader only yields output once invoked; evaluating it with environment gives the
            // writer that is returned.
            return resultInfo.ViewInfo.Reader.Invoke(environment);
        }
    }
}
