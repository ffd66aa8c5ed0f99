/*
 * Carries what the signed-out screen at a location needs: the signed-out view's ViewInfo, a
 * ViewInfo builder and the app environment, in public fields of a serializable nested class.
 */
namespace GarteNex.Mobile.App {
    using GarteNex.Platform.Mvu;
    using ViewEnv = global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>;
    using ViewOut = global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>;
    using ViewErr = global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>;

    public static partial class ViewModule {
        [global::System.Serializable]
        internal sealed partial class AppSignedOutScreenAtLocation {
            /// <summary>
            /// Its type arguments reuse this file's ViewEnv, ViewOut and ViewErr aliases, with
            /// WhenNotAuthenticated.View last, so changing one of those aliases also changes this
            /// field's type.
            /// </summary>
            public ViewInfo<ViewEnv, ViewOut, ViewErr, WhenNotAuthenticated.View> valueViewInfo;

            public ViewInfo.Builder dil;

            public ViewEnv environment;
        }
    }
}
