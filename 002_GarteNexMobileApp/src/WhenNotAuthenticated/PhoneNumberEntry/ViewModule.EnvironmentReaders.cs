/*
 * Builds the small function objects that a view step runs against a view environment: each takes
 * the environment and returns either the app state itself or a Writer pairing an F# Result with
 * collected view output. Three kinds appear: constants that ignore the environment and hand back a
 * stored Writer, lifters that run a Reader and wrap its value as Ok with empty output, and holders
 * that keep one or two Readers, and sometimes a session key, set by their constructors. The result
 * types line up so that one object's output can feed another's input, for example a pair of
 * identity and unit nesting inside a larger tuple.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using AuthenticationState = GarteNex.Mobile.App.Shared.Authentication.State;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using SessionEntity = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>;
using UnitViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry
{
    public static partial class ViewModule
    {
        internal sealed partial class IdentityView<TInput, TAppViewOutputValue, TAppViewOutput, TOutput, TTargetIdentity, TInputOutput, TRowOutput>
            : FSharpFunc<ViewEnvironment<AppState, TInput, Identity, TAppViewOutputValue, TAppViewOutput>, Writer<ViewOutput<EntityTarget, TTargetIdentity, AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Identity, TOutput>>>
        {
            /// <summary>
            /// The result is always Ok, so this step never produces a TOutput error; any Error seen
            /// downstream has to come from another step.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TTargetIdentity, AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Identity, TOutput>> Invoke(ViewEnvironment<AppState, TInput, Identity, TAppViewOutputValue, TAppViewOutput> environment)
            {
                // The identity comes from the reader alone. No Writer is run here, so no output
                // is collected while it is read.
                Identity identity = reader.Reader.Invoke(environment);
                // The empty monoid value is the identity for appending, so joining this Writer's
                // output with another step's output leaves that output unchanged.
                return new Writer<ViewOutput<EntityTarget, TTargetIdentity, AppViewOutputValue<TInputOutput, TRowOutput>>, FSharpResult<Identity, TOutput>>(
                    FSharpResult<Identity, TOutput>.NewOk(identity),
                    Monoid.Empty<ViewOutput<EntityTarget, TTargetIdentity, AppViewOutputValue<TInputOutput, TRowOutput>>>());
            }
        }

        /// <summary>
        /// Returns the same stored Writer on every call, whatever the environment holds. If that
        /// Writer carries Error e, every run yields Error e; if it carries output, that output is
        /// contributed again each time the step runs.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitResult<TContext, TModel, TSubModel, TError, TExternalMsg, TOperation, TResult>
            : FSharpFunc<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, TError>>>
        {
            /// <summary>
            /// Public and writable, so assigning it after construction changes what every later
            /// Invoke returns.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, TError>> value;

            /// <summary>
            /// Stores the given Writer with no check on it.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantUnitResult(Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, TError>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// The environment is never read; the result depends only on the stored field.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, TError>> Invoke(ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel> environment)
            {
                return value;
            }
        }

        [Serializable]
        internal sealed partial class BindIdentityUnit<TContext, TModel, TSubModel, TError, TExternalMsg, TOperation, TResult>
            : FSharpFunc<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<ValueTuple<Identity, Unit>, TError>>>
        {
            /// <summary>
            /// Holds two Readers over the same environment: ma yields an Identity result and mb a
            /// unit result, matching the two parts of this type's result, a pair of Identity and
            /// Unit under one shared error type TError.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Identity, TError>>> ma;

            /// <summary>
            /// Shares ma's environment, output and error types, so both Readers can run against one
            /// environment and their outputs can be appended.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, TError>>> mb;

            /// <summary>
            /// Both Readers are stored as given, with no null check.
            /// </summary>
            [DebuggerNonUserCode]
            internal BindIdentityUnit(
                Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Identity, TError>>> ma,
                Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, TError>>> mb)
            {
                this.ma = ma;
                this.mb = mb;
            }
        }

        [Serializable]
        internal sealed partial class BindAuthenticationState<TContext, TModel, TSubModel, TError, TExternalMsg, TOperation, TResult>
            : FSharpFunc<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<ValueTuple<AuthenticationState, ValueTuple<Identity, Unit>>, TError>>>
        {
            /// <summary>
            /// Holds a Reader for the authentication state (ma) and one for a pair of Identity and
            /// Unit (mb). That pair is the result type of BindIdentityUnit, which lets the two nest
            /// into the result here: authentication state, then identity, then unit.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<AuthenticationState, TError>>> ma;

            /// <summary>
            /// The error type TError is the same as ma's, so either Reader's Error fits this type's
            /// result without conversion.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<ValueTuple<Identity, Unit>, TError>>> mb;

            /// <summary>
            /// Both Readers are stored as given, with no null check.
            /// </summary>
            [DebuggerNonUserCode]
            internal BindAuthenticationState(
                Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<AuthenticationState, TError>>> ma,
                Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<ValueTuple<Identity, Unit>, TError>>> mb)
            {
                this.ma = ma;
                this.mb = mb;
            }
        }

        /// <summary>
        /// Works like ConstantUnitResult, but the error type is fixed to the unit-parameterised
        /// view error instead of a type parameter. Its result type matches the ma that
        /// BindSessionKey expects.
        /// </summary>
        [Serializable]
        internal sealed class ConstantViewResult<TContext, TModel, TSubModel, TExternalMsg, TOperation, TResult>
            : FSharpFunc<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, UnitViewError>>>
        {
            /// <summary>
            /// Public and writable, so replacing it changes what later calls return.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, UnitViewError>> value;

            [DebuggerNonUserCode]
            internal ConstantViewResult(Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, UnitViewError>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// The environment is ignored, so calls with different app states return the same
            /// Writer.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, UnitViewError>> Invoke(ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel> environment)
            {
                return value;
            }
        }

        /// <summary>
        /// A plain Reader of the app state: it returns the environment's State directly, with no
        /// Writer, no Result and no output.
        /// </summary>
        [Serializable]
        internal sealed class GetState<TContext, TModel, TSubModel>
            : FSharpFunc<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, AppState>
        {
            /// <summary>
            /// Static fields of a generic class exist once per set of type arguments, so each
            /// instantiation gets its own instance. The class has no fields, so one instance can
            /// serve every call.
            /// </summary>
            internal static readonly GetState<TContext, TModel, TSubModel> Instance = new GetState<TContext, TModel, TSubModel>();

            [DebuggerNonUserCode]
            internal GetState()
            {
            }

            /// <summary>
            /// Reads only State; the context, identity and model parts of the environment are not
            /// touched.
            /// </summary>
            public override AppState Invoke(ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel> viewEnvironment)
            {
                return viewEnvironment.State;
            }
        }

        /// <summary>
        /// Lifts a Reader of the app state into the Writer-and-Result form, so plain state reads
        /// can be combined with steps that may fail or emit output. Its result type matches the mb
        /// that BindSessionKey expects.
        /// </summary>
        [Serializable]
        internal sealed class ReturnState<TContext, TModel, TSubModel, TExternalMsg, TOperation, TResult>
            : FSharpFunc<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<AppState, UnitViewError>>>
        {
            /// <summary>
            /// Any Reader that returns AppState fits here, for example one built on GetState.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, AppState> ma;

            [DebuggerNonUserCode]
            internal ReturnState(Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, AppState> ma)
            {
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<AppState, UnitViewError>> Invoke(ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel> environment)
            {
                // Runs the wrapped Reader once per call, so each run sees the state of the
                // environment it is given.
                AppState state = ma.Reader.Invoke(environment);
                // Always Ok with empty output; this step adds no error and no view output.
                return new Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<AppState, UnitViewError>>(
                    FSharpResult<AppState, UnitViewError>.NewOk(state),
                    Monoid.Empty<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>>());
            }
        }

        [Serializable]
        internal sealed partial class BindSessionKey<TContext, TModel, TSubModel, TExternalMsg, TOperation, TResult>
            : FSharpFunc<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<SessionEntity, UnitViewError>>>
        {
            /// <summary>
            /// Kept together with ma and mb. The key's role in producing the session entity result
            /// is not set by anything in this constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SessionKey key;

            /// <summary>
            /// Its type matches what ConstantViewResult and ConstantUnitResult produce when the
            /// error type is the unit view error.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, UnitViewError>>> ma;

            /// <summary>
            /// Returns the app state in the same Writer form, which is the form ReturnState
            /// produces. Its output and error types match ma's.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<AppState, UnitViewError>>> mb;

            /// <summary>
            /// Stores the key and both Readers as given, with no checks.
            /// </summary>
            [DebuggerNonUserCode]
            internal BindSessionKey(
                SessionKey key,
                Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<Unit, UnitViewError>>> ma,
                Reader<ViewEnvironment<AppState, TContext, Identity, TModel, TSubModel>, Writer<ViewOutput<EntityTarget, TExternalMsg, AppViewOutputValue<TOperation, TResult>>, FSharpResult<AppState, UnitViewError>>> mb)
            {
                this.key = key;
                this.ma = ma;
                this.mb = mb;
            }
        }

        [Serializable]
        internal sealed partial class SessionEntityWithOutput<a, b, c, d, e, f>
            : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<SessionEntity, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>, UnitViewError>>>
        {
            /// <summary>
            /// Reader yielding a session entity or a view error. The result here pairs that entity
            /// with a ViewOutput of the same type as the Writer's output, so view output is also
            /// available as a value next to the entity.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<SessionEntity, UnitViewError>>> ma;

            /// <summary>
            /// The Reader is stored as given, with no null check.
            /// </summary>
            [DebuggerNonUserCode]
            internal SessionEntityWithOutput(Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<SessionEntity, UnitViewError>>> ma)
            {
                // This is the only state of the object. The type parameters a to f match those
                // used for the environment and the output.
                this.ma = ma;
            }
        }
    }
}
