/*
 * Builds function objects that each take a ViewEnvironment and return a Writer pairing accumulated
 * ViewOutput with an FSharpResult, either a value or a ViewError, for looking up message list
 * state in a view computation. ReadState pulls the State out of the environment.
 * LiftMessageListState wraps such a plain reader so its State comes back as Ok with empty output.
 * The Constant classes ignore the environment and return a writer fixed when they are built, so a
 * precomputed result can stand where a reader is expected. BindKeyedState and BindVersionedState
 * hold the key and computations they are built from, and every class here uses the same
 * ViewEnvironment shape, so their readers can be fed one environment.
 */
namespace GarteNex.Mobile.App
{
    using System;
    using System.Diagnostics;
    using GarteNex.Mobile.App.Shared;
    using OnlineMessageList = GarteNex.Mobile.App.Shared.T.OnlineMessageList;
    using ResultSet = GarteNex.Platform.Domain.ResultSet;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using GarteNex.Shared;
    using Microsoft.FSharp.Core;

    public static partial class ViewModule
    {
        internal sealed partial class
            ConstantUnitForMessageListStateLookup<d, e, f, T3, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<T3>>,
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The environment is discarded, so nothing in it, neither the view state nor the
            /// identity nor the DateTimeOffset value, affects what comes back.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
            {
                // The held writer is returned as it is, and no Ok wrapping or merging of output
                // happens here.
                return this.a;
            }
        }

        /// <summary>
        /// Projects the environment onto its State with no output and no way to fail. The result is
        /// a bare State rather than a Writer, so a Reader over it is the shape that
        /// LiftMessageListState expects before it can be sequenced with steps that emit output or
        /// fail.
        /// </summary>
        [Serializable]
        internal sealed class ReadState<a> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<a>>,
            State>
        {
            /// <summary>
            /// The static initializer creates one instance for each closed type argument a. The
            /// class has no fields, so sharing this instance across callers carries no state
            /// between them.
            /// </summary>
            internal static readonly ReadState<a> Instance = new ReadState<a>();

            [DebuggerNonUserCode]
            internal ReadState()
            {
            }

            public override State Invoke(
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> view)
            {
                // Only the State is read; no other part of the environment is touched.
                return view.State;
            }
        }

        /// <summary>
        /// Turns a reader that yields a bare State into a computation with the full view shape, so
        /// plain state access can be combined with steps that write ViewOutput or fail with a
        /// ViewError.
        /// </summary>
        [Serializable]
        internal sealed class
            LiftMessageListState<d, e, f, a, c, b>
            : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<a>>,
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The wrapped reader, whose Reader function is called once per Invoke with the
            /// incoming environment.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<a>>, State> ma;

            [DebuggerNonUserCode]
            internal LiftMessageListState(
                Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    State> ma)
            {
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>
                    environment)
            {
                // The state comes straight from the wrapped reader and is not checked here. There
                // is no try block, so an exception thrown by the reader propagates rather than
                // becoming a ViewError.
                var state = this.ma.Reader.Invoke(environment);

                // The result is always Ok and the output is the monoid's empty value, so this step
                // adds nothing to the accumulated output when it is combined with others. The
                // result is passed to the Writer constructor first and the output second.
                return
                    new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                        FSharpResult<State,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(state),
                        Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
            }
        }

        [Serializable]
        internal sealed partial class
            BindKeyedState<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<a>>,
                Writer<
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<
                        EntityInfo<string, Versioned<DynamicVersion<Int64Version>,
                            ResultSet.State<OnlineMessage.Key>>>, ViewError<EntityStatusView<Unit>,
                            EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The message list key carried with the two computations. The result type of this
            /// class pairs it, as an EntityInfo with a string key, with a versioned result set of
            /// OnlineMessage keys.
            /// </summary>
            public OnlineMessageList.Key key;

            /// <summary>
            /// The first computation can only succeed with Unit or fail with a ViewError, so its
            /// useful contribution is its output and whether it succeeded, not a value.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                    AppViewEnvironmentValue<a>>,
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

            /// <summary>
            /// The second computation yields a State on success. It has the same environment,
            /// output and error types as ma, so their writers have matching shapes.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                    AppViewEnvironmentValue<a>>,
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
                mb;

            [DebuggerNonUserCode]
            internal BindKeyedState(OnlineMessageList.Key key,
                Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma,
                Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e,
                            f>>>> mb)
            {
                // The key and both computations are stored as given, without null checks.
                this.key = key;
                this.ma = ma;
                this.mb = mb;
            }
        }

        /// <summary>
        /// A constant reader for the versioned result set writer: the writer is fixed at
        /// construction, and every Invoke returns it whatever environment is passed.
        /// </summary>
        [Serializable]
        internal sealed class
            ConstantVersionedState<d, e, f, T3, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<T3>>,
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                        ViewError<
                            EntityStatusView<
                                Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Because the writer is a stored value, the same output and the same result, Ok or
            /// error, come back on each call.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<
                    EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> value;

            [DebuggerNonUserCode]
            internal ConstantVersionedState(
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<
                    Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<
                        EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> value)
            {
                this.value = value;
            }

            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>, ViewError<
                    EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
            {
                return this.value;
            }
        }

        /// <summary>
        /// The same constant pattern as ConstantVersionedState, but with a Unit result, so a fixed
        /// success or failure together with its output can fill a step whose value is ignored.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnit<d, e, f, T3, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity,
                DateTimeOffset, AppViewEnvironmentValue<T3>>,
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The writer returned from every Invoke, set once by the constructor.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> value;

            [DebuggerNonUserCode]
            internal ConstantUnit(
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> value)
            {
                this.value = value;
            }

            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
            {
                // The environment parameter is unused, so calls with different states give
                // identical results.
                return this.value;
            }
        }

        [Serializable]
        internal sealed partial class
            BindVersionedState<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<a>>,
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                        ViewError<EntityStatusView<Unit>,
                            EntityStatusView<string>, d, e, f>>>>

        {
            /// <summary>
            /// The Unit-valued first computation, of the same type as BindKeyedState.ma.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                    AppViewEnvironmentValue<a>>,
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

            /// <summary>
            /// The second computation yields the versioned result set of OnlineMessage keys
            /// directly. Unlike BindKeyedState, this class has no key field, and its result type is
            /// the Versioned value itself rather than an EntityInfo wrapping it.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                    AppViewEnvironmentValue<a>>,
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> mb;

            [DebuggerNonUserCode]
            internal BindVersionedState(
                Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma,
                Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessage.Key>>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> mb)
            {
                // Both computations are stored as given, without null checks.
                this.ma = ma;
                this.mb = mb;
            }
        }
    }
}
