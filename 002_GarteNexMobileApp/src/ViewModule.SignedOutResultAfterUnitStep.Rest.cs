/*
 * Adds the Invoke of UnitStepThenSignedOutForPickedAction, which runs a step that yields only unit
 * and then shows the signed-out view for a picked action.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    /// <summary>
    /// Runs the unit step, then the signed-out view (DeferredSignedOutAsErrorForPickedAction) against the same environment.
    /// </summary>
    internal sealed partial class UnitStepThenSignedOutForPickedAction<d, e, f, a, b, c>
    {
      /// <summary>
      /// The reader's unit value is dropped, and the next step is invoked with null, the value F#
      /// uses for unit.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
        Then(reader.Reader.Invoke(environment), _ => new DeferredSignedOutAsErrorForPickedAction<d, e, f, a, b, c>(valueViewInfo, builder, environment).Invoke(null));
    }
  }
}
