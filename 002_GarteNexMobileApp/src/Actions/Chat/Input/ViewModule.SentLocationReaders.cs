/*
 * Defines function objects over the chat input view's environment, each a single reader step that
 * the view can chain. Every step returns a Writer: its output is a ViewOutput that is combined as
 * a monoid, which is why TEffects must be IMonoid, and its value is an FSharpResult holding either
 * the value or a ViewError. Two steps ignore the environment and hand back a fixed Writer. One
 * reads the app state, and one wraps a plain state reader into the Writer-of-Result shape with
 * empty output. EntityInfoListen runs an entity-info reader and also returns, inside its Ok value,
 * the output that reader wrote.
 */
using AppState = GarteNex.Mobile.App.Shared.State;
using AuthenticatedIdentity = GarteNex.Mobile.App.Shared.AuthenticatedIdentity;
using EntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using FSharpUnit = Microsoft.FSharp.Core.Unit;
using ViewErrorOfUnit =
    GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;
using EntityStatusViewOfString =
    GarteNex.Platform.Mvu.EntityStatusView<string>;
using CommandStatusOfSendCurrentLocationCommandRequestAndString =
    GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Chat.SendCurrentLocationCommandRequest, string>;
using EntityInfoOfStringAndOnlineMessageState =
    GarteNex.Platform.Mvu.EntityInfo<
        string,
        GarteNex.Platform.Domain.Versioned<
            GarteNex.Platform.Domain.Int64Version,
            GarteNex.T.OnlineMessage.State<
                GarteNex.Shared.PhoneNumber,
                GarteNex.Shared.MobileUser.AddressKey,
                GarteNex.Shared.Employee.Key
            >
        >
    >;

using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using static GarteNex.Platform.Domain.Monoid;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

