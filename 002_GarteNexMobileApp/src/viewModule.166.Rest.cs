using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using IdentifiedResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.OkView>, GarteNex.Mobile.App.ErrorView>;
using SessionState = GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Reads the location, then shows the signed-out view with the location's actions panel.
    /// </summary>
    internal sealed partial class IdentifiedViewFunc
    {
        public override Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>> Invoke(AppEnvironment environment) =>
            new WhenNotAuthenticatedViewReader(valueViewInfo, builder, reader).Invoke(environment);
    }

    /// <summary>
    /// The screen for the session: an active session shows the signed-in user (AuthenticatedView);
    /// every other state shows its sign-in step (IdentifiedViewFunc).
    /// </summary>
    internal sealed partial class SessionViewFunc166
    {
        public override Writer<AppOutput, FSharpResult<IdentifiedResult, AppError>> Invoke(Unit unitValue)
        {
            ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo;
            switch (sessionVersionedState.Item)
            {
                case SessionState.PhoneNumberEntry:
                    valueViewInfo = WhenNotAuthenticated.ViewModule.infoWhenPhoneNumberEntry<Location, DateTimeOffset, AppViewEnvironmentValue<Unit>, Location, Actions.View, MVOption<Never>, AppError>();
                    break;
                case SessionState.Verification verification:
                    valueViewInfo = WhenNotAuthenticated.ViewModule.infoWhenVerificationCodeEntry<Location, DateTimeOffset, AppViewEnvironmentValue<Unit>, Location, Actions.View, MVOption<Never>, AppError>(verification.Item.PhoneNumber);
                    break;
                case SessionState.Active active:
                    var identity = new AuthenticatedIdentity(GarteNex.Shared.Initiator.Key.NewKey(active.Item.Previous.PhoneNumber));
                    var user = EntityViewInfo.success(EntityTargetModule.P.MobileUser.entityInfo<Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>, Location, AppViewOutputValue<Actions.View, MVOption<Never>>, AppError>(identity.Initiator));
                    return new AuthenticatedView(builder, identity, user.ViewInfo).Invoke(environment);
                case SessionState.Closed:
                    valueViewInfo = WhenNotAuthenticated.ViewModule.infoWhenClosed<AppEnvironment, AppOutput, AppError>();
                    break;
                default:
                    valueViewInfo = WhenNotAuthenticated.ViewModule.infoWhenAgreement<Location, DateTimeOffset, AppViewEnvironmentValue<Unit>, Location, Actions.View, MVOption<Never>, AppError>();
                    break;
            }
            var location = new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Location, AppError>>>(new LocationReaderToWriter(new Reader<AppEnvironment, Location>(EnvironmentLocation121.Instance)));
            return new IdentifiedViewFunc(valueViewInfo, builder, location).Invoke(environment);
        }
    }
}
