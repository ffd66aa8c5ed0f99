/*
 * Builds the signed-out screen with an optional actions panel. OptionalActionView turns an
 * optional Actions.View into a writer through WriteOptionalActions and wraps it in
 * ConstantRootUnitWriter inside a Reader. It runs UnitViewReader with that reader on its captured
 * environment. UnitViewReader runs the reader, ignores its Unit value, and then invokes
 * DeferredIdentifiedView built from valueViewInfo, builder and the same environment.
 * WriteOptionalActions sends ValueSome(v) to WriteActions(v) and turns ValueNone into Ok Unit with
 * the monoid's empty output. IdentifiedViewMapper holds a reader that yields a
 * WhenNotAuthenticated.View.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class IdentifiedViewMapper<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput>
    {
        /// <summary>
        /// Reads from an environment with a plain Identity, which may not be signed in, and yields
        /// the signed-out view or a view error.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> ma;

        /// <summary>
        /// Only stores the reader; nothing runs here.
        /// </summary>
        internal IdentifiedViewMapper(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> ma) => this.ma = ma;
    }

    /// <summary>
    /// Runs the unit step (the actions panel written, or nothing), then the signed-out view as the
    /// WhenNotAuthenticated error screen.
    /// </summary>
    internal sealed partial class UnitViewReader<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput>
    {
        /// <summary>
        /// The first step's Unit value is discarded. A new DeferredIdentifiedView is built from
        /// this call's environment and invoked with null for Unit.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            Then(reader.Reader.Invoke(environment), _ => new DeferredIdentifiedView<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput>(valueViewInfo, builder, environment).Invoke(null));
    }

    /// <summary>
    /// Writes the actions panel of the location, if any, as the output's Actions, then shows the
    /// signed-out view.
    /// </summary>
    internal sealed partial class OptionalActionView<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput>
    {
        /// <summary>
        /// WriteOptionalActions runs once per call, and ConstantRootUnitWriter receives its result.
        /// UnitViewReader then runs on the captured environment field, not on anything derived from
        /// the actions argument.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(FSharpValueOption<Actions.View> actions) =>
            new UnitViewReader<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput>(valueViewInfo, builder,
                new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                    new ConstantRootUnitWriter<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput>(WriteOptionalActions<TOutput, TOutputValue, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(actions)))).Invoke(environment);
    }

    /// <summary>
    /// Writes an actions panel, if there is one, as the output's Actions; none writes nothing.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, TError>> WriteOptionalActions<b, c, TError>(FSharpValueOption<Actions.View> actions) =>
        actions.IsSome
            ? WriteActions<b, c, TError>(actions.Item)
            : new(FSharpResult<Unit, TError>.NewOk(null), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
}
