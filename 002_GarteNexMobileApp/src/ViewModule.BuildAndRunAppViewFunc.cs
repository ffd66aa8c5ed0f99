/*
 * Adapts a view that yields the not-authenticated screen into the app's top-level view result,
 * using F# function objects over a reader of the view environment that returns a writer pairing
 * view output with a result. MapWhenNotAuthenticatedFunc runs the wrapped reader and rewraps its
 * successful WhenNotAuthenticated.View as an ErrorView case through the shared
 * SignInViewToErrorView instance, leaving view errors and output as they were. BuildAppViewFunc
 * defers that mapping behind a unit argument, applying it to an environment captured at
 * construction. ConstantWriterFunc and RunAppViewFunc carry fixed values set elsewhere or at
 * construction, and no type here mutates its fields after construction.
 */
namespace GarteNex.Mobile.App
{
    using System;
    using Microsoft.FSharp.Core;
    using GarteNex.Mobile.App.Shared;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;

    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class ConstantWriterFunc<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TAction, TViewValue>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>
                >
            >
        {
            /// <summary>
            /// Ignores the environment and returns a unchanged, so every invocation yields the same
            /// writer whatever state, location, identity or time the environment carries.
            /// </summary>
            public override Writer<
                ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>
            > Invoke(
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
                a;
        }

        /// <summary>
        /// Lifts a not-authenticated view into the inner result the app view expects, always
        /// choosing the Error side: a view v becomes Error(ErrorView.WhenNotAuthenticated v), never
        /// an Ok identified view.
        /// </summary>
        [Serializable]
        internal sealed class SignInViewToErrorView
            : FSharpFunc<WhenNotAuthenticated.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>
        {
            /// <summary>
            /// Shared singleton; the function holds no state, so one instance serves every mapping
            /// call, including those made by MapWhenNotAuthenticatedFunc.
            /// </summary>
            internal static readonly SignInViewToErrorView Instance = new SignInViewToErrorView();

            internal SignInViewToErrorView()
            {
            }

            /// <summary>
            /// The Ok type argument is only named to fix the result's shape; no value of it is
            /// built here.
            /// </summary>
            public override FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> Invoke(WhenNotAuthenticated.View view) =>
                FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenNotAuthenticated(view));
        }

        /// <summary>
        /// Wraps a reader producing a WhenNotAuthenticated.View result and turns it into a reader
        /// producing the nested app result, so the not-authenticated screen can sit where an
        /// authenticated view or an error view is expected.
        /// </summary>
        [Serializable]
        internal sealed class MapWhenNotAuthenticatedFunc<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TAction, TViewValue>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                    >
                >
            >
        {
            /// <summary>
            /// Source reader whose successful value is the not-authenticated view; it is run once
            /// per Invoke with the given environment.
            /// </summary>
            public Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                    FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>
                >
            > ma;

            internal MapWhenNotAuthenticatedFunc(
                Reader<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                    Writer<
                        ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                        FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>
                    >
                > ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// Result nesting after mapping: the outer result carries view errors, the inner one
            /// chooses between an identified OK view and an ErrorView.
            /// </summary>
            public override Writer<
                ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            > Invoke(
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                // Runs the wrapped reader first, so any output it writes is kept and passed on
                // with the mapped value.
                var valueWriter = ma.Reader.Invoke(environment);
                // Map touches only the Ok case: Ok(v) becomes Ok(Error(WhenNotAuthenticated v)),
                // while Error(e) with a ViewError passes through unchanged. The writer's output is
                // copied over untouched, so mapping never adds or drops view output.
                return
                    new Writer<
                        ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                        FSharpResult<
                            FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                        >
                    >(
                        ResultModule.Map<
                            WhenNotAuthenticated.View,
                            FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                        >(SignInViewToErrorView.Instance, valueWriter.Value),
                        valueWriter.Output
                    );
            }
        }

        /// <summary>
        /// Deferred builder: nothing is evaluated until Invoke is called with unit, and each call
        /// rebuilds the mapped view and reruns the wrapped reader against the captured environment.
        /// </summary>
        [Serializable]
        internal sealed class BuildAppViewFunc<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TAction, TViewValue>
            : FSharpFunc<
                Unit,
                Writer<
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                    >
                >
            >
        {
            /// <summary>
            /// View info whose reader yields the not-authenticated view; its ViewInfo reader is the
            /// source handed to MapWhenNotAuthenticatedFunc.
            /// </summary>
            public ViewInfo<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                WhenNotAuthenticated.View
            > valueViewInfo;

            public ViewInfo.Builder builder;

            /// <summary>
            /// Environment captured at construction; Invoke applies the mapped reader to this
            /// value, not to any environment supplied later.
            /// </summary>
            public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment;

            internal BuildAppViewFunc(
                ViewInfo<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                    WhenNotAuthenticated.View
                > valueViewInfo,
                ViewInfo.Builder builder,
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.environment = environment;
            }

            /// <summary>
            /// The unit argument only triggers evaluation; its value is not read.
            /// </summary>
            public override Writer<
                ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            > Invoke(Unit unitValue)
            {
                // Wraps the source reader in MapWhenNotAuthenticatedFunc and packs it into a view
                // info whose value type is the nested result, so the value type changes from
                // WhenNotAuthenticated.View while the environment, output and error types stay the
                // same.
                var mappedViewInfo =
                    new ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                        ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>
                    >(
                        new Reader<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                            Writer<
                                ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                                FSharpResult<
                                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                                >
                            >
                        >(
                            new MapWhenNotAuthenticatedFunc<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TAction, TViewValue>(valueViewInfo.ViewInfo)
                        )
                    );

                // Applies the mapped reader to the captured environment; for a source writer
                // holding Ok(v) this returns Ok(Error(WhenNotAuthenticated v)) with the source
                // output.
                return mappedViewInfo.ViewInfo.Reader.Invoke(environment);
            }
        }

        [Serializable]
        internal sealed partial class RunAppViewFunc<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TAction, TViewValue>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                    >
                >
            >
        {
            /// <summary>
            /// View info whose reader yields the not-authenticated view, held in the same form
            /// BuildAppViewFunc receives.
            /// </summary>
            public ViewInfo<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                WhenNotAuthenticated.View
            > valueViewInfo;

            /// <summary>
            /// Builder kept alongside the view info; it is set once in the constructor and not
            /// reassigned here.
            /// </summary>
            public ViewInfo.Builder builder;

            /// <summary>
            /// Reader over the same environment and output types whose success value is unit, so it
            /// reports only whether the step succeeded or which ViewError it failed with.
            /// </summary>
            public Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>
                >
            > reader;

            /// <summary>
            /// Stores the three values as given with no checks; a null argument is kept as null.
            /// </summary>
            internal RunAppViewFunc(
                ViewInfo<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                    WhenNotAuthenticated.View
                > valueViewInfo,
                ViewInfo.Builder builder,
                Reader<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                    Writer<
                        ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>,
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>
                    >
                > reader)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }
    }
}
