/*
 * Assembles the Main page view from the nested tuple of child views, keeping only the map and
 * actions views and discarding the Unit slots.
 */
namespace GarteNex.Mobile.App.Pages.Main;

using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using AppActions = GarteNex.Mobile.App.Actions;

public static partial class ViewModule
{
  static View toView((Unit, (Unit, (Map.View, (Actions.View, (Unit, (Unit, Unit)))))) views)
  {
    // The pattern picks the third and fourth tuple elements; the remaining elements are Unit and
    // ignored.
    var (_, (_, (map, (actions, _)))) = views;
    return new View(map, actions);
  }

  /// <summary>
  /// Wraps the combined child reader so the environment goes through unchanged and the children's
  /// output and any error carry over; only an Ok tuple is turned into a View.
  /// </summary>
  static FSharpFunc<
    ViewEnvironment<Shared.State, TMessage, TData, TTime, AppViewEnvironmentValue<TValue>>,
    Writer<ViewOutput<TOutMessage, TRequest, AppViewOutputValue<AppActions.View, TOutValue>>, FSharpResult<View, TError>>>
    mapView<TMessage, TData, TTime, TValue, TOutMessage, TRequest, TOutValue, TError>(
      Reader<
        ViewEnvironment<Shared.State, TMessage, TData, TTime, AppViewEnvironmentValue<TValue>>,
        Writer<
          ViewOutput<TOutMessage, TRequest, AppViewOutputValue<AppActions.View, TOutValue>>,
          FSharpResult<(Unit, (Unit, (Map.View, (Actions.View, (Unit, (Unit, Unit)))))), TError>>> children) =>
    FuncConvert.FromFunc<
      ViewEnvironment<Shared.State, TMessage, TData, TTime, AppViewEnvironmentValue<TValue>>,
      Writer<ViewOutput<TOutMessage, TRequest, AppViewOutputValue<AppActions.View, TOutValue>>, FSharpResult<View, TError>>>(
      environment =>
      {
        // The children run once per environment, and their Writer supplies both the tuple result
        // and the accumulated output.
        var output = children.Reader.Invoke(environment);
        return new Writer<ViewOutput<TOutMessage, TRequest, AppViewOutputValue<AppActions.View, TOutValue>>, FSharpResult<View, TError>>(
          ResultModule.Map(
            FuncConvert.FromFunc<(Unit, (Unit, (Map.View, (Actions.View, (Unit, (Unit, Unit)))))), View>(toView),
            output.Value),
          output.Output);
      });
}
