/*
 * Two reader steps here are fixed to the app's concrete types: Unit environment value, Location
 * output message and MVOption<Never> output value. Their error is a ViewError whose first three
 * slots are entity status views and whose last two are Unit. EntityInfoReaderFunc turns the
 * message list's entity info into the versioned set of message keys through EntityValue.
 * ItemResultWriterFunc is a constant step that yields a stored item result.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using FSharpUnit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  /// <summary>
  /// The value of the message list entity: its last value, or the error for a failed or absent
  /// entity.
  /// </summary>
  internal sealed partial class EntityInfoReaderFunc
  {
    /// <summary>
    /// The held reader and the current environment both go to the ViewModule helper EntityValue.
    /// That call yields either a Versioned ResultSet.State of OnlineMessage.Key with a
    /// DynamicVersion over Int64Version, or the ViewError.
    /// </summary>
    public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<Versioned<GarteNex.Platform.Domain.DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>> environment) =>
      EntityValue(reader, environment);
  }

  /// <summary>
  /// The stored writer, in every environment.
  /// </summary>
  internal sealed partial class ItemResultWriterFunc
  {
    /// <summary>
    /// The environment is not read and the field written is returned. Every run gives the same item
    /// result and the same written output, so anything that runs this step twice gets that output
    /// twice.
    /// </summary>
    public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>> environment) => written;
  }
}
