/*
 * Maps a Location to the Actions view for it, as a Writer that pairs view output with either a
 * view or a ViewErr. Invoke checks location.cts. When cts is absent it builds a reader that always
 * yields Ok(ValueNone) with empty output. When cts is present it composes readers over the Actions
 * environment and then lifts them back to the Location environment. Whichever reader is chosen is
 * run at once against environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using Location = GarteNex.Mobile.App.Shared.Location;
using View = GarteNex.Mobile.App.Actions.View;
using ViewOut = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using ViewErr = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using LocationEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using ActionsEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class ActionsViewOfLocation : FSharpFunc<Location, Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>>>
        {
            /// <summary>
            /// The result is always wrapped in FSharpValueOption, so a Location without cts is
            /// reported as Ok with no view rather than as a ViewErr.
            /// </summary>
            public override Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>> Invoke(Location a)
            {
                Reader<LocationEnvironment, Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>>> reader;
                ViewInfo<LocationEnvironment, ViewOut, ViewErr, FSharpValueOption<Actions.View>> cons;
                var x = a;
                var location = x;
                var ActionsV = location.cts;
                if (ActionsV.IsNone)
                {
                    var nullAvl = FSharpValueOption<Actions.View>.ValueNone;
                    // Monoid.Empty gives an output that adds nothing when it is combined with
                    // other view output, so this branch contributes only the empty Ok result.
                    var noView = new Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>>(FSharpResult<FSharpValueOption<Actions.View>, ViewErr>.NewOk(nullAvl), Monoid.Empty<ViewOut>());
                    cons = new ViewInfo<LocationEnvironment, ViewOut, ViewErr, FSharpValueOption<Actions.View>>(new Reader<LocationEnvironment, Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>>>(new ConstantActionsViewResult(noView)));
                }
                else
                {
                    // ActionsV.Value is read only inside this branch, after IsNone has ruled out
                    // the empty case.
                    ActionsLocation actions = ActionsV.Value;
                    var viewInfo1 = ViewInfoBuilder.viewInfo;
                    var actionsReader = Actions.ViewModule.CurrentLocation<Unit>();
                    // The CurrentLocation reader works in ActionsEnvironment, whose location type
                    // is ActionsLocation, so it is lifted into a ViewInfo over that environment
                    // before it can be composed.
                    var viewInfo_4 = new ViewInfo<ActionsEnvironment, ViewOut, ViewErr, ActionsLocation>(new Reader<ActionsEnvironment, Writer<ViewOut, FSharpResult<ActionsLocation, ViewErr>>>(new Actions.ViewModule.LiftActionsLocationReader<Unit, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(actionsReader)));
                    var viewInfo5 = viewInfo_4.ViewInfo;
                    // Combines viewInfoBuilder with the lifted location reader into an
                    // Actions.View reader that still runs in ActionsEnvironment.
                    var viewInfo_3 = new ViewInfo<ActionsEnvironment, ViewOut, ViewErr, Actions.View>(new Reader<ActionsEnvironment, Writer<ViewOut, FSharpResult<Actions.View, ViewErr>>>(new Actions.ViewModule.ViewReaderClosure<Unit, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(viewInfo1, viewInfo5)));
                    var viewInfo4 = viewInfo_3.ViewInfo;
                    // Receives actions together with the Actions-environment view, giving a
                    // ViewInfo whose reader takes LocationEnvironment. This is what lets the outer
                    // Location-based caller run it.
                    var locationViewInfo = new ViewInfo<LocationEnvironment, ViewOut, ViewErr, Actions.View>(new Reader<LocationEnvironment, Writer<ViewOut, FSharpResult<Actions.View, ViewErr>>>(new LocationActionsViewResult(actions, viewInfo4)));
                    var match = locationViewInfo.ViewInfo;
                    // Changes the Actions.View result into FSharpValueOption<Actions.View> so that
                    // both branches give cons the same type.
                    cons = new ViewInfo<LocationEnvironment, ViewOut, ViewErr, FSharpValueOption<Actions.View>>(new Reader<LocationEnvironment, Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>>>(new OptionalActionsViewResult(match)));
                }
                reader = cons.ViewInfo;
                // The reader is invoked right away. Invoke therefore returns the finished Writer
                // rather than a deferred reader.
                return reader.Reader.Invoke(environment);
            }
        }

    }
}