public static partial class ViewModule
{
    /// <summary>
    /// Function object that ignores the environment and returns a send-current-location command
    /// status, or a ViewError, fixed when it is constructed.
    /// </summary>
    internal sealed class ConstantSendLocationStatus<TError3, TError4, TError5, TParameter, TFirstExtra, TSecondExtra, TActions, TEffects>
        : FSharpFunc<
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
            Writer<
                ViewOutput<EntityTarget, TActions, TEffects>,
                FSharpResult<
                    CommandStatusOfSendCurrentLocationCommandRequestAndString,
                    ViewError<EntityStatusView<FSharpUnit>, EntityStatusViewOfString, TError3, TError4, TError5>>>>
        where TEffects : IMonoid<TEffects>
    {
        /// <summary>
        /// Writer handed back unchanged on every Invoke, with its output and Ok/Error value
        /// together.
        /// </summary>
        public Writer<
            ViewOutput<EntityTarget, TActions, TEffects>,
            FSharpResult<
                CommandStatusOfSendCurrentLocationCommandRequestAndString,
                ViewError<EntityStatusView<FSharpUnit>, EntityStatusViewOfString, TError3, TError4, TError5>>> result;

        internal ConstantSendLocationStatus(
            Writer<
                ViewOutput<EntityTarget, TActions, TEffects>,
                FSharpResult<
                    CommandStatusOfSendCurrentLocationCommandRequestAndString,
                    ViewError<EntityStatusView<FSharpUnit>, EntityStatusViewOfString, TError3, TError4, TError5>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The environment is never read, so calling this with any environment gives the same
        /// Writer instance.
        /// </summary>
        public override Writer<
            ViewOutput<EntityTarget, TActions, TEffects>,
            FSharpResult<
                CommandStatusOfSendCurrentLocationCommandRequestAndString,
                ViewError<EntityStatusView<FSharpUnit>, EntityStatusViewOfString, TError3, TError4, TError5>>> Invoke(
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra> environment) =>
            result;
    }

    /// <summary>
    /// Fixed unit-result step: it returns a Writer carrying Ok(unit) or a ViewError, whichever was
    /// given at construction, regardless of environment.
    /// </summary>
    internal sealed class ConstantUnitResult<TParameter, TFirstExtra, TSecondExtra, TActions, TEffects>
        : FSharpFunc<
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
            Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<FSharpUnit, ViewErrorOfUnit>>>
        where TEffects : IMonoid<TEffects>
    {
        public Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<FSharpUnit, ViewErrorOfUnit>> result;

        internal ConstantUnitResult(
            Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<FSharpUnit, ViewErrorOfUnit>> result)
        {
            this.result = result;
        }

        public override Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<FSharpUnit, ViewErrorOfUnit>> Invoke(
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra> environment) =>
            result;
    }

    /// <summary>
    /// Step that projects the AppState out of a view environment; it has no fields, so one shared
    /// instance per type-argument combination is enough.
    /// </summary>
    internal sealed class EnvironmentState<TParameter, TFirstExtra, TSecondExtra>
        : FSharpFunc<ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>, AppState>
    {
        /// <summary>
        /// Cached instance for each generic instantiation, so callers need not allocate a new
        /// projector each time.
        /// </summary>
        internal static readonly EnvironmentState<TParameter, TFirstExtra, TSecondExtra> Instance =
            new EnvironmentState<TParameter, TFirstExtra, TSecondExtra>();

        internal EnvironmentState()
        {
        }

        /// <summary>
        /// Plain projection with no Writer or Result wrapping; StateReaderLift adds that wrapping.
        /// </summary>
        public override AppState Invoke(
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra> viewEnvironment) =>
            viewEnvironment.State;
    }

    /// <summary>
    /// Turns a Reader that yields AppState into a Writer step that cannot fail, so it can be
    /// chained with steps that can.
    /// </summary>
    internal sealed class StateReaderLift<TParameter, TFirstExtra, TSecondExtra, TActions, TEffects>
        : FSharpFunc<
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
            Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<AppState, ViewErrorOfUnit>>>
        where TEffects : IMonoid<TEffects>
    {
        public Reader<ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>, AppState> stateReader;

        internal StateReaderLift(
            Reader<ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>, AppState> stateReader)
        {
            this.stateReader = stateReader;
        }

        public override Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<AppState, ViewErrorOfUnit>> Invoke(
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra> environment)
        {
            // Runs the wrapped reader's function directly on the environment; any exception it
            // throws is not caught here.
            var state = stateReader.Reader.Invoke(environment);
            // The state is always wrapped as Ok, and the output is the monoid's Empty identity, so
            // chaining this step adds no actions or effects to the view output.
            return new Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<AppState, ViewErrorOfUnit>>(
                FSharpResult<AppState, ViewErrorOfUnit>.NewOk(state),
                Empty<ViewOutput<EntityTarget, TActions, TEffects>>());
        }
    }

    internal sealed partial class EntityInfoLookup<TParameter, TFirstExtra, TSecondExtra, TActions, TEffects>
        : FSharpFunc<
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
            Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<EntityInfoOfStringAndOnlineMessageState, ViewErrorOfUnit>>>
        where TEffects : IMonoid<TEffects>
    {
        /// <summary>
        /// Online message key whose entity info is looked up.
        /// </summary>
        public GarteNex.Shared.OnlineMessage.Key key;

        /// <summary>
        /// Reader that yields Ok(unit) or a ViewError along with its own view output.
        /// </summary>
        public Reader<
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
            Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<FSharpUnit, ViewErrorOfUnit>>> check;

        /// <summary>
        /// Reader that yields the AppState in the same Writer-of-Result shape, typically a
        /// StateReaderLift.
        /// </summary>
        public Reader<
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
            Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<AppState, ViewErrorOfUnit>>> state;

        internal EntityInfoLookup(
            GarteNex.Shared.OnlineMessage.Key key,
            Reader<
                ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
                Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<FSharpUnit, ViewErrorOfUnit>>> check,
            Reader<
                ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
                Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<AppState, ViewErrorOfUnit>>> state)
        {
            this.key = key;
            this.check = check;
            this.state = state;
        }
    }

    /// <summary>
    /// Listen step: it runs an entity-info reader and returns the reader's result together with a
    /// copy of the output that reader wrote, so later steps can inspect what was emitted.
    /// </summary>
    internal sealed class EntityInfoListen<TParameter, TFirstExtra, TSecondExtra, TActions, TEffects>
        : FSharpFunc<
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
            Writer<
                ViewOutput<EntityTarget, TActions, TEffects>,
                FSharpResult<(EntityInfoOfStringAndOnlineMessageState, ViewOutput<EntityTarget, TActions, TEffects>), ViewErrorOfUnit>>>
        where TEffects : IMonoid<TEffects>
    {
        public Reader<
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
            Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<EntityInfoOfStringAndOnlineMessageState, ViewErrorOfUnit>>> entityInfoReader;

        internal EntityInfoListen(
            Reader<
                ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra>,
                Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<EntityInfoOfStringAndOnlineMessageState, ViewErrorOfUnit>>> entityInfoReader)
        {
            this.entityInfoReader = entityInfoReader;
        }

        public override Writer<
            ViewOutput<EntityTarget, TActions, TEffects>,
            FSharpResult<(EntityInfoOfStringAndOnlineMessageState, ViewOutput<EntityTarget, TActions, TEffects>), ViewErrorOfUnit>> Invoke(
            ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra> environment)
        {
            // The inner reader runs exactly once, and its output is reused for both the value and
            // the log.
            var written = entityInfoReader.Reader.Invoke(environment);
            var output = written.Output;
            // Builds the listened Writer: the output appears both in the value pair and as the
            // Writer's own output. It is not combined with anything, so nothing is written twice.
            var listened = new Writer<
                ViewOutput<EntityTarget, TActions, TEffects>,
                (FSharpResult<EntityInfoOfStringAndOnlineMessageState, ViewErrorOfUnit>, ViewOutput<EntityTarget, TActions, TEffects>)>(
                (written.Value, output),
                output);

            // Splits the pair back into the inner result and the output copy.
            var (entityResult, entityOutput) = listened.Value;
            // On Error the output copy is dropped and only the ViewError passes on; on Ok the
            // entity info is paired with the output. For example, an inner Ok(info) with output O
            // becomes Ok((info, O)).
            var result = entityResult.IsError
                ? FSharpResult<(EntityInfoOfStringAndOnlineMessageState, ViewOutput<EntityTarget, TActions, TEffects>), ViewErrorOfUnit>
                    .NewError(entityResult.ErrorValue)
                : FSharpResult<(EntityInfoOfStringAndOnlineMessageState, ViewOutput<EntityTarget, TActions, TEffects>), ViewErrorOfUnit>
                    .NewOk((entityResult.ResultValue, entityOutput));

            // Output equals the inner reader's output in both the Ok and the Error case, so what
            // the inner reader wrote still reaches the surrounding view even when the lookup
            // fails.
            return new Writer<
                ViewOutput<EntityTarget, TActions, TEffects>,
                FSharpResult<(EntityInfoOfStringAndOnlineMessageState, ViewOutput<EntityTarget, TActions, TEffects>), ViewErrorOfUnit>>(
                result,
                listened.Output);
        }
    }
}
