/*
 * Lifts the readers that build the Survey and Settings views into readers of the combined
 * Actions.View type, so a caller working at the Actions level can run them unchanged. Each map
 * works in two stages. An inner reader runs the child reader and wraps its success value in the
 * matching Actions.View case. An outer reader accepts the parent environment, which carries an
 * ActionsLocation, and rebuilds it with a unit location before delegating. State, identity,
 * current time and the environment value pass through untouched, and the child's writer output is
 * returned as is.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ViewModule
{
    /// <summary>
    /// Adapter for the Survey child view; the output event and output value types already match the
    /// parent's, so only the result and the location slot need converting.
    /// </summary>
    public static class Survey
    {
        /// <summary>
        /// The input reader expects a unit location and yields Actions.Survey.View; the returned
        /// reader expects an ActionsLocation and yields Actions.View, with the error type
        /// unchanged.
        /// </summary>
        public static Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEvent, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValueEvent, TViewError, TError>>>> map<TEnvironmentValue, TValueEvent, TViewError, TError, TOutputEvent, TOutputValue>(
            Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEvent, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.Survey.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValueEvent, TViewError, TError>>>> reader)
        {
            // First stage: same environment type as the child, but the result is retyped to
            // Actions.View.
            var mapped = new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEvent, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValueEvent, TViewError, TError>>>>(
                FuncConvert.FromFunc((ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
                {
                    // The child reader runs exactly once per invocation of the returned reader, so
                    // any outputs it writes appear once.
                    var result = reader.Reader.Invoke(environment);
                    // Result.Map applies NewSurvey only to an Ok value; an Error keeps its
                    // ViewError unchanged. The accumulated Output is copied over without being
                    // inspected or merged.
                    return new Writer<ViewOutput<EntityTarget, TOutputEvent, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValueEvent, TViewError, TError>>>(
                        ResultModule.Map(FuncConvert.FromFunc<Actions.Survey.View, Actions.View>(Actions.View.NewSurvey), result.Value),
                        result.Output);
                }));

            // Second stage: it discards whatever ActionsLocation the parent passes, so the Survey
            // reader never depends on where the parent is positioned.
            return new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEvent, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValueEvent, TViewError, TError>>>>(
                FuncConvert.FromFunc((ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
                    mapped.Reader.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>(
                        environment.State,
                        null,
                        environment.Identity,
                        environment.Now,
                        environment.Value))));
        }
    }

    /// <summary>
    /// Settings counterpart of Survey; the only difference is the Actions.View case used to wrap
    /// the result.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Same shape as Survey.map, with Actions.Settings.View as the child result type.
        /// </summary>
        public static Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEvent, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValueEvent, TViewError, TError>>>> map<TEnvironmentValue, TValueEvent, TViewError, TError, TOutputEvent, TOutputValue>(
            Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEvent, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.Settings.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValueEvent, TViewError, TError>>>> reader)
        {
            // Retypes the child result to Actions.View while keeping the unit-location
            // environment.
            var mapped = new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEvent, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValueEvent, TViewError, TError>>>>(
                FuncConvert.FromFunc((ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
                {
                    // Runs the Settings reader against the unit-location environment built by the
                    // outer stage.
                    var result = reader.Reader.Invoke(environment);
                    // Only a successful result is wrapped with NewSettings; errors and the written
                    // output pass through unchanged.
                    return new Writer<ViewOutput<EntityTarget, TOutputEvent, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValueEvent, TViewError, TError>>>(
                        ResultModule.Map(FuncConvert.FromFunc<Actions.Settings.View, Actions.View>(Actions.View.NewSettings), result.Value),
                        result.Output);
                }));

            // The location slot is filled with null, the runtime value of F# unit, and the other
            // four environment fields are copied across. A new environment is built on every call.
            return new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputEvent, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValueEvent, TViewError, TError>>>>(
                FuncConvert.FromFunc((ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
                    mapped.Reader.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>(
                        environment.State,
                        null,
                        environment.Identity,
                        environment.Now,
                        environment.Value))));
        }
    }
}
