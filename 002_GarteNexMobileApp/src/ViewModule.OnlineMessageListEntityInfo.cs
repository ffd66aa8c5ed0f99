/*
 * Builds the small function objects that make up a view computation over the app's view
 * environment. Each step reads the environment and returns a writer that pairs a result (Ok or a
 * view error) with view output, and outputs are combined as steps are chained. Getter singletons
 * take one field, the current time or the state, out of the environment. Lift classes run a plain
 * reader of such a field and wrap its value as Ok with an empty output, so it can be chained with
 * steps that may fail or write output. Return classes ignore the environment and hand back a
 * writer fixed at construction, while OnlineMessageListEntityInfo captures a message list key
 * together with a unit step and a state step.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class LiftIdentity<TView, TInvalidState, TFetchError, TCommandError, TCommand, TOutput>
            : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>,
                Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>>
        {
            /// <summary>
            /// Runs the identity reader held in ma against the environment and wraps the identity
            /// it returns as Ok. The output is the monoid's empty value, so combining it with the
            /// outputs of other steps adds nothing. This step itself never produces an error
            /// result.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>
                Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>> environment)
            {
                // The identity is taken as the reader returns it, with no check here, so whatever
                // the reader yields becomes the Ok value.
                AuthenticatedIdentity identity = ma.Reader.Invoke(environment);
                // Same Ok-plus-empty-output shape as LiftNow and LiftStateForMessageList,
                // differing only in the Ok value's type.
                return new Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>(
                    FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>.NewOk(identity),
                    Monoid.Empty<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>>());
            }
        }

        /// <summary>
        /// Reader body that takes the current time out of the environment. It holds no fields, so
        /// one shared instance per TView is enough.
        /// </summary>
        internal sealed class GetNow<TView>
            : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>, DateTimeOffset>
        {
            /// <summary>
            /// Static fields are per closed generic type, so GetNow&lt;A&gt; and GetNow&lt;B&gt;
            /// each get their own instance.
            /// </summary>
            internal static readonly GetNow<TView> Instance = new GetNow<TView>();

            internal GetNow()
            {
            }

            public override DateTimeOffset Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>> viewEnvironment)
            {
                // Returns the time carried by the environment instead of reading the clock. Every
                // step evaluated against the same environment therefore sees the same time.
                return viewEnvironment.Now;
            }
        }

        /// <summary>
        /// Turns a reader of the current time into a step of the view computation, whose result can
        /// only be Ok.
        /// </summary>
        internal sealed class LiftNow<TView, TInvalidState, TFetchError, TCommandError, TCommand, TOutput>
            : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>,
                Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>>
        {
            /// <summary>
            /// Reader whose inner Reader function is invoked on every call. It is set by the
            /// constructor.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>, DateTimeOffset> reader;

            internal LiftNow(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>, DateTimeOffset> reader)
            {
                this.reader = reader;
            }

            public override Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>
                Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>> environment)
            {
                // The time comes through the wrapped reader, not from environment.Now directly, so
                // any reader that yields a DateTimeOffset can be lifted this way.
                DateTimeOffset now = reader.Reader.Invoke(environment);
                // Ok with empty output. Lifting adds nothing to the combined output and cannot
                // turn into an error.
                return new Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>(
                    FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>.NewOk(now),
                    Monoid.Empty<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>>());
            }
        }

        /// <summary>
        /// Constant step. Whatever environment it is given, it returns the same writer it was built
        /// with, both the unit result and the output.
        /// </summary>
        internal sealed class ReturnUnitForMessageList<TView, TInvalidState, TFetchError, TCommandError, TCommand, TOutput>
            : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>,
                Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>>
        {
            public Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>> writer;

            internal ReturnUnitForMessageList(Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>> writer)
            {
                // Stored as given. Any error or output already in this writer is kept and replayed
                // on every call.
                this.writer = writer;
            }

            public override Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>
                Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>> _)
            {
                // The environment is ignored. The stored writer is returned unchanged, so its
                // output is contributed again each time the step runs.
                return writer;
            }
        }

        /// <summary>
        /// Reader body that takes the state out of the environment. It holds no fields, so a single
        /// Instance per TView is shared.
        /// </summary>
        internal sealed class GetStateForMessageList<TView>
            : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>, State>
        {
            internal static readonly GetStateForMessageList<TView> Instance = new GetStateForMessageList<TView>();

            internal GetStateForMessageList()
            {
            }

            public override State Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>> viewEnvironment)
            {
                // Reads the state at evaluation time, not when the step was built. A step built
                // once sees whatever state the environment carries when it runs.
                return viewEnvironment.State;
            }
        }

        /// <summary>
        /// Lifts a plain reader of the state into a step with an Ok result and empty output, in the
        /// same way LiftNow does for the time.
        /// </summary>
        internal sealed class LiftStateForMessageList<TView, TInvalidState, TFetchError, TCommandError, TCommand, TOutput>
            : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>,
                Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>>
        {
            /// <summary>
            /// Reader invoked on every call to get the state. It is set by the constructor.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>, State> reader;

            internal LiftStateForMessageList(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>, State> reader)
            {
                this.reader = reader;
            }

            public override Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>
                Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>> environment)
            {
                // The state comes through the wrapped reader, so a reader other than the one built
                // on GetStateForMessageList could also be lifted here.
                State state = reader.Reader.Invoke(environment);
                // Always Ok with empty output. Errors and output can only come from other steps
                // combined with this one.
                return new Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>(
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>.NewOk(state),
                    Monoid.Empty<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>>());
            }
        }

        internal sealed partial class OnlineMessageListEntityInfo<TView, TInvalidState, TFetchError, TCommandError, TCommand, TOutput>
            : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>,
                Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>>
        {
            /// <summary>
            /// Key of the message list. The class's result pairs a string with a versioned result
            /// set state of online message keys, wrapped in EntityInfo.
            /// </summary>
            public Shared.T.OnlineMessageList.Key key;

            /// <summary>
            /// Step whose Ok value is unit and carries nothing. What it contributes is only whether
            /// it fails and what output it writes.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>,
                Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>> unitReader;

            /// <summary>
            /// Step whose Ok value is the app State, with the same error and output types as the
            /// unit step.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>,
                Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>> stateReader;

            /// <summary>
            /// Captures the key and both steps. All three are stored exactly as passed, with no
            /// null checks.
            /// </summary>
            internal OnlineMessageListEntityInfo(Shared.T.OnlineMessageList.Key key,
                Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>,
                    Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>> unitReader,
                Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>,
                    Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                        FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>> stateReader)
            {
                this.key = key;
                this.unitReader = unitReader;
                this.stateReader = stateReader;
            }
        }

        /// <summary>
        /// Constant step returning a fixed writer. Its Ok value is a versioned result set state of
        /// online message keys, which is the same shape as the value inside the entity info above.
        /// </summary>
        internal sealed class ReturnResultState<TView, TInvalidState, TFetchError, TCommandError, TCommand, TOutput>
            : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>,
                Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<Versioned<DynamicVersion<Int64Version>, global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>>
        {
            /// <summary>
            /// Writer returned as is on every call. It may hold either an Ok value or a view error,
            /// plus output.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                FSharpResult<Versioned<DynamicVersion<Int64Version>, global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>> writer;

            internal ReturnResultState(Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                FSharpResult<Versioned<DynamicVersion<Int64Version>, global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>> writer)
            {
                this.writer = writer;
            }

            public override Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<Versioned<DynamicVersion<Int64Version>, global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>
                Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>> _)
            {
                // The environment is ignored. The prebuilt writer is returned with its error or
                // value and its output unchanged, so running this step twice repeats that output.
                return writer;
            }
        }
    }
}
