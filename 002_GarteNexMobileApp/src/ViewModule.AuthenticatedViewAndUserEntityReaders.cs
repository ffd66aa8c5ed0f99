/*
 * Function objects that map the app's view environment (state, location, identity, timestamp and
 * extra value) to a Writer pairing a result with accumulated view output. The constant-writer
 * classes ignore the environment and hand back the Writer they were built with.
 * GetStateForUserEntity projects the environment's State, and LiftStateForUserEntity turns any
 * State reader into a Writer that always succeeds and adds no output. The two readers only hold
 * their inputs: a view description, builder and location reader for the authenticated view, and a
 * key plus unit and State readers for the user entity.
 */
using Microsoft.FSharp.Core;
using System;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using GarteNex.Mobile.App.Shared;
using GarteNex.P;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class AuthenticatedViewReader<TErrorA, TErrorB, TErrorC, TEnvValue, TOutput, TOutputValue>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// View description whose last type argument is WhenNotAuthenticated.View, kept beside
            /// the builder and location reader for the authenticated view result.
            /// </summary>
            public ViewInfo<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                WhenNotAuthenticated.View> valueViewInfo;

            /// <summary>
            /// Builder kept with the view description; like the other fields it is set only by the
            /// constructor here but is not readonly.
            /// </summary>
            public ViewInfo.Builder builder;

            /// <summary>
            /// Reader that yields a Location or a ViewError, together with any view output written
            /// while producing it.
            /// </summary>
            public Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader;

            /// <summary>
            /// Stores its three arguments unchanged and does no validation, so null arguments are
            /// kept as given.
            /// </summary>
            internal AuthenticatedViewReader(
                ViewInfo<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                    WhenNotAuthenticated.View> valueViewInfo,
                ViewInfo.Builder builder,
                Reader<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                    Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                        FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Function that ignores the environment it is applied to and returns a Writer fixed at
        /// construction, with a Unit result.
        /// </summary>
        internal sealed class SkipUnitWriter<TErrorA, TErrorB, TErrorC, TEnvValue, TOutput, TOutputValue>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Writer returned by every Invoke, so any output it carries is emitted again each time
            /// this function is used.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer;

            internal SkipUnitWriter(
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// The environment is never read, so two calls with different locations or identities
            /// give the same Writer instance.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment)
            {
                return writer;
            }
        }

        /// <summary>
        /// Stateless projection from a view environment to its State, so the one shared Instance
        /// can serve every call.
        /// </summary>
        internal sealed class GetStateForUserEntity<TEnvValue>
            : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, State>
        {
            internal GetStateForUserEntity()
            {
            }

            /// <summary>
            /// Returns the environment's State property directly, with no copy and no null check.
            /// </summary>
            public override State Invoke(
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> viewEnvironment)
            {
                return viewEnvironment.State;
            }

            /// <summary>
            /// Static fields belong to each closed generic type, so there is one Instance per
            /// TEnvValue argument.
            /// </summary>
            internal static readonly GetStateForUserEntity<TEnvValue> Instance = new GetStateForUserEntity<TEnvValue>();
        }

        /// <summary>
        /// Function that runs a plain State reader and lifts its value into the Writer-with-result
        /// shape the other view steps return.
        /// </summary>
        internal sealed class LiftStateForUserEntity<TErrorA, TErrorB, TErrorC, TEnvValue, TOutput, TOutputValue>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Reader whose inner function gives a State for an environment; it cannot report a
            /// ViewError.
            /// </summary>
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, State> stateReader;

            internal LiftStateForUserEntity(
                Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, State> stateReader)
            {
                this.stateReader = stateReader;
            }

            /// <summary>
            /// The result is always Ok; no error case of ViewError is ever produced here.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment)
            {
                // Calls the reader's wrapped function. If the reader holds
                // GetStateForUserEntity.Instance, this is just environment.State.
                State state = stateReader.Reader.Invoke(environment);
                // Pairs Ok(state) with the empty output of the ViewOutput monoid, so when this
                // Writer is combined with others it adds nothing to their output. Example: for an
                // environment whose State is s, the result is Ok s with empty output.
                return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(state),
                    Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>>());
            }
        }

        internal sealed partial class UserEntityReader<TErrorA, TErrorB, TErrorC, TEnvValue, TOutput, TOutputValue>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Key whose type is Initiator.Key, held with the two readers for the user entity step.
            /// </summary>
            public Initiator.Key key;

            /// <summary>
            /// Reader with a Unit result; only success or a ViewError and its written output carry
            /// information.
            /// </summary>
            public Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> unitReader;

            /// <summary>
            /// Reader giving the environment's State as an Ok result, the shape
            /// LiftStateForUserEntity produces.
            /// </summary>
            public Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> stateReader;

            /// <summary>
            /// Stores the key and both readers as given; the result type names an EntityInfo with a
            /// string and a versioned MobileUser state.
            /// </summary>
            internal UserEntityReader(
                Initiator.Key key,
                Reader<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                    Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> unitReader,
                Reader<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                    Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                        FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> stateReader)
            {
                this.key = key;
                this.unitReader = unitReader;
                this.stateReader = stateReader;
            }
        }

        /// <summary>
        /// Function that ignores the environment and always returns one Writer whose result is a
        /// versioned MobileUser state or a ViewError.
        /// </summary>
        internal sealed class ConstUserStateWriter<TErrorA, TErrorB, TErrorC, TEnvValue, TOutput, TOutputValue>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Writer returned unchanged by Invoke; whether it holds Ok or Error is decided when it
            /// is built, not when it is called.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer;

            internal ConstUserStateWriter(
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// Returns the stored Writer, so its output and result are the same for every
            /// environment.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment)
            {
                return writer;
            }
        }

        /// <summary>
        /// Function that ignores the environment and returns a Writer with a Unit result fixed at
        /// construction.
        /// </summary>
        internal sealed class ReturnUnitForUserEntity<TErrorA, TErrorB, TErrorC, TEnvValue, TOutput, TOutputValue>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Writer returned on every call; a stored Error result is returned as is every time.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer;

            internal ReturnUnitForUserEntity(
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// The environment is unused; the stored Writer is returned without change.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment)
            {
                return writer;
            }
        }
    }
}
