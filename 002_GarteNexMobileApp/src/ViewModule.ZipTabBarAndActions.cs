/*
 * Closure classes that build the app's view pipeline as F# functions. Most of them derive from
 * FSharpFunc, take a ViewEnvironment of state, location, identity, time and app value, and return
 * a Writer that pairs a ViewOutput with a Result whose error is a ViewError. The two return-writer
 * closures lift a Writer that is already computed into that environment-taking shape.
 * IdentifyReaderResult runs a reader that yields Unit and, on success, uses BuildOkView to turn
 * its captured identity, body and tab bar into an Identified OkView. Every closure is Serializable
 * and holds its inputs in public fields rather than receiving them at call time, so callers build
 * a closure first and invoke it later.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class RunBuilderReader<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>
        : FSharpFunc<
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    FSharpValueOption<Actions.View>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >
        >
    {
        /// <summary>
        /// ViewInfo builder captured at construction. The field is public and mutable, so any code
        /// holding the closure can replace it before the closure runs.
        /// </summary>
        public ViewInfo.Builder builder;

        /// <summary>
        /// Reader over the same environment as this closure, with the same ViewOutput type, but it
        /// yields a Location on success instead of an optional Actions.View. Both share the
        /// ViewError error type, so a failure from this reader fits this closure's result type
        /// without conversion.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    Location,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >
        > reader;

        /// <summary>
        /// Stores both inputs as given, with no checks. The constructor is internal, so only this
        /// assembly can create the closure.
        /// </summary>
        internal RunBuilderReader(
            ViewInfo.Builder builder,
            Reader<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        Location,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                    >
                >
            > reader
        )
        {
            this.builder = builder;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed partial class ZipTabBarAndActions<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>
        : FSharpFunc<
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >
        >
    {
        /// <summary>
        /// Reader that yields the tab bar. TabBar.View is the first item of the ValueTuple this
        /// closure's result carries on success.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    TabBar.View,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >
        > tabBarReader;

        /// <summary>
        /// Reader that yields the optional actions view, the second item of the returned tuple. Its
        /// ValueNone is a successful result, distinct from a ViewError failure.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    FSharpValueOption<Actions.View>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >
        > actionsReader;

        /// <summary>
        /// Both readers share the environment, ViewOutput and ViewError types with this closure, so
        /// their Writer outputs have one type and an error from either fits this closure's result
        /// unchanged.
        /// </summary>
        internal ZipTabBarAndActions(
            Reader<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        TabBar.View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                    >
                >
            > tabBarReader,
            Reader<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        FSharpValueOption<Actions.View>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                    >
                >
            > actionsReader
        )
        {
            this.tabBarReader = tabBarReader;
            this.actionsReader = actionsReader;
        }
    }

    /// <summary>
    /// Constant reader. Invoke ignores the environment and returns the Writer given at
    /// construction, the same instance on every call, so its output and its Unit-or-error result
    /// are fixed when the closure is built. For example, a writer holding Ok(()) and some output is
    /// returned exactly as is, whatever location, identity or time the environment carries.
    /// </summary>
    [Serializable]
    internal sealed class ReturnWriterFirst<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>
        : FSharpFunc<
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >
        >
    {
        /// <summary>
        /// The Writer returned by every Invoke. Because the field is public and mutable, replacing
        /// it changes what every later call returns.
        /// </summary>
        public Writer<
            ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<
                Unit,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
            >
        > writer;

        internal ReturnWriterFirst(
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            > writer
        )
        {
            this.writer = writer;
        }

        /// <summary>
        /// Does no work and allocates nothing; the environment argument exists only to satisfy the
        /// FSharpFunc signature.
        /// </summary>
        public override Writer<
            ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<
                Unit,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
            >
        > Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment
        ) => writer;
    }

    /// <summary>
    /// Same behaviour as ReturnWriterFirst, as a separate class with identical generic parameters.
    /// Invoke returns the stored Writer and never reads the environment.
    /// </summary>
    [Serializable]
    internal sealed class ReturnWriterSecond<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>
        : FSharpFunc<
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >
        >
    {
        /// <summary>
        /// The Writer returned by every Invoke; it is public and mutable, like the field in
        /// ReturnWriterFirst.
        /// </summary>
        public Writer<
            ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<
                Unit,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
            >
        > writer;

        internal ReturnWriterSecond(
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            > writer
        )
        {
            this.writer = writer;
        }

        /// <summary>
        /// Returns the stored instance itself, so a caller that runs the closure repeatedly gets
        /// the same Writer each time.
        /// </summary>
        public override Writer<
            ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<
                Unit,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
            >
        > Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment
        ) => writer;
    }

    /// <summary>
    /// Mapping function that IdentifyReaderResult passes to ResultModule.Map. It receives the Unit
    /// success value of a reader, ignores it, and packages the captured body and tab bar into an
    /// OkView tagged with the identity.
    /// </summary>
    [Serializable]
    internal sealed class BuildOkView
        : FSharpFunc<Unit, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>
    {
        /// <summary>
        /// Identity that Identified attaches to the OkView; it is not checked or altered.
        /// </summary>
        public AuthenticatedIdentity identity;

        public Body.View body;

        public TabBar.View tabBar;

        internal BuildOkView(AuthenticatedIdentity identity, Body.View body, TabBar.View tabBar)
        {
            this.identity = identity;
            this.body = body;
            this.tabBar = tabBar;
        }

        /// <summary>
        /// Builds a new OkView on each call and always returns Ok, so this function never produces
        /// the inner ErrorView case. The nested result type only matches what IdentifyReaderResult
        /// declares.
        /// </summary>
        public override FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> Invoke(Unit unit)
        {
            var okView = new OkView(body, tabBar);
            return FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>
                .NewOk(new Identified<AuthenticatedIdentity, OkView>(identity, okView));
        }
    }

    /// <summary>
    /// Runs a reader that yields Unit and, on success, replaces that Unit with Ok of an Identified
    /// OkView built from the captured identity, body and tab bar. The result is nested: ViewError
    /// is on the outside and ErrorView on the inside.
    /// </summary>
    [Serializable]
    internal sealed class IdentifyReaderResult<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>
        : FSharpFunc<
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >
        >
    {
        public AuthenticatedIdentity identity;

        public Body.View body;

        public TabBar.View tabBar;

        /// <summary>
        /// Reader run with the incoming environment on each Invoke. Its Output is passed through to
        /// the returned Writer unchanged.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >
        > reader;

        internal IdentifyReaderResult(
            AuthenticatedIdentity identity,
            Body.View body,
            TabBar.View tabBar,
            Reader<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        Unit,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                    >
                >
            > reader
        )
        {
            this.identity = identity;
            this.body = body;
            this.tabBar = tabBar;
            this.reader = reader;
        }

        public override Writer<
            ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<
                FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
            >
        > Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment
        )
        {
            // Calls the reader exactly once. Both its Value and its Output come from this single
            // call, so any output it records is not duplicated.
            var r = reader.Reader.Invoke(environment);
            // Result.Map calls BuildOkView only when r.Value is Ok, so an Error of ViewError
            // passes through unchanged and no OkView is allocated. The reader's Output is kept in
            // both cases. For example, Ok(()) becomes Ok(Ok(Identified(identity, OkView(body,
            // tabBar)))), while Error(e) stays Error(e).
            return new Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >(
                ResultModule.Map<
                    Unit,
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >(
                    new BuildOkView(identity, body, tabBar),
                    r.Value
                ),
                r.Output
            );
        }
    }

    [Serializable]
    internal sealed partial class IdentifyTabBarResult<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>
        : FSharpFunc<
            ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>,
            Writer<
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            >
        >
    {
        /// <summary>
        /// Identity captured ahead of time. The result type wraps an Identified of
        /// AuthenticatedIdentity and OkView, the same shape BuildOkView produces.
        /// </summary>
        public AuthenticatedIdentity identity;

        /// <summary>
        /// ViewInfo builder captured with the other inputs; like the other fields it is public and
        /// mutable.
        /// </summary>
        public ViewInfo.Builder builder;

        /// <summary>
        /// Body view captured ahead of time. The argument pair supplies the tab bar, and
        /// IdentifyReaderResult, whose result type matches this closure's, builds an OkView from a
        /// body and a tab bar.
        /// </summary>
        public Body.View body;

        /// <summary>
        /// Environment stored as a field rather than passed in. This closure's argument is the tab
        /// bar and optional actions pair, not a ViewEnvironment, so any environment it needs has to
        /// be captured before it is invoked.
        /// </summary>
        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment;
    }
}
