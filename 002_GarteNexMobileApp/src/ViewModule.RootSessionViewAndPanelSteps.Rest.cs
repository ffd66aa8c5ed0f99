/*
 * Two root-view steps over the app environment. The first chains the environment-value reader into
 * the session notification-token step. The second ignores its environment and returns a writer
 * fixed when it was built. Both return a writer whose result is Unit or a ViewError, so either one
 * can sit where the root chain expects a unit step.
 */
namespace GarteNex.Mobile.App;
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using UnitWriterValue = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

public static partial class ViewModule {
  /// <summary>
  /// Runs the environment-value step, then the session token step (SessionNotificationTokenUpdate) on its value.
  /// </summary>
  internal sealed partial class SessionView {
    /// <summary>
    /// The token step is invoked on the reader's success value, not on the environment. The
    /// environment goes to the token step's constructor instead, so both parts see the same
    /// environment.
    /// </summary>
    public override UnitWriterValue Invoke(AppEnvironment environment) =>
      Then(reader.Reader.Invoke(environment), value => new SessionNotificationTokenUpdate<EntityStatusView<string>, Unit, Unit, Unit, App.Shared.Location, MVOption<Never>>(session, sessionVersionedState, builder, environment).Invoke(value));
  }

  internal sealed partial class RootConstantUnitWriter {
    internal RootConstantUnitWriter(UnitWriterValue writer) => this.writer = writer;

    public override UnitWriterValue Invoke(AppEnvironment environment) => writer;
  }
}
