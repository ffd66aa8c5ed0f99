/*
 * Helpers for composing view steps of the agreement screen, where each step is a reader over the
 * view environment that produces a writer holding a result and the view output accumulated so far.
 * ReaderOf turns a C# delegate into the platform Reader type, and the other three helpers build on
 * it. ListenOutput and ClearOutput each invoke the wrapped step once per environment and reshape
 * only its writer, while ReturnWritten ignores the environment entirely. None of them hold state
 * of their own.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;
using AppState = GarteNex.Mobile.App.Shared.State;
using AppIdentity = GarteNex.Mobile.App.Shared.Identity;
using AppEntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using SessionEntityInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>;
using UntypedViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.Agreement;

public static partial class ViewModule
{
    /// <summary>
    /// FuncConvert.FromFunc converts the delegate into an F# function value for the Reader
    /// constructor. The delegate runs only when the resulting reader is invoked, not when it is
    /// built.
    /// </summary>
    private static Reader<TEnvironment, T> ReaderOf<TEnvironment, T>(Func<TEnvironment, T> run) =>
        new(FuncConvert.FromFunc(run));

    // Pairs the session entity of a successful step with the view output the step wrote.
    internal static Reader<ViewEnvironment<AppState, TEntity, AppIdentity, TLocalizer, TContainer>, Writer<ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>, FSharpResult<(SessionEntityInfo, ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>), UntypedViewError>>> ListenOutput<TEntity, TLocalizer, TContainer, TInput, TOther, TView>(
        Reader<ViewEnvironment<AppState, TEntity, AppIdentity, TLocalizer, TContainer>, Writer<ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>, FSharpResult<SessionEntityInfo, UntypedViewError>>> reader) =>
        ReaderOf((ViewEnvironment<AppState, TEntity, AppIdentity, TLocalizer, TContainer> environment) =>
        {
            // The inner step runs with the very environment this reader receives, so it sees the
            // same state, identity and localizer.
            var written = reader.Reader.Invoke(environment);
            // The output is captured before the result is inspected because it is written back in
            // both the error and the success case, so a failing step still passes on what it
            // wrote.
            var output = written.Output;
            // An error passes through unchanged. On success the entity is paired with the output:
            // Ok(entity) with output o becomes Ok((entity, o)), and the writer still carries o as
            // well.
            var result = written.Value.IsError
                ? FSharpResult<(SessionEntityInfo, ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>), UntypedViewError>.NewError(written.Value.ErrorValue)
                : FSharpResult<(SessionEntityInfo, ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>), UntypedViewError>.NewOk((written.Value.ResultValue, output));
            // The Writer constructor takes the result first and the output second, the same order
            // ClearOutput uses.
            return new Writer<ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>, FSharpResult<(SessionEntityInfo, ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>), UntypedViewError>>(result, output);
        });

    // Keeps the result of a step and drops the view output it wrote.
    internal static Reader<ViewEnvironment<AppState, TEntity, AppIdentity, TLocalizer, TContainer>, Writer<ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>, FSharpResult<(SessionEntityInfo, ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>), UntypedViewError>>> ClearOutput<TEntity, TLocalizer, TContainer, TInput, TOther, TView>(
        Reader<ViewEnvironment<AppState, TEntity, AppIdentity, TLocalizer, TContainer>, Writer<ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>, FSharpResult<(SessionEntityInfo, ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>), UntypedViewError>>> reader) =>
        ReaderOf((ViewEnvironment<AppState, TEntity, AppIdentity, TLocalizer, TContainer> environment) =>
            new Writer<ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>, FSharpResult<(SessionEntityInfo, ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>), UntypedViewError>>(
                reader.Reader.Invoke(environment).Value,
                Monoid.Empty<ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>>()));

    // Returns an already computed step whatever the environment.
    internal static Reader<ViewEnvironment<AppState, TEntity, AppIdentity, TLocalizer, TContainer>, Writer<ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>, TResult>> ReturnWritten<TEntity, TLocalizer, TContainer, TInput, TOther, TView, TResult>(
        Writer<ViewOutput<AppEntityTarget, TInput, AppViewOutputValue<TOther, TView>>, TResult> written) =>
        ReaderOf((ViewEnvironment<AppState, TEntity, AppIdentity, TLocalizer, TContainer> _) => written);
}
