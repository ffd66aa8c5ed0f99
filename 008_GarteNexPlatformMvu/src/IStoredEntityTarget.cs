/*
 * Builds a lazy view step for a stored entity target from a key. A caller-supplied function turns
 * the key into one action, which is placed alone in a view output. That output is wrapped into a
 * constant reader that ignores the environment and always succeeds with unit. A second reader
 * pulls the environment's State with an empty output. Both readers and the key are handed to
 * EntityViewFunc, whose reader becomes the result.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
namespace GarteNex.Platform.Mvu;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class IStoredEntityTarget
{
    /// <summary>
    /// Takes three arguments. The action is computed here, once per call, not each time the
    /// returned reader runs against an environment.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    public static ViewInfo<
        ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
        ViewOutput<TAction, TPersistenceAction, TChanges>,
        TError, EntityInfo<TEntity, TEntityState>
    >viewInfoOf <StoredEntityTarget, TKey, TEnv, TEntityTarget, TEntity, TEntityState,
        TAction, TCatalogue, TUiState, TDomain, TPersistence, TPersistenceAction, TChanges, TError
    >(
        StoredEntityTarget tStoredEntityTarget,  TKey key,
        [InlineIfLambda]
        FSharpFunc<TKey, TAction> entityTargetFunc
    )
    where StoredEntityTarget: IStoredEntityTarget<TKey, TEnv,TEntityTarget, TEntity, TEntityState, StoredEntityTarget>
    where TChanges : IMonoid<TChanges>
    {
        // The function is invoked exactly once. Every later run of the returned reader reuses this
        // same action value.
        var initialValue = entityTargetFunc.Invoke(key);
        // Monoid.Empty supplies the neutral output used as a template below and, in
        // ReaderWriterFunc, as the output of the environment read.
        var emptyOutput = Monoid.Empty<ViewOutput<TAction, TPersistenceAction, TChanges>>();
        // Every field except the action list comes from the monoid's empty value, so this output
        // holds exactly one action and nothing else. For example, a key mapped to action A gives
        // an action list of [A], with empty expiration, flag, redirect and value.
        var output = new ViewOutput<TAction, TPersistenceAction, TChanges>(
            emptyOutput.Expiration,
            MList<TAction>.NewMList(ImmutableList.Create<TAction>(initialValue)),
            emptyOutput.ConnectivityIssues,
            emptyOutput.RedirectLocation,
            emptyOutput.Value);
        // Null is how compiled F# represents the unit value, so this writer pairs unit with the
        // single-action output.
        var told = new Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, Unit>(null, output);
        // Lifts the unit value into an Ok result so the writer fits the ViewInfo error channel.
        // This result is never an Error, and the single-action output is carried over unchanged.
        var justAStoredEntityTargetError = new Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<Unit, TError>>(
            FSharpResult<Unit, TError>.NewOk(told.Value), told.Output);

        // Running this reader against any environment yields the same writer instance, so it
        // contributes the one action and nothing depends on the environment.
        var tellInfo = new ViewInfo<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            ViewOutput<TAction, TPersistenceAction, TChanges>, TError, Unit
        >(new Reader<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<Unit, TError>>
        >(new ConstantWriterFunc<TEnv, TAction, TCatalogue, TUiState, TDomain, TPersistence, TPersistenceAction, TChanges, TError>(justAStoredEntityTargetError)));

        // Wraps the shared stateless projection that reads ViewEnvironment.State.
        var envReader = new Reader<ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>, TEnv>(
            EnvironmentValueFunc<TEnv, TCatalogue, TUiState, TDomain, TPersistence>.Instance);
        // Reading the environment always gives Ok(State) with an empty output. Combined with
        // tellInfo, the key's action is therefore recorded only once.
        var env = new ViewInfo<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            ViewOutput<TAction, TPersistenceAction, TChanges>, TError, TEnv
        >(new Reader<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<TEnv, TError>>
        >(new ReaderWriterFunc<TEnv, TAction, TCatalogue, TUiState, TDomain, TPersistence, TPersistenceAction, TChanges, TError>(envReader)));

        // Only the readers held by the two ViewInfo values are passed on, together with the key.
        return new ViewInfo<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            ViewOutput<TAction, TPersistenceAction, TChanges>, TError, EntityInfo<TEntity, TEntityState>
        >(new Reader<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<EntityInfo<TEntity, TEntityState>, TError>>
        >(new EntityViewFunc<StoredEntityTarget, TKey, TEnv, TEntityTarget, TEntity, TEntityState,
            TAction, TCatalogue, TUiState, TDomain, TPersistence, TPersistenceAction, TChanges, TError>(key, tellInfo.ViewInfo, env.ViewInfo)));
    }

    /// <summary>
    /// Reader body that discards its environment argument and returns a prebuilt writer.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriterFunc<TEnv, TAction, TCatalogue, TUiState, TDomain, TPersistence, TPersistenceAction, TChanges, TError>
        : FSharpFunc<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<Unit, TError>>>
        where TChanges : IMonoid<TChanges>
    {
        /// <summary>
        /// Set once by the constructor. Every Invoke returns this same object rather than a copy.
        /// </summary>
        public Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<Unit, TError>> Writer;

        internal ConstantWriterFunc(Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<Unit, TError>> writer)
        {
            Writer = writer;
        }

        public override Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<Unit, TError>> Invoke(
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence> _)
        {
            // The parameter is deliberately ignored, so results do not vary with the environment.
            return Writer;
        }
    }

    /// <summary>
    /// Projection from a view environment to its State.
    /// </summary>
    [Serializable]
    internal sealed class EnvironmentValueFunc<TEnv, TCatalogue, TUiState, TDomain, TPersistence>
        : FSharpFunc<ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>, TEnv>
    {
        /// <summary>
        /// The class holds no fields, so one shared instance serves every caller with these type
        /// arguments.
        /// </summary>
        internal static readonly EnvironmentValueFunc<TEnv, TCatalogue, TUiState, TDomain, TPersistence> Instance =
            new EnvironmentValueFunc<TEnv, TCatalogue, TUiState, TDomain, TPersistence>();

        internal EnvironmentValueFunc()
        {
        }

        public override TEnv Invoke(ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence> viewEnvironment)
        {
            // The result is State alone. The catalogue, UI, domain and persistence parts are not
            // read.
            return viewEnvironment.State;
        }
    }

    /// <summary>
    /// Adapts a plain reader into the writer-and-result shape that ViewInfo expects.
    /// </summary>
    [Serializable]
    internal sealed class ReaderWriterFunc<TEnv, TAction, TCatalogue, TUiState, TDomain, TPersistence, TPersistenceAction, TChanges, TError>
        : FSharpFunc<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<TEnv, TError>>>
        where TChanges : IMonoid<TChanges>
    {
        /// <summary>
        /// The wrapped reader whose underlying function is run on each Invoke.
        /// </summary>
        public Reader<ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>, TEnv> Reader;

        internal ReaderWriterFunc(Reader<ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>, TEnv> reader)
        {
            Reader = reader;
        }

        public override Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<TEnv, TError>> Invoke(
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence> environment)
        {
            // Runs the wrapped function against the given environment. Here that is the State
            // projection.
            TEnv value = Reader.Reader.Invoke(environment);
            // The result is always Ok, and a fresh empty output is built on each call, so this
            // step adds no actions, redirects or changes.
            return new Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<TEnv, TError>>(
                FSharpResult<TEnv, TError>.NewOk(value),
                Monoid.Empty<ViewOutput<TAction, TPersistenceAction, TChanges>>());
        }
    }

    [Serializable]
    internal sealed partial class EntityViewFunc<StoredEntityTarget, TKey, TEnv, TEntityTarget, TEntity, TEntityState,
        TAction, TCatalogue, TUiState, TDomain, TPersistence, TPersistenceAction, TChanges, TError>
        : FSharpFunc<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<EntityInfo<TEntity, TEntityState>, TError>>>
        where StoredEntityTarget : IStoredEntityTarget<TKey, TEnv, TEntityTarget, TEntity, TEntityState, StoredEntityTarget>
        where TChanges : IMonoid<TChanges>
    {
        /// <summary>
        /// The key given to viewInfoOf, kept for evaluating the entity view.
        /// </summary>
        public TKey key;

        /// <summary>
        /// Reader yielding Ok(unit) plus the single-action output built from the key.
        /// </summary>
        public Reader<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<Unit, TError>>> UnitReader;

        /// <summary>
        /// Reader yielding Ok of the environment's State with an empty output.
        /// </summary>
        public Reader<
            ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
            Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<TEnv, TError>>> ValueReader;

        internal EntityViewFunc(
            TKey key,
            Reader<
                ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
                Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<Unit, TError>>> unitReader,
            Reader<
                ViewEnvironment<TEnv, TCatalogue, TUiState, TDomain, TPersistence>,
                Writer<ViewOutput<TAction, TPersistenceAction, TChanges>, FSharpResult<TEnv, TError>>> valueReader)
        {
            // All three values are stored as given, without checks, so a null key or reader passes
            // through unchanged.
            this.key = key;
            UnitReader = unitReader;
            ValueReader = valueReader;
        }
    }
}
