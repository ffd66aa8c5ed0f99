/*
 * Two readers over the app view environment that feed the signed-in screens. MobileUserStateView
 * wraps its entity info reader in a ViewInfo, so that EntityViewInfo.success can turn loaded
 * entity info into the user's versioned state or an entity error. SignedInLocationReader runs a
 * plain location reader against the authenticated environment and lifts the location it returns
 * into a step that cannot fail.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;
using Domain = GarteNex.Platform.Domain;
using MobileUserState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  /// <summary>
  /// The user's state when it has arrived (EntityViewInfo.success); else the entity's error.
  /// </summary>
  internal sealed partial class MobileUserStateView<a, b, c, d, e, f>
  {
    /// <summary>
    /// The reader is wrapped in a ViewInfo only because EntityViewInfo.success takes that shape;
    /// the result is unwrapped back to a reader and run against this call's environment.
    /// </summary>
    public override Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<MobileUserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, a, b, c>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<d>> environment) =>
      EntityViewInfo.success(new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<d>>, ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, a, b, c>, EntityInfo<string, MobileUserState>>(reader)).ViewInfo.Reader.Invoke(environment);
  }

  internal sealed partial class SignedInLocationReader<a, b, c, d, e, f>
  {
    /// <summary>
    /// The result is always Ok with the empty output (Monoid.Empty), so combining this step with
    /// others adds no output and never introduces an error.
    /// </summary>
    public override Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, a, b, c>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<d>> environment) =>
      new(FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, a, b, c>>.NewOk(reader.Reader.Invoke(environment)), Domain.Monoid.Empty<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>>());
  }
}
