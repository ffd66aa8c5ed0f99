/*
 * Links the app's navigation to the MVU app by turning each URI into an optional Location. The
 * NavigationLocations base receives the NavigationManager, and Parse passes each URI string to
 * LocationModule.optionOfUriString. Because the result is an optional value, a URI can map to no
 * location at all.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using FUnit = Microsoft.FSharp.Core.Unit;
using MVOption = GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>;

namespace GarteNex.Mobile.App.Shared;

internal sealed class Locations
: NavigationLocations<FSharpValueOption<Location>>,
  GarteNex.Platform.Mvu.MvuApp<
    State,
    Event,
    TStateEvent,
    FSharpValueOption<Location>,
    Identity,
    AppViewEnvironmentValue<FUnit>,
    EntityTarget,
    Location,
    AppViewOutputValue<MVOption, MVOption>,
    ViewError<EntityStatusView<FUnit>, EntityStatusView<string>, EntityStatusView<string>, FUnit, FUnit>,
    GarteNex.Mobile.App.View,
    GarteNex.Mobile.App.Command,
    MvuApp>.ILocations
{
  public Locations(NavigationManager navigationManager) : base(navigationManager) { }

  protected override FSharpValueOption<Location> Parse(string uri) => LocationModule.optionOfUriString(uri);
}
