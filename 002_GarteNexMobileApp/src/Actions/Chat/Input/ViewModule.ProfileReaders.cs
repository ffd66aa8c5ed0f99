/*
 * Defines small function objects for the chat input view. Each one maps the view environment (the
 * app State plus the AuthenticatedIdentity and three generic slots) to a value, and most of them
 * return a Writer that pairs a success-or-ViewError result with an accumulated ViewOutput log. The
 * Return* classes ignore the environment and hand back a Writer built in advance. GetState reads
 * the State straight from the environment, and LiftState turns such a reader into a Writer step
 * that always succeeds with an empty log. LoadEntityInfo and SequenceVersionedState store readers,
 * and LoadEntityInfo also stores a key, for producing an entity info or a versioned mobile-user
 * state.
 */
namespace GarteNex.Mobile.App.Actions.Chat.Input;

using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Chat;
using State = GarteNex.Mobile.App.Shared.State;
using MobileUserState = GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>;

public static partial class ViewModule
{
    /// <summary>
    /// Constant step: whatever environment it is invoked with, it yields the same Writer, whose
    /// result is either a CommandStatus for a SendMessageCommandRequest or a ViewError.
    /// </summary>
    [Serializable]
    internal sealed class ReturnCommandStatus<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<CommandStatus<SendMessageCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        where TMessages : IMonoid<TMessages>
    {
        /// <summary>
        /// The Writer to hand back. It is set only by the constructor and is returned by reference
        /// on each Invoke, so every call observes the same log and the same result.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<CommandStatus<SendMessageCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result;

        /// <summary>
        /// Captures the prebuilt Writer. It does no validation, so a null Writer is stored and
        /// later returned as is.
        /// </summary>
        [DebuggerNonUserCode]
        internal ReturnCommandStatus(
            Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<CommandStatus<SendMessageCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result
        )
        {
            this.result = result;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<CommandStatus<SendMessageCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> environment)
        {
            // The environment argument is deliberately not read, which is what makes this step
            // pure: invoking it twice gives identical output.
            return this.result;
        }
    }

    /// <summary>
    /// Constant step whose success value is F# Unit. It is useful where a pipeline needs only the
    /// step's log or its error, not a value.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnit<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        where TMessages : IMonoid<TMessages>
    {
        /// <summary>
        /// Prebuilt Writer returned unchanged by Invoke. Its result is Ok(unit) or a ViewError
        /// chosen when the object was made.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result;

        [DebuggerNonUserCode]
        internal ReturnUnit(
            Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result
        )
        {
            // Stored once; the field is public but nothing in this class writes to it again.
            this.result = result;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> environment)
        {
            // The environment is ignored, so State, identity and the generic slots have no effect
            // on the result.
            return this.result;
        }
    }

    /// <summary>
    /// Reader that projects the current app State out of the view environment, with no Writer and
    /// no error case.
    /// </summary>
    [Serializable]
    internal sealed class GetState<TEnv1, TEnv2, TEnv3> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, State>
    {
        /// <summary>
        /// The class holds no fields, so one shared instance per combination of TEnv1, TEnv2 and
        /// TEnv3 serves every caller.
        /// </summary>
        internal static readonly GetState<TEnv1, TEnv2, TEnv3> Instance = new GetState<TEnv1, TEnv2, TEnv3>();

        [DebuggerNonUserCode]
        internal GetState()
        {
        }

        public override State Invoke(ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> viewEnvironment)
        {
            // The State is returned directly. If the environment carries a stale State, that stale
            // value is what downstream steps see.
            return viewEnvironment.State;
        }
    }

    /// <summary>
    /// Adapts a plain State reader into a Writer/Result step so it can be chained with steps that
    /// may fail or emit output.
    /// </summary>
    [Serializable]
    internal sealed class LiftState<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        where TMessages : IMonoid<TMessages>
    {
        /// <summary>
        /// Source reader, for example one that wraps GetState.Instance. Its Reader property is the
        /// function that actually runs.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, State> ma;

