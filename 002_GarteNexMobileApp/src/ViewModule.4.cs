using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
namespace GarteNex.Mobile.App{
public static partial class ViewModule
{
    /// <summary>
    /// Root view: reads the shared state, derives an optional location and turns it into the
    /// top-level View.
    /// </summary>
    public static ViewInfo<
        ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset,
            AppViewEnvironmentValue<Unit>>,
        ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
        View
    > info()
    {
        var viewInfo = ViewInfoBuilder.viewInfo;
        aotWorkaround();

        // Runs on every environment given to the view and has no side effects.
        var locationReader = new Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset,
                AppViewEnvironmentValue<Unit>>,
            FSharpValueOption<Location>>(
            FSharpFunc<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset,
                    AppViewEnvironmentValue<Unit>>,
                    FSharpValueOption<Location>>
                .FromConverter(
                    environment =>
                    {
                        var state = State.ValueGet(environment.Value);
                        // Without a T2 value in the state there is no model to take a location
                        // from, so the result is None.
                        if (!State.HasT2(state)) return FSharpValueOption<Location>.None;

                        var model = State.T2Get(state);
                        // A model that is itself a location page yields None, so this reader only
                        // reports a location for non-location pages.
                        if (Body.View.isLocation(model)) return FSharpValueOption<Location>.None;

                        var currentState = State.ValueGet(environment.Value);
                        var currentModel = State.HasT2(currentState) ? State.T2Get(currentState) : null;
                        // The location takes the model's head path; reaching here means the state
                        // held a T2 value, so the model was found.
                        return FSharpValueOption<Location>.Some(new Location(currentModel?.Head.path, 0L));
                    }));

        var locationInfo = new ViewInfo<
            ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
            FSharpValueOption<Location>
        >(new Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
                FSharpResult<FSharpValueOption<Location>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
            FSharpFunc<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                    Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
                        FSharpResult<FSharpValueOption<Location>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
                .FromConverter(
                    environment => new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
                        FSharpResult<FSharpValueOption<Location>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(
                        FSharpResult<FSharpValueOption<Location>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>
                            .NewOk(locationReader.Reader.Invoke(environment)),
                        ViewOutput.empty<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>()))));

        var location = locationInfo.ViewInfo;

        return new ViewInfo<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
            ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, 
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, View
        >(new Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
                FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
            FSharpFunc<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
                    Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
                        FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
                .FromConverter(
                    environment =>
                    {
                        var written = location.Reader.Invoke(environment);
                        var result = written.Value;
                        // An error is rebuilt with the same value under the View result type; only
                        // a success is wrapped in a new View.
                        var view = result.IsError
                            ? FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>
                                .NewError(result.ErrorValue)
                            : FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>
                                .NewOk(new View(result.ResultValue));

                        // The output written by the location step is forwarded as is, so
                        // navigation output is not dropped when the result is wrapped.
                        return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
                            FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(
                            view,
                            written.Output);
                    })));
    }
}}
