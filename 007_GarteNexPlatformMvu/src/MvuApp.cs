/*
 * Runs a model-view-update loop as an observable: commands pushed in through OnNext reach the
 * command handlers, whose events feed the store. Store state is combined with location, identity,
 * a time tick and an environment value into environments, and each environment is evaluated into a
 * Run that subscribers receive. ObservableSubscribe wires the pipeline. It builds a published run
 * stream, then attaches the observer, expiry timers, redirects, entity-target tracking and command
 * handlers, and only then connects. Expiry timers loop back into the environment stream through a
 * subject, so a view is run again when its output expires. Entity targets named in each output are
 * diffed from run to run, and a target stays online through IEntityOnline until it leaves the
 * output.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using static Fills.FillsObservableExtensions;
using static Fills.FillsVOptionExtensions;
using Unit = System.Reactive.Unit;

namespace GarteNex.Platform.Mvu;


public abstract partial class MvuApp<
    TState,
    TEvent,
    TStateEvent,
    TLocation,
    TIdentity,
    TEnvironmentValue,
    TEntityTarget,
    TOutLocation,
    TOutValue,
    TError,
    TView,
    TCommand,
    TMvuApp
>
    : ISubject<TCommand, MvuApp<
        TState,
        TEvent,
        TStateEvent,
        TLocation,
        TIdentity,
        TEnvironmentValue,
        TEntityTarget,
        TOutLocation,
        TOutValue,
        TError,
        TView,
        TCommand,
        TMvuApp
    >.Run>
    where TStateEvent : IStateEvent<TState, TEvent, TStateEvent>
    where TOutValue : IMonoid<TOutValue>
    where TMvuApp : MvuApp<
        TState,
        TEvent,
        TStateEvent,
        TLocation,
        TIdentity,
        TEnvironmentValue,
        TEntityTarget,
        TOutLocation,
        TOutValue,
        TError,
        TView,
        TCommand,
        TMvuApp
    >
{
    #region System

    private readonly ILogger logger;
    /// <summary>
    /// Receives commands from OnNext, OnError and OnCompleted; each command handler gets a
    /// synchronized view of it when ObservableSubscribe runs.
    /// </summary>
    private readonly Subject<TCommand> commandsSubject = new();
    private readonly ViewInfo viewInfo;
    private readonly Store<TState, TEvent, TStateEvent> store;
    private readonly IEntityOnline<TEntityTarget, TState, TEvent> entityOnline;
    private readonly IEnumerable<ICommandHandler<TCommand, TEvent>> commandHandlers;
    private readonly IObservable<TLocation> locations;
    private readonly IObservable<TIdentity> identities;
    private readonly IObservable<TEnvironmentValue> environmentValues;
    private readonly IInfrastructure infrastructure;
    /// <summary>
    /// Built once in the constructor, and every Subscribe call goes through it.
    /// </summary>
    private readonly IObservable<Run> observable;

    /// <summary>
    /// The trailing F# unit parameter only makes this signature differ from the protected
    /// constructor that takes the same nine arguments; both callers pass null for it.
    /// </summary>
    private MvuApp(
        ILogger<TMvuApp> logger,
        ViewInfo viewInfo,
        Store<TState, TEvent, TStateEvent> store,
        IEntityOnline<TEntityTarget, TState, TEvent> entityOnline,
        IEnumerable<ICommandHandler<TCommand, TEvent>> commandHandlers,
        IObservable<TLocation> locations,
        IObservable<TIdentity> identities,
        IObservable<TEnvironmentValue> environmentValues,
        IInfrastructure infrastructure,
        Microsoft.FSharp.Core.Unit unit
    )
    {
        this.logger = logger;
        this.viewInfo = viewInfo;
        this.store = store;
        this.entityOnline = entityOnline;
        this.commandHandlers = commandHandlers;
        this.locations = locations;
        this.identities = identities;
        this.environmentValues = environmentValues;
        this.infrastructure = infrastructure;
        // Create passes this instance as state to a static lambda, so no closure is allocated;
        // ObservableSubscribe runs when the wrapped source is subscribed, and the result is passed
        // through ShareReplay(1).
        observable = Fills.FillsObservable
            .Create(this, static (@this, observer) => @this.ObservableSubscribe(observer), Fills.Hint.Of<Run>())
            .ShareReplay(1);
    }

    /// <summary>
    /// Takes the nested types and converts each with an explicit cast to the general interface kept
    /// in the fields; an argument whose runtime type does not implement that interface throws
    /// InvalidCastException here.
    /// </summary>
    protected MvuApp(
        ILogger<TMvuApp> logger,
        ViewInfo viewInfo,
        MvuApp<
            TState,
            TEvent,
            TStateEvent,
            TLocation,
            TIdentity,
            TEnvironmentValue,
            TEntityTarget,
            TOutLocation,
            TOutValue,
            TError,
            TView,
            TCommand,
            TMvuApp
        >.Store store,
        MvuApp<
            TState,
            TEvent,
            TStateEvent,
            TLocation,
            TIdentity,
            TEnvironmentValue,
            TEntityTarget,
            TOutLocation,
            TOutValue,
            TError,
            TView,
            TCommand,
            TMvuApp
        >.IEntityOnline entityOnline,
        IEnumerable<
            MvuApp<
                TState,
                TEvent,
                TStateEvent,
                TLocation,
                TIdentity,
                TEnvironmentValue,
                TEntityTarget,
                TOutLocation,
                TOutValue,
                TError,
                TView,
                TCommand,
                TMvuApp
            >.ICommandHandler
        > commandHandlers,
        MvuApp<
            TState,
            TEvent,
            TStateEvent,
            TLocation,
            TIdentity,
            TEnvironmentValue,
            TEntityTarget,
            TOutLocation,
            TOutValue,
            TError,
            TView,
            TCommand,
            TMvuApp
        >.ILocations locations,
        MvuApp<
            TState,
            TEvent,
            TStateEvent,
            TLocation,
            TIdentity,
            TEnvironmentValue,
            TEntityTarget,
            TOutLocation,
            TOutValue,
            TError,
            TView,
            TCommand,
            TMvuApp
        >.IIdentities identities,
        MvuApp<
            TState,
            TEvent,
            TStateEvent,
            TLocation,
            TIdentity,
            TEnvironmentValue,
            TEntityTarget,
            TOutLocation,
            TOutValue,
            TError,
            TView,
            TCommand,
            TMvuApp
        >.IEnvironmentValues environmentValues,
        MvuApp<
            TState,
            TEvent,
            TStateEvent,
            TLocation,
            TIdentity,
            TEnvironmentValue,
            TEntityTarget,
            TOutLocation,
            TOutValue,
            TError,
            TView,
            TCommand,
            TMvuApp
        >.IInfrastructure infrastructure
    ) : this(
        logger,
        viewInfo,
        (Store<TState, TEvent, TStateEvent>)store,
        (IEntityOnline<TEntityTarget, TState, TEvent>)entityOnline,
        (IEnumerable<ICommandHandler<TCommand, TEvent>>)commandHandlers,
        (IObservable<TLocation>)locations,
        (IObservable<TIdentity>)identities,
        (IObservable<TEnvironmentValue>)environmentValues,
        infrastructure,
        null
    )
    { }

    protected MvuApp(
        ILogger<TMvuApp> logger,
        ViewInfo viewInfo,
        Store<TState, TEvent, TStateEvent> store,
        IEntityOnline<TEntityTarget, TState, TEvent> entityOnline,
        IEnumerable<ICommandHandler<TCommand, TEvent>> commandHandlers,
        IObservable<TLocation> locations,
        IObservable<TIdentity> identities,
        IObservable<TEnvironmentValue> environmentValues,
        IInfrastructure infrastructure
    ) : this(
        logger,
        viewInfo,
        store,
        entityOnline,
        commandHandlers,
        locations,
        identities,
        environmentValues,
        infrastructure,
        null
    )
    { }


    #endregion

    #region ISubject<TCommand, Run> implementation

    /// <summary>
    /// A command pushed before the pipeline is subscribed reaches no command handler, because a
    /// Subject keeps no history.
    /// </summary>
    public void OnNext(TCommand value) => commandsSubject.OnNext(value);

    public void OnError(Exception error) => commandsSubject.OnError(error);

    public void OnCompleted() => commandsSubject.OnCompleted();

    #endregion

    #region IObservable<Run> implementation

    public IDisposable Subscribe(IObserver<Run> observer) => observable.Subscribe(observer);

    #endregion

    #region IDisposable

    /// <summary>
    /// Only the command subject is disposed here; subscribed pipelines end when their subscriptions
    /// are disposed, and OnNext after this call throws ObjectDisposedException.
    /// </summary>
    public void Dispose() => commandsSubject.Dispose();

    #endregion


    #region Observable

    /// <summary>
    /// Order matters: every consumer of runs subscribes before runs.Connect(), so none of them
    /// misses the first Run; connecting earlier could let an early run reach only some consumers.
    /// </summary>
    private IDisposable ObservableSubscribe(IObserver<Run> observer)
    {
        // Built with Cons, so the list enumerates newest first, and the composite disposes the
        // connection before the subscriptions that depend on it.
        var disposables = FSharpList<IDisposable>.Empty;
        try
        {
            // Each inner observable is a timer for the latest run's expiration;
            // CreateRunsObservable switches over them, so a newer run drops the previous run's
            // pending timer.
            var nowSignals = PrependDisposable(ref disposables, new Subject<IObservable<long>>());
            var runs = CreateRunsObservable(nowSignals);

            PrependDisposable(ref disposables, runs.Subscribe(observer));

            // A run whose output carries an expiration schedules one timer; when it fires, the
            // combined environment stream emits again with a fresh timestamp and the view is
            // evaluated anew. A run without an expiration pushes Empty, which still cancels an
            // older timer.
            PrependDisposable(ref disposables, runs
                .Select(static run =>
                    {
                        var expirationAndZero = run.Output.Expiration.Item;
                        return expirationAndZero.TryGetValue(out var expiration)
                            ? Observable.Timer(expiration)
                            : Observable.Empty<long>();
                    })
                .Subscribe(nowSignals));

            // Switch disposes the previous redirect when a newer run arrives, and FromAsync
            // cancels its token on disposal, so only the latest redirect keeps running; a failed
            // redirect is logged and swallowed so it does not end this subscription.
            PrependDisposable(ref disposables, runs
                .Select(this, static (@this, run) =>
                {
                    var redirectLocationAndZero = run.Output.RedirectLocation.Item;
                    return redirectLocationAndZero.TryGetValue(out var redirectLocation)
                        ? Observable
                            .FromAsync(cancellationToken => @this.infrastructure.RedirectToLocation(redirectLocation, cancellationToken))
                            .Catch<Unit, Exception>(e =>
                            {
                                @this.logger.LogError(e, "RedirectToLocation redirectLocation {RedirectLocation}", redirectLocation);
                                return Observable.Empty<Unit>();
                            })
                        : Observable.Empty<Unit>();
                })
                .Switch()
                .Subscribe());

            // Entity-target events go into the store, whose state feeds back into the environment
            // stream.
            PrependDisposable(ref disposables, CreateEntityTargetsObservable(runs).Subscribe(store));

            // Each handler's Setup receives the synchronized command stream, so commands reach it
            // one at a time, and its returned observables are merged with those of every other
            // handler. Concat with Never keeps the store from receiving OnCompleted when all
            // handlers finish; errors are logged and still passed on to the store.
            PrependDisposable(ref disposables, commandHandlers
                .ToObservable()
                .Select(commandsSubject.Synchronize(), static (commandsSubject, commandHandler) => Observable.Merge(commandHandler.Setup(commandsSubject)))
                .Merge()
                .Concat(Observable.Never<TEvent>())
                .Do(_ => {}, error => logger.LogError(error, "commandHandlers"))
                .Subscribe(store));

            PrependDisposable(ref disposables, runs.Connect());
            
            return new CompositeDisposable(disposables);
        }
        catch (Exception exception)
        {
            // If wiring fails partway, everything subscribed so far is disposed before the
            // exception is logged and rethrown.
            using var _ = new CompositeDisposable(disposables);
            logger.LogError(exception, nameof(ObservableSubscribe));
            throw;
        }
    }

    /// <summary>
    /// Returns its argument, so a disposable can be registered and used in one expression.
    /// </summary>
    private static TDisposable PrependDisposable<TDisposable>(ref FSharpList<IDisposable> disposables, TDisposable disposable) where TDisposable : IDisposable
    {
        disposables = FSharpList<IDisposable>.Cons(disposable, disposables);
        return disposable;
    }

    /// <summary>
    /// CombineLatest emits only after each of its five sources has produced a value, and prepending
    /// 0 to the tick stream keeps the first environment from waiting on a timer. The tick value
    /// itself is dropped: it only forces a new combination, whose Timestamp becomes the
    /// environment's time.
    /// </summary>
    private IConnectableObservable<Run> CreateRunsObservable(Subject<IObservable<long>> nowSignals)
    {
        var environments = infrastructure
            .EnvironmentsSelector(((IObservable<TState>)store)
                .CombineLatest(
                    locations,
                    identities,
                    nowSignals.Switch().Prepend(0),
                    environmentValues,
                    (state, location, identity, _, value) => (state, location, identity, value)
                )
                .Timestamp()
                .Select(timestamped =>
                {
                    var ((state, location, identity, value), timestamp) = timestamped;
                    return new Environment(new ViewEnvironment<TState, TLocation, TIdentity, DateTimeOffset, TEnvironmentValue>(
                        state,
                        location,
                        identity,
                        timestamp,
                        value
                    ));
                })
            )
            .Do(_ => { }, error => logger.LogError(error, "environments"));
        
        // Publish makes every consumer in ObservableSubscribe share one evaluation of the views;
        // the caller connects it.
        var runs = infrastructure
            .RunsSelector(viewInfo, environments)
            .Do(_ => {}, error => logger.LogError(error, "runs"))
            .Publish();
        return runs;
    }

    /// <summary>
    /// Scan state for CreateEntityTargetsObservable. This is carried because the scan lambda is
    /// static, and Signals holds the lazy diff for the latest run.
    /// </summary>
    private readonly record struct EntityTargetsAccumulate(
        MvuApp<
            TState,
            TEvent,
            TStateEvent,
            TLocation,
            TIdentity,
            TEnvironmentValue,
            TEntityTarget,
            TOutLocation,
            TOutValue,
            TError,
            TView,
            TCommand,
            TMvuApp
        > This,
        HashSet<TEntityTarget> PreviousSet,
        IEnumerable<Identified<TEntityTarget, FSharpValueOption<EntityTargetSignal>>> Signals
    );


    /// <summary>
    /// Carries the app and the state of the run that brought a target online, so the static
    /// selector can call entityOnline with that state.
    /// </summary>
    private readonly record struct EntityTargetSignal(
        MvuApp<
            TState,
            TEvent,
            TStateEvent,
            TLocation,
            TIdentity,
            TEnvironmentValue,
            TEntityTarget,
            TOutLocation,
            TOutValue,
            TError,
            TView,
            TCommand,
            TMvuApp
        > This,
        TState State
    );

    /// <summary>
    /// Per-target resource that lives as long as a group. WhenOffline replays one item, so a
    /// subscriber that arrives after the target went offline still sees the signal.
    /// </summary>
    private readonly record struct EntityTargetGroupResource(
        MvuApp<
            TState,
            TEvent,
            TStateEvent,
            TLocation,
            TIdentity,
            TEnvironmentValue,
            TEntityTarget,
            TOutLocation,
            TOutValue,
            TError,
            TView,
            TCommand,
            TMvuApp
        > This,
        TEntityTarget EntityTarget,
        IObservable<FSharpValueOption<EntityTargetSignal>> EntityTargetSignalOptions,
        ReplaySubject<Unit> WhenOffline
    ) : IDisposable
    {
        public void Dispose() => WhenOffline.Dispose();
    }

    /// <summary>
    /// Diffs two target sets into removals (ValueNone) and additions (ValueSome carrying the
    /// current state); targets in both sets yield nothing. Example: previous {A, B} and current {B,
    /// C} yield (A, none), then (C, some). The sequence is lazy, which holds here because each run
    /// builds a new set and neither set is changed afterwards.
    /// </summary>
    private static IEnumerable<Identified<TEntityTarget, FSharpValueOption<EntityTargetSignal>>> EntityTargetSignals(
        EntityTargetSignal signal,
        HashSet<TEntityTarget> previous,
        HashSet<TEntityTarget> current
    )
    {
        // Removals
        foreach (var entityTarget in previous)
        {
            if (!current.Contains(entityTarget))
            {
                var option = FSharpValueOption<EntityTargetSignal>.ValueNone;
                yield return Identified.OfValues(entityTarget, option);
            }
        }
        // Additions
        foreach (var entityTarget in current)
        {
            if (!previous.Contains(entityTarget))
            {
                var option = FSharpValueOption<EntityTargetSignal>.NewValueSome(signal);
                yield return Identified.OfValues(entityTarget, option);
            }
        }
    }

    public readonly record struct Environment(
        ViewEnvironment<
            TState,
            TLocation,
            TIdentity,
            DateTimeOffset,
            TEnvironmentValue
        > Value
    );

    /// <summary>
    /// Wraps the view definition; Run evaluates it for one environment and packs the environment,
    /// the produced output and the view result into a Run.
    /// </summary>
    public readonly record struct ViewInfo(
        Mvu.ViewInfo<
            ViewEnvironment<
                TState,
                TLocation,
                TIdentity,
                DateTimeOffset,
                TEnvironmentValue
            >, 
            ViewOutput<TEntityTarget, TOutLocation, TOutValue>, 
            TError, 
            TView
        > Value
    )
    {
        public Run Run(Environment environment)
        {
            var (result, output) = Mvu.ViewInfo.Run(Value, environment.Value);
            return new Run(environment.Value, output, result);
        }
    }

    /// <summary>
    /// One evaluation: the environment it used, the output that drives expiry, redirects and entity
    /// targets, and the view or the error.
    /// </summary>
    public readonly record struct Run(
        ViewEnvironment<
            TState,
            TLocation,
            TIdentity,
            DateTimeOffset,
            TEnvironmentValue
        > Environment,
        ViewOutput<TEntityTarget, TOutLocation, TOutValue> Output,
        FSharpResult<TView, TError> Result
    );

    #endregion
    #region Infrastructure

    /// <summary>
    /// Concrete store type taken by the protected constructor; it adds no members.
    /// </summary>
    public sealed class Store : Store<TState, TEvent, TStateEvent>;

    /// <summary>
    /// Base for hosts: only RedirectToLocation must be supplied, and both selectors have defaults.
    /// </summary>
    public abstract class Infrastructure : IInfrastructure
    {
        public abstract Task RedirectToLocation(TOutLocation location, CancellationToken cancellationToken);

        public virtual IObservable<Environment> EnvironmentsSelector(IObservable<Environment> environments) => environments;

        /// <summary>
        /// By default the view is evaluated with ViewInfo.Run on the environments that
        /// SelectSampled passes through, with viewInfo given as state to the static lambda.
        /// </summary>
        public virtual IObservable<Run> RunsSelector(ViewInfo viewInfo, IObservable<Environment> runs) => runs.SelectSampled(viewInfo, static (e, run) => e.Run(run));
    }

    /// <summary>
    /// Groups are keyed by target, and a group closes on that target's removal signal, so a target
    /// that is added again later opens a new group and goes online again. Within a group, Do raises
    /// WhenOffline when the group completes, and each addition calls WhenOnline with that run's
    /// state. Switch then drops the earlier WhenOnline stream, and events from all targets are
    /// merged for the store.
    /// </summary>
    private IObservable<TEvent> CreateEntityTargetsObservable(IObservable<Run> runs) =>
        runs
            .Scan(new EntityTargetsAccumulate(this, [], []), static (accumulate, run) =>
            {
                // The Scan seed has an empty previous set, so every target in the first run's
                // output counts as an addition.
                var current = run.Output.EntityTargets.Item.ToHashSet();
                var signals = EntityTargetSignals(new EntityTargetSignal(accumulate.This, run.Environment.State), accumulate.PreviousSet, current);
                return accumulate with { PreviousSet = current, Signals = signals };
            })
            .SelectMany(static accumulate => accumulate.Signals.ToObservable())
            .GroupByUntil(
                Identified.KeyOf,
                Identified.ValueOf,
                static group =>
                    group
                        .Where(static option => option.IsValueNone)
            )
            .Select(this, static (@this, group) => Observable.Using(
                () => new EntityTargetGroupResource(@this, group.Key, group, new ReplaySubject<Unit>(1)),
                resource => resource.EntityTargetSignalOptions
                    .Do(_ => { }, error => resource.This.logger.LogError(error, "CreateEntityTargetsObservable EntityTarget {EntityTarget}", resource.EntityTarget), () => resource.WhenOffline.OnNext(Unit.Default))
                    .Where(option => option.IsValueSome)
                    .Select(resource, static (resource, signalOption) => signalOption.Value.This.entityOnline.WhenOnline(resource.EntityTarget, signalOption.Value.State, resource.WhenOffline))
                    .Switch()
            ))
            .Merge()
            .Do(static _ => { }, error => logger.LogError(error, nameof(CreateEntityTargetsObservable)));

    #endregion

    #region IInfrastructure

    /// <summary>
    /// Hooks a host supplies: reshaping environments, turning environments into runs, and
    /// performing a redirect that is cancelled when a newer run replaces it.
    /// </summary>
    public interface IInfrastructure
    {
        IObservable<Environment> EnvironmentsSelector(IObservable<Environment> environments);
        IObservable<Run> RunsSelector(ViewInfo viewInfo, IObservable<Environment> runs);
        Task RedirectToLocation(TOutLocation location, CancellationToken cancellationToken);
    }
    #endregion
}
