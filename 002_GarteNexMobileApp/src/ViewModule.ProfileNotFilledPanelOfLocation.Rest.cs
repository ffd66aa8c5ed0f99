/*
 * A function from a Location to the screen writer, fixed to the app's concrete environment, output
 * and error types. It carries the profile form's view info, a builder and the environment it runs
 * in. ProfileNotFilledViewFunc creates one on each call and invokes it with the location it has
 * just read from that same environment.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class AppProfileFormWithPanelAtLocation : FSharpFunc<Location, Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppError>>>
    {
        /// <summary>
        /// Reader of the profile form view in the app environment; its value ends up as the
        /// WhenProfileNotFilled error of the result.
        /// </summary>
        public ViewInfo<AppEnvironment, AppOutput, AppError, WhenProfileNotFilled.View> valueViewInfo;

        public ViewInfo.Builder dkw;

        /// <summary>
        /// Captured at construction. The Location given to Invoke arrives separately, already read
        /// by the caller from this same environment.
        /// </summary>
        public AppEnvironment environment;

        internal AppProfileFormWithPanelAtLocation(ViewInfo<AppEnvironment, AppOutput, AppError, WhenProfileNotFilled.View> valueViewInfo, ViewInfo.Builder builder, AppEnvironment environment)
        {
            this.valueViewInfo = valueViewInfo;
            dkw = builder;
            this.environment = environment;
        }
    }
}
