/*
 * Builds the map page's view from the shared application state by reading the geolocation
 * sub-state and reducing it to an optional acquired position. info first wraps the geolocation
 * lookup as a child view, then maps toView over that child's result, so the map view's output and
 * any error come straight from the child.
 */
namespace GarteNex.Mobile.App.Pages.Main.Map;

using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AcquiredGeolocation = GarteNex.Shared.AcquiredGeolocation;

public static class ViewModule
{
  public static ViewInfo<
    ViewEnvironment<Shared.State, TMessage, TData, TTime, TValue>,
    TOutput,
    TError,
    View> info<TMessage, TData, TTime, TValue, TOutput, TError>() where TOutput : IMonoid<TOutput>
  {
    // Projects the environment onto its shared geolocation state, and no other part of the
    // environment is read.
    var geolocation = new Reader<ViewEnvironment<Shared.State, TMessage, TData, TTime, TValue>, Shared.Geolocation.State>(
      FuncConvert.FromFunc<ViewEnvironment<Shared.State, TMessage, TData, TTime, TValue>, Shared.Geolocation.State>(
        environment => environment.State.Geolocation));

    // Lifts the projection into the Reader-Writer-Result shape; the result is always Ok and the
    // output is the monoid's empty value, so this step never fails and emits nothing.
    var geolocationInfo = new ViewInfo<ViewEnvironment<Shared.State, TMessage, TData, TTime, TValue>, TOutput, TError, Shared.Geolocation.State>(
      new Reader<ViewEnvironment<Shared.State, TMessage, TData, TTime, TValue>, Writer<TOutput, FSharpResult<Shared.Geolocation.State, TError>>>(
        FuncConvert.FromFunc<ViewEnvironment<Shared.State, TMessage, TData, TTime, TValue>, Writer<TOutput, FSharpResult<Shared.Geolocation.State, TError>>>(
          environment =>
            new Writer<TOutput, FSharpResult<Shared.Geolocation.State, TError>>(
              FSharpResult<Shared.Geolocation.State, TError>.NewOk(geolocation.Reader.Invoke(environment)),
              Monoid.Empty<TOutput>()))));

    var children = geolocationInfo.ViewInfo;

    return new ViewInfo<ViewEnvironment<Shared.State, TMessage, TData, TTime, TValue>, TOutput, TError, View>(
      new Reader<ViewEnvironment<Shared.State, TMessage, TData, TTime, TValue>, Writer<TOutput, FSharpResult<View, TError>>>(
        FuncConvert.FromFunc<ViewEnvironment<Shared.State, TMessage, TData, TTime, TValue>, Writer<TOutput, FSharpResult<View, TError>>>(
          environment =>
          {
            var output = children.Reader.Invoke(environment);
            // An Error from the child would stay an Error and toView would not run, while the
            // child's output is passed on unchanged.
            return new Writer<TOutput, FSharpResult<View, TError>>(
              ResultModule.Map(FuncConvert.FromFunc<Shared.Geolocation.State, View>(toView), output.Value),
              output.Output);
          })));
  }

  static View toView(Shared.Geolocation.State state)
  {
    var command = state.Command;
    // Yields ValueNone both when there is no command and when the command has no last successful
    // result, so the view cannot tell these two cases apart.
    if (command.IsNone)
      return new View(FSharpValueOption<AcquiredGeolocation>.ValueNone);

    var lastOk = command.Item.EntityInfo.LastOk;
    return new View(
      lastOk.IsNone
        ? FSharpValueOption<AcquiredGeolocation>.ValueNone
        : FSharpValueOption<AcquiredGeolocation>.NewValueSome(lastOk.Item.Item.Geolocation));
  }
}
