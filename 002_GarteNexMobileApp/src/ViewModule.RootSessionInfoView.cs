/*
 * Defines F# function objects that map a view environment, or a session's entity info, to a writer
 * pairing view output with a result of either the versioned session state or a view error. Two of
 * them close over a prebuilt writer and return it for every environment, so a fixed outcome can be
 * passed wherever a view function is expected. The third holds an environment supplied at
 * construction.
 */
namespace GarteNex.Mobile.App;

using System;

using Microsoft.FSharp.Core;

using SessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using AppViewEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using SessionViewWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
using SessionInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>;

public static partial class ViewModule
{
  /// <summary>
  /// Returns the same writer on every call, whatever environment it is given.
  /// </summary>
  [Serializable]
  internal sealed class ConstantResultView : FSharpFunc<AppViewEnvironment, SessionViewWriter>
  {
    /// <summary>
    /// The field is public and mutable, so assigning it after construction changes what all later
    /// calls return.
    /// </summary>
    public SessionViewWriter writer;

    internal ConstantResultView(SessionViewWriter writer) {
      this.writer = writer;
    }

    /// <summary>
    /// The environment argument is never read, so two calls with different environments give the
    /// same writer instance.
    /// </summary>
    public override SessionViewWriter Invoke(AppViewEnvironment environment) {
      return writer;
    }
  }

  /// <summary>
  /// Its code matches ConstantResultView: a stored writer is returned for any environment.
  /// </summary>
  [Serializable]
  internal sealed class ConstantOutputView : FSharpFunc<AppViewEnvironment, SessionViewWriter>
  {
    public SessionViewWriter writer;

    internal ConstantOutputView(SessionViewWriter writer) {
      this.writer = writer;
    }

    public override SessionViewWriter Invoke(AppViewEnvironment environment) {
      return writer;
    }
  }

  [Serializable]
  internal sealed partial class SessionInfoView : FSharpFunc<SessionInfo, SessionViewWriter>
  {
    /// <summary>
    /// Fixed when the object is built, so every application of this function shares one
    /// environment.
    /// </summary>
    public AppViewEnvironment environment;

    internal SessionInfoView(AppViewEnvironment environment) {
      this.environment = environment;
    }
  }
}
