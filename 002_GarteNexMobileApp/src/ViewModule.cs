/*
 * Builds the view computations for a content area whose value is an F# result. One yields Ok with
 * the rendered body and its tab bar; the other yields Error with a view chosen from a supplied
 * value. Both compose their steps with the shared ViewInfoBuilder.viewInfo builder, using Bind and
 * Return. The continuations are F# function values made with FSharpFunc.FromConverter, so each
 * step receives the value produced by the step before it.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using ActionsView = GarteNex.Mobile.App.Actions.View;
using BodyView = GarteNex.Mobile.App.Body.View;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Produces an Ok result that pairs the given identity with the rendered body and the tab bar
    /// built from the output that body wrote (Render). It never produces Error, so TResultError
    /// only has to match the caller's expected result type.
    /// </summary>
    public static ViewInfo<
        ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
        ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputState>>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
        FSharpResult<Identified<TIdentity, OkView>, TResultError>>
        infoForViewContentResultOk<TIdentity, TEnvironmentValue, TOutput, TOutputState, TError1, TError2, TError3, TResultError>(TIdentity identity)
    {
        // The same builder is captured by the continuation and handed to Render, so the nested
        // steps are composed with the same builder as this outer one.
        var builder = ViewInfoBuilder.viewInfo;
        // The body is instantiated with DateTimeOffset as its time type and with exactly the
        // result's error type. This lets it be bound directly in this computation without
        // converting its environment or errors.
        var bodyInfo = Body.ViewModule.info<DateTimeOffset, TEnvironmentValue, TOutput, TOutputState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>();
        // Listening pairs the body with the output it emitted. Without it only the body would
        // reach the lambda and the tab bar could not be built from the output.
        var listenedBodyInfo = ViewInfo.listen(bodyInfo);
        // Bind hands the (body, output) pair to the continuation. Generate then supplies the
        // current environment to a new Render, which is built from the identity captured from this
        // method's argument and the shared builder. Render is invoked with that pair, and what it
        // returns is the final value of the whole view.
        return builder.Bind(
            listenedBodyInfo,
            FSharpFunc<
                ValueTuple<BodyView, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputState>>>,
                ViewInfo<
                    ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputState>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                    FSharpResult<Identified<TIdentity, OkView>, TResultError>>>.FromConverter(
                bodyWithOutput => ViewInfo.Generate<
                    ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputState>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                    FSharpResult<Identified<TIdentity, OkView>, TResultError>>(
                    environment => new Render<TIdentity, TEnvironmentValue, TError1, TError2, TError3, TOutput, TOutputState, TResultError>(identity, builder, environment)
                        .Invoke(bodyWithOutput))));
    }

    /// <summary>
    /// Produces an Error result. The value computed by valueViewInfo is mapped through viewSelector
    /// and wrapped with NewError, so the Ok side is never filled and TOk is fixed only by the
    /// caller's expected type. For example, if valueViewInfo yields a value v and viewSelector maps
    /// v to an error view e, the result is Error e. The environment, output and error types of
    /// valueViewInfo pass through unchanged.
    /// </summary>
    public static ViewInfo<
        ViewEnvironment<TState, Location, TIdentity, TNow, AppViewEnvironmentValue<TEnvironmentValue>>,
        ViewOutput<TTarget, TOutput, AppViewOutputValue<ActionsView, TOutputState>>,
        TError,
        FSharpResult<TOk, TErrorView>>
        infoForViewContentResultError<TValue, TErrorView, TState, TIdentity, TNow, TEnvironmentValue, TTarget, TOutput, TOutputState, TError, TOk>(
            FSharpFunc<TValue, TErrorView> viewSelector,
            ViewInfo<
                ViewEnvironment<TState, Location, TIdentity, TNow, AppViewEnvironmentValue<TEnvironmentValue>>,
                ViewOutput<TTarget, TOutput, AppViewOutputValue<ActionsView, TOutputState>>,
                TError,
                TValue> valueViewInfo)
    {
        var builder = ViewInfoBuilder.viewInfo;
        var locationReader = new Reader<ViewEnvironment<TState, Location, TIdentity, TNow, AppViewEnvironmentValue<TEnvironmentValue>>, Location>(
            FSharpFunc<ViewEnvironment<TState, Location, TIdentity, TNow, AppViewEnvironmentValue<TEnvironmentValue>>, Location>.FromConverter(
                environment => environment.Location));
        // ofReader lifts a plain read of the environment into a ViewInfo, so it can be sequenced
        // with the same builder as the other steps.
        var locationInfo = ViewInfo.ofReader<
            ViewEnvironment<TState, Location, TIdentity, TNow, AppViewEnvironmentValue<TEnvironmentValue>>,
            ViewOutput<TTarget, TOutput, AppViewOutputValue<ActionsView, TOutputState>>,
            TError,
            Location>(locationReader);
        // The location step is bound first and valueViewInfo second. Return then wraps the
        // selected error view as the final value without reading the environment again.
        return builder.Bind(
            locationInfo,
            FSharpFunc<
                Location,
                ViewInfo<
                    ViewEnvironment<TState, Location, TIdentity, TNow, AppViewEnvironmentValue<TEnvironmentValue>>,
                    ViewOutput<TTarget, TOutput, AppViewOutputValue<ActionsView, TOutputState>>,
                    TError,
                    FSharpResult<TOk, TErrorView>>>.FromConverter(
                _ => builder.Bind(
                    valueViewInfo,
                    FSharpFunc<
                        TValue,
                        ViewInfo<
                            ViewEnvironment<TState, Location, TIdentity, TNow, AppViewEnvironmentValue<TEnvironmentValue>>,
                            ViewOutput<TTarget, TOutput, AppViewOutputValue<ActionsView, TOutputState>>,
                            TError,
                            FSharpResult<TOk, TErrorView>>>.FromConverter(
                        value => builder.Return<
                            ViewEnvironment<TState, Location, TIdentity, TNow, AppViewEnvironmentValue<TEnvironmentValue>>,
                            ViewOutput<TTarget, TOutput, AppViewOutputValue<ActionsView, TOutputState>>,
                            TError,
                            FSharpResult<TOk, TErrorView>>(
                            FSharpResult<TOk, TErrorView>.NewError(viewSelector.Invoke(value)))))));
    }
}
