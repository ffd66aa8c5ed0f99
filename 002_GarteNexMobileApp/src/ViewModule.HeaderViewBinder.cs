/*
 * Provides function objects that carry captured values into the header's view pipeline. Each one
 * produces a Writer that collects ViewOutput next to either a success value or a ViewError.
 * HeaderViewBinder, once applied to a Header.View, chains three ViewInfo readers: one asks the
 * environment for its app value, one builds a Unit step on top of it, and the last combines the
 * header view with the stored sign-in result. It then runs that chain against the environment
 * captured at construction. HeaderReaderBinder and RenderHeaderWithSignInResult only hold their
 * captured values in public fields set by their constructors.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Curried function object: the builder, sign-in result and environment are supplied up front,
    /// and the Header.View arrives later as the function argument to Invoke.
    /// </summary>
    internal sealed class HeaderViewBinder<TAction, TErrorKey, TErrorState, TState, TOutputState, TKey>
        : FSharpFunc<
            Header.View,
            Writer<
                ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
                FSharpResult<
                    ValueTuple<Header.View, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>>>>
    {
        public ViewInfo.Builder builder;

        /// <summary>
        /// Sign-in outcome: Ok holds an OkView identified by an authenticated identity, and Error
        /// holds an ErrorView. Invoke passes it unchanged into IndexReaderFunc.
        /// </summary>
        public FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView> result;

        /// <summary>
        /// Environment that the whole reader chain is run against in Invoke. Its last type argument
        /// carries the app-specific value that the GetEnvironmentValue reader extracts.
        /// </summary>
        public ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                               Shared.AppViewEnvironmentValue<TState>> environment;

        /// <summary>
        /// Only stores its arguments; no reader is built or run until Invoke is called.
        /// </summary>
        internal HeaderViewBinder(
            ViewInfo.Builder builder,
            FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView> result,
            ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                            Shared.AppViewEnvironmentValue<TState>> environment)
        {
            this.builder = builder;
            this.result = result;
            this.environment = environment;
        }

        /// <summary>
        /// Builds the reader chain from the innermost step outward, because each step's constructor
        /// needs the ViewInfo of the step before it. Only the outermost reader is actually
        /// executed.
        /// </summary>
        public override Writer<
            ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
            FSharpResult<
                ValueTuple<Header.View, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>>>
            Invoke(Header.View headerView)
        {
            // Builder instance handed to EnvironmentValueReaderFunc when the Unit step is created.
            var viewInfoBuilder = ViewInfoBuilder.viewInfo;

            // Plain Reader that maps the environment to its app value through the singleton
            // GetEnvironmentValue. Its result is a bare value rather than a Writer, so by itself
            // it cannot emit output or report a ViewError.
            var environmentValueReader =
                new Reader<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                                    Shared.AppViewEnvironmentValue<TState>>,
                    Shared.AppViewEnvironmentValue<TState>>(
                    ViewModule.GetEnvironmentValue<TState>.Instance);

            // Lifts the plain reader, through AskEnvironmentValue, into a ViewInfo whose reader
            // returns a Writer over a Result. This gives it the same output and error types as the
            // other steps, so they can be composed.
            var environmentValueInfo =
                new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                                    Shared.AppViewEnvironmentValue<TState>>,
                    ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>,
                    Shared.AppViewEnvironmentValue<TState>>(
                    new Reader<
                        ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                                        Shared.AppViewEnvironmentValue<TState>>,
                        Writer<
                            ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
                            FSharpResult<
                                Shared.AppViewEnvironmentValue<TState>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>>>>(
                        new ViewModule.AskEnvironmentValue<TAction, TErrorKey, TErrorState, TState, TOutputState, TKey>(
                            environmentValueReader)));

            // Step whose success type is Unit, built from the builder and the environment-value
            // step. Because its result carries no data, it can only contribute Writer output or a
            // ViewError, not a value.
            var unitInfo =
                new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                                    Shared.AppViewEnvironmentValue<TState>>,
                    ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>,
                    Unit>(
                    new Reader<
                        ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                                        Shared.AppViewEnvironmentValue<TState>>,
                        Writer<
                            ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
                            FSharpResult<
                                Unit,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>>>>(
                        new ViewModule.EnvironmentValueReaderFunc<TAction, TErrorKey, TErrorState, TState, TOutputState, TKey>(
                            viewInfoBuilder, environmentValueInfo.ViewInfo)));

            // Outermost step: IndexReaderFunc receives the sign-in result, the incoming header
            // view and the Unit step. Its reader's success type is the header view paired with the
            // sign-in result, which matches Invoke's return type.
            var headerInfo =
                new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                                    Shared.AppViewEnvironmentValue<TState>>,
                    ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>,
                    ValueTuple<Header.View, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>>(
                    new Reader<
                        ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                                        Shared.AppViewEnvironmentValue<TState>>,
                        Writer<
                            ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
                            FSharpResult<
                                ValueTuple<Header.View, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>>>>(
                        new ViewModule.IndexReaderFunc<TAction, TErrorKey, TErrorState, TState, TOutputState, TKey>(
                            result, headerView, unitInfo.ViewInfo)));

            // Runs the composed reader against the captured environment and returns the resulting
            // Writer as is, so nothing here inspects the Result or stops early on an Error.
            return headerInfo.ViewInfo.Reader.Invoke(environment);
        }
    }

    internal sealed partial class HeaderReaderBinder<TAction, TErrorKey, TErrorState, TState, TOutputState, TKey>
        : FSharpFunc<
            ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                            Shared.AppViewEnvironmentValue<TState>>,
            Writer<
                ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
                FSharpResult<
                    ValueTuple<Header.View, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>>>>
    {
        public ViewInfo.Builder builder;

        /// <summary>
        /// Sign-in result held next to the reader; this class's output type pairs a Header.View
        /// with a value of exactly this type.
        /// </summary>
        public FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView> result;

        /// <summary>
        /// Given the environment, yields a Writer whose success is a lone Header.View and whose
        /// failure is a ViewError. Unlike this class's own output, that success value has no
        /// sign-in result attached.
        /// </summary>
        public Reader<
            ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                            Shared.AppViewEnvironmentValue<TState>>,
            Writer<
                ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
                FSharpResult<
                    Header.View,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>>>> reader;

        /// <summary>
        /// Stores the three captured values and does nothing else.
        /// </summary>
        internal HeaderReaderBinder(
            ViewInfo.Builder builder,
            FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView> result,
            Reader<
                ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                                Shared.AppViewEnvironmentValue<TState>>,
                Writer<
                    ViewOutput<Shared.EntityTarget, TKey, Shared.AppViewOutputValue<Actions.View, TOutputState>>,
                    FSharpResult<
                        Header.View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>>>> reader)
        {
            this.builder = builder;
            this.result = result;
            this.reader = reader;
        }
    }

    internal sealed partial class RenderHeaderWithSignInResult<d, e, f, a, c, b>
        : FSharpFunc<
            ValueTuple<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Shared.Header.Output>,
            Writer<
                ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                FSharpResult<
                    ValueTuple<Header.View, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Builder captured together with the environment. The sign-in result and the
        /// Shared.Header.Output are not stored; they arrive together as the tuple argument of this
        /// function.
        /// </summary>
        public ViewInfo.Builder builder;

        /// <summary>
        /// Environment captured at construction, with the same State, Location, Identity and
        /// DateTimeOffset slots as the environments in the other two classes.
        /// </summary>
        public ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                               Shared.AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// Stores only the builder and the environment; the tuple with the sign-in result and
        /// header output is supplied later as the function argument.
        /// </summary>
        internal RenderHeaderWithSignInResult(
            ViewInfo.Builder builder,
            ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                            Shared.AppViewEnvironmentValue<a>> environment)
        {
            this.builder = builder;
            this.environment = environment;
        }
    }
}