        [DebuggerNonUserCode]
        internal LiftState(Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, State> ma)
        {
            // Stored without a null check, so a null reader only fails later, when Invoke
            // dereferences it.
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> environment)
        {
            // Runs the wrapped reader against the same environment this step received. No other
            // part of the environment is used.
            var state = ma.Reader.Invoke(environment);
            // The result is always Ok(state), so this step can never produce a ViewError. The log
            // is the monoid's empty value, so combining it with earlier output adds nothing: if a
            // prior step logged outputs A, the combined log is still A.
            return new Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>
                (
                    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk(state),
                    Monoid.Empty<ViewOutput<EntityTarget, TOutput, TMessages>>()
                );
        }
    }

    [Serializable]
    internal sealed partial class LoadEntityInfo<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<EntityInfo<string, Versioned<Int64Version, MobileUserState>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        where TMessages : IMonoid<TMessages>
    {
        /// <summary>
        /// Key captured for building the EntityInfo result, which pairs a string with a versioned
        /// mobile-user state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Shared.Initiator.Key key;

        /// <summary>
        /// First captured step. Its success value is only Unit, so all it can add is its output log
        /// or a ViewError.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma;

        /// <summary>
        /// Second captured step, which produces the app State on success.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> mb;

        [DebuggerNonUserCode]
        internal LoadEntityInfo(
            GarteNex.Shared.Initiator.Key key,
            Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma,
            Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> mb
        )
        {
            // The key and both readers are kept exactly as passed, and nothing here checks that
            // they are non-null.
            this.key = key;
            this.ma = ma;
            this.mb = mb;
        }
    }

    /// <summary>
    /// Constant step yielding a prebuilt Writer whose result is a Versioned&lt;Int64Version,
    /// MobileUserState&gt; or a ViewError.
    /// </summary>
    [Serializable]
    internal sealed class ReturnVersionedState<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        where TMessages : IMonoid<TMessages>
    {
        /// <summary>
        /// The versioned state, or an error, together with its log. It is fixed at construction and
        /// reused on every call.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result;

        [DebuggerNonUserCode]
        internal ReturnVersionedState(
            Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result
        )
        {
            // Capturing the Writer here means the environment passed later plays no part in the
            // outcome.
            this.result = result;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> environment)
        {
            // The same Writer instance is returned on every call, whatever the environment.
            return this.result;
        }
    }

    /// <summary>
    /// Another constant Unit-result step, with the same shape as ReturnUnit. It returns its
    /// captured Writer regardless of the environment.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitResult<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        where TMessages : IMonoid<TMessages>
    {
        /// <summary>
        /// Prebuilt Unit result and log, handed back unchanged by Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result;

        [DebuggerNonUserCode]
        internal ReturnUnitResult(
            Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result
        )
        {
            // Stored as given, with no null check.
            this.result = result;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> environment)
        {
            // The environment is not consulted, so the outcome depends only on the Writer supplied
            // at construction.
            return this.result;
        }
    }

    [Serializable]
    internal sealed partial class SequenceVersionedState<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        where TMessages : IMonoid<TMessages>
    {
        /// <summary>
        /// First reader, whose success value is Unit. By its type it can contribute only log output
        /// or an error.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma;

        /// <summary>
        /// Second reader, which yields the versioned mobile-user state. The class's own result type
        /// matches this reader's, not that of the first reader.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> mb;

        /// <summary>
        /// Stores both readers for later invocation against a shared environment. Neither reader is
        /// run at construction.
        /// </summary>
        [DebuggerNonUserCode]
        internal SequenceVersionedState(
            Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma,
            Reader<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> mb
        )
        {
            // Kept in a separate field from the second reader, so the two steps stay
            // distinguishable and are not merged here.
            this.ma = ma;
            this.mb = mb;
        }
    }

    [Serializable]
    internal sealed partial class ReturnVersionedStateResult<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages> : FSharpFunc<ViewEnvironment<State, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        where TMessages : IMonoid<TMessages>
    {
        /// <summary>
        /// Prebuilt Writer carrying a versioned mobile-user state or a ViewError, along with its
        /// output log.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result;
    }
}
