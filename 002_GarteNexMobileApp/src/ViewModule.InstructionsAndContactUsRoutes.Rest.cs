/*
 * Holds the instructions reader and runs the contact-us route without its actions location.
 * MapInstructionsResult only stores ma, a reader at a Unit location whose success value is
 * Instructions.View. ContactUsRouteWithUnitLocation passes its stored reader to a fresh
 * WithUnitLocation on every call and invokes that with the actions environment it was given. Both
 * work with the app-wide output type that has Location entries and MVOption<Never> values.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  internal sealed partial class MapInstructionsResult
  {
    /// <summary>
    /// ma's error type fixes the third error slot to EntityStatusView&lt;string&gt; and the last
    /// two to Unit, matching the error type the other app steps use.
    /// </summary>
    public Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.Instructions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>> ma;

    internal MapInstructionsResult(Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.Instructions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>> ma)
    {
      this.ma = ma;
    }
  }

  /// <summary>
  /// Runs the stored reader without the actions location, as WithUnitLocation does.
  /// </summary>
  internal sealed partial class ContactUsRouteWithUnitLocation
  {
    /// <summary>
    /// A new WithUnitLocation is built on each call and holds only the reader, so nothing is kept
    /// between calls. The success type is already the general Actions.View, not Instructions.View.
    /// </summary>
    public override Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>> environment) =>
      new WithUnitLocation(reader).Invoke(environment);
  }
}
