using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.Mobile.App.Shared;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using AppResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.OkView>, GarteNex.Mobile.App.ErrorView>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Reads the location, then shows the profile form with the panel of the location's actions
    /// (AppProfileFormWithPanelAtLocation).
    /// </summary>
    internal sealed partial class ProfileNotFilledViewFunc
    {
        public override Writer<AppOutput, FSharpResult<AppResult, AppError>> Invoke(AppEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), location => new AppProfileFormWithPanelAtLocation(valueViewInfo, builder, environment).Invoke(location));
    }

    /// <summary>
    /// The screen for the signed-in user's state, as AppBodyOrProfileFormForUserState picks it: the app when the profile's
    /// mandatory fields are filled, else the profile form.
    /// </summary>
    internal sealed partial class MobileUserStateViewFunc
    {
        public override Writer<AppOutput, FSharpResult<AppResult, AppError>> Invoke(Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>> state) =>
            new AppBodyOrProfileFormForUserState(authenticatedIdentity, environment).Invoke(state);
    }
}
