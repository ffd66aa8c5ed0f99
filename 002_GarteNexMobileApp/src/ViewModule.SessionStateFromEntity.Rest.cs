/*
 * Provides two bases for the root view's steps and named constant and sequencing steps for a
 * session state read from an entity. ConstantStep ignores its environment and returns a writer
 * fixed at construction. SequenceStep runs a Unit-result reader and then a value reader on the
 * same environment, and returns the second's result. The constant classes differ only in name and
 * in whether their writer holds a SessionState or a Unit result. OutdatedFlagThenSession pairs a
 * reset reader with a cache reader through SequenceStep.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using SessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

public static partial class ViewModule
{
    /// <summary>
    /// A step that returns the same writer in every environment; the constant steps of the
    /// root view's chains derive from it.
    /// </summary>
    [Serializable]
    internal abstract class ConstantStep<TEnvironment, TWritten> : FSharpFunc<TEnvironment, TWritten>
    {
        /// <summary>
        /// Every call returns this value as is; nothing in the class copies or rebuilds it, so each
        /// Invoke hands out the same writer instance.
        /// </summary>
        public TWritten written;

        protected ConstantStep(TWritten written) => this.written = written;

        /// <summary>
        /// The environment is ignored, which lets a precomputed writer stand wherever an
        /// environment-taking step is expected.
        /// </summary>
        public override TWritten Invoke(TEnvironment environment) => written;
    }

    internal sealed partial class SessionStateFromEntityInfo<d, e, f, a, b, c>
    {
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal SessionStateFromEntityInfo(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) => this.environment = environment;
    }

    /// <summary>
    /// OkSessionBesideError, OkSessionWithoutError, FailedSession and AbsentSession share one
    /// shape: each hands ConstantStep a writer whose result is a SessionState or a ViewError. None
    /// looks at that writer, so the result each yields is decided entirely by its caller.
    /// </summary>
    internal sealed class OkSessionBesideError<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);

    internal sealed class OkSessionWithoutError<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);

    internal sealed class FailedSession<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);

    internal sealed class AbsentSession<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);

    /// <summary>
    /// Unlike the four classes above, its writer carries a Unit result, the same result type as the
    /// first step of SequenceStep.
    /// </summary>
    internal sealed class OutdatedSessionFlag<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);

    /// <summary>
    /// The reset output, then the cached state.
    /// </summary>
    internal sealed class OutdatedFlagThenSession<d, e, f, a, b, c>(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reset, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> cache)
        : SequenceStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, SessionState>(reset, cache);

    /// <summary>
    /// Runs the first step and, when it succeeds, the second; the outputs of both are kept in that
    /// order. The sequencing steps of the root view's chains derive from it.
    /// </summary>
    [Serializable]
    internal abstract class SequenceStep<TEnvironment, TOutput, TError, TValue> : FSharpFunc<TEnvironment, Writer<TOutput, FSharpResult<TValue, TError>>>
        where TOutput : IMonoid<TOutput>
    {
        /// <summary>
        /// Invoke drops its Unit value, so this step affects the result only through its writer.
        /// </summary>
        public Reader<TEnvironment, Writer<TOutput, FSharpResult<Unit, TError>>> first;
        /// <summary>
        /// When the step completes, its TValue or TError is what Invoke returns.
        /// </summary>
        public Reader<TEnvironment, Writer<TOutput, FSharpResult<TValue, TError>>> second;

        protected SequenceStep(Reader<TEnvironment, Writer<TOutput, FSharpResult<Unit, TError>>> first, Reader<TEnvironment, Writer<TOutput, FSharpResult<TValue, TError>>> second)
        {
            this.first = first;
            this.second = second;
        }

        /// <summary>
        /// Both readers get the same environment. The second is invoked only inside the
        /// continuation, so it never runs before the first has produced its writer. For example,
        /// reset yielding Ok () and cache yielding Ok state gives Ok state.
        /// </summary>
        public override Writer<TOutput, FSharpResult<TValue, TError>> Invoke(TEnvironment environment) =>
            Then(first.Reader.Invoke(environment), _ => second.Reader.Invoke(environment));
    }
}
