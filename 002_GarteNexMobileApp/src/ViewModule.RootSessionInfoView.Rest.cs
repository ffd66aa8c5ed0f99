/*
 * Turns an already loaded session EntityInfo into a writer of the session's versioned state. It
 * wraps the info in a reader that returns Ok(info) with empty output for any environment, builds a
 * ViewInfo from that reader, and lets EntityViewInfo.success derive the session view. Finally it
 * runs the result against the class's environment field, so that field must be set before Invoke.
 */
namespace GarteNex.Mobile.App;

using Microsoft.FSharp.Core;

using AppViewEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using SessionViewWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
using SessionInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>;

public static partial class ViewModule
{
  internal sealed partial class SessionInfoView
  {
    /// <summary>
    /// The session's state when it has arrived (EntityViewInfo.success); else the entity's error.
    /// </summary>
    public override SessionViewWriter Invoke(SessionInfo info) {
      // The environment argument is ignored, so this reader returns the same Ok(info) every time,
      // and Monoid.Empty means this wrapping step itself writes no output.
      var infoReader = FSharpFunc<AppViewEnvironment, GarteNex.Platform.Domain.Writer<AppViewOutput, FSharpResult<SessionInfo, AppViewError>>>.FromConverter(_ =>
        new GarteNex.Platform.Domain.Writer<AppViewOutput, FSharpResult<SessionInfo, AppViewError>>(FSharpResult<SessionInfo, AppViewError>.NewOk(info), GarteNex.Platform.Domain.Monoid.Empty<AppViewOutput>()));
      // The order matters: success needs a ViewInfo to work on, and the reader it returns is run
      // only at the end, with the stored environment.
      return GarteNex.Platform.Mvu.EntityViewInfo.success(new GarteNex.Platform.Mvu.ViewInfo<AppViewEnvironment, AppViewOutput, AppViewError, SessionInfo>(new GarteNex.Platform.Domain.Reader<AppViewEnvironment, GarteNex.Platform.Domain.Writer<AppViewOutput, FSharpResult<SessionInfo, AppViewError>>>(infoReader))).ViewInfo.Reader.Invoke(environment);
    }
  }
}
