/*
 * Adds to ViewModule a serializable holder for a reader. Given the view environment of an
 * authenticated identity, that reader yields a writer of view output together with either an
 * Actions.View or a ViewError. The holder only keeps the reader in its ma field. The aliases at
 * the top give names to the long environment and writer types.
 */
using GarteNex.Platform.Domain;
using ViewEnv = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using ActionsWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

namespace GarteNex.Mobile.App;
public static partial class ViewModule
{
  [global::System.Serializable]
  internal sealed partial class ProfileNotFilledActionsPanelAsSome
  {
    /// <summary>
    /// The wrapped reader, set by the constructor and never changed by this class.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Reader<ViewEnv, ActionsWriter> ma;

    /// <summary>
    /// Internal, so only code in the same assembly builds this holder.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ProfileNotFilledActionsPanelAsSome(Reader<ViewEnv, ActionsWriter> ma)
    {
      this.ma = ma;
    }
  }
}
