/*
 * Builds a view description that reads the view environment and yields written view output,
 * together with either a view error or a nested result holding an identified authenticated view or
 * an error view. It first lifts a reader of the environment's identity into a view step. It then
 * hands that step's view, together with the shared view-info builder, to the root-screen step that
 * produces the final value.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    public static ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TActionView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError, TThrowable, TDecisionView>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> infoForViewContentResult<TEnvironmentValue, TAction, TActionView, TError, TThrowable, TDecisionView>()
    {
        var builder = ViewInfoBuilder.viewInfo;
        // The lambda only projects env.Identity; FuncConvert wraps it so the F# Reader type can
        // hold it as an F# function.
        var identity = new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Identity>(
            FuncConvert.FromFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Identity>(env => env.Identity));
        // IdentityReaderAsViewStep gives the plain identity reader the full Reader-of-Writer step
        // shape, with Identity as the success type, so it fits alongside the other view steps.
        var identityInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TActionView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError, TThrowable, TDecisionView>, Identity>(
            new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TActionView>>, FSharpResult<Identity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError, TThrowable, TDecisionView>>>>(
                new IdentityReaderAsViewStep<TError, TThrowable, TDecisionView, TEnvironmentValue, TAction, TActionView>(identity)));
        var identityView = identityInfo.ViewInfo;
        // The outer FSharpResult carries ViewError failures. The inner one is part of the success
        // value, so an ErrorView counts as a successful view outcome, distinct from a ViewError
        // failure.
        return new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TActionView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError, TThrowable, TDecisionView>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
            new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TActionView>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError, TThrowable, TDecisionView>>>>(
                new RootViewScreenForSessionOrUser<TError, TThrowable, TDecisionView, TEnvironmentValue, TActionView, TAction>(builder, identityView)));
    }
}
