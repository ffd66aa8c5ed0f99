/*
 * Completes the actions-panel step of the app's root view. BuildActionsView's Invoke forwards the
 * given actions view to WriteActions, which is instantiated for Location entity messages, the
 * MVOption<Never> output value and the five-part error, so that its writer matches the UnitWriter
 * alias.
 */
namespace GarteNex.Mobile.App
{
    using Microsoft.FSharp.Core;
    using GarteNex.Mobile.App.Shared;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using ActionsView = GarteNex.Mobile.App.Actions.View;
    using UnitWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

    public static partial class ViewModule
    {
        /// <summary>
        /// Writes the actions panel as the output's Actions.
        /// </summary>
        internal sealed partial class BuildActionsView
        {
            /// <summary>
            /// The panel travels only in the output, and the Ok value is Unit. The explicit type
            /// arguments must stay in step with the UnitWriter alias above, or the expression no
            /// longer has the declared return type.
            /// </summary>
            public override UnitWriter Invoke(ActionsView view) =>
                WriteActions<Location, MVOption<Never>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>(view);
        }
    }
}
