/*
 * Closure classes represent steps of a view computation as F# function objects, where each step
 * reads a view environment and yields a Writer that pairs a view output with a result.
 * ConstantState and ReplaceResult work together. ReplaceResult runs one captured reader and uses
 * ConstantState as the mapping function, which swaps a unit success for a stored versioned message
 * state. SequenceReaders and VersionedItemHandler only capture values through their constructors.
 * One holds two readers of the same shape, and the other holds a version, an output and an
 * environment.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using VersionedMessageState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>;
using ViewFailure = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

public static partial class ViewModule
{
    internal sealed partial class SequenceReaders<TKey, TArgument, TContext, TTargetKey, TEffect>
        : FSharpFunc<ViewEnvironment<State, TKey, AuthenticatedIdentity, TArgument, TContext>,
            Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<Unit, ViewFailure>>>
        where TEffect : IMonoid<TEffect>
    {
        /// <summary>
        /// First captured reader, which takes the view environment and writes view output alongside
        /// a unit-or-failure result.
        /// </summary>
        public Reader<ViewEnvironment<State, TKey, AuthenticatedIdentity, TArgument, TContext>,
            Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<Unit, ViewFailure>>> ma;

        /// <summary>
        /// Second captured reader, with exactly the same type as ma, so both can be run against one
        /// environment.
        /// </summary>
        public Reader<ViewEnvironment<State, TKey, AuthenticatedIdentity, TArgument, TContext>,
            Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<Unit, ViewFailure>>> mb;

        internal SequenceReaders(
            Reader<ViewEnvironment<State, TKey, AuthenticatedIdentity, TArgument, TContext>,
                Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<Unit, ViewFailure>>> ma,
            Reader<ViewEnvironment<State, TKey, AuthenticatedIdentity, TArgument, TContext>,
                Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<Unit, ViewFailure>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }
    }

    /// <summary>
    /// Function that ignores its unit argument and returns the captured state on every call, so it
    /// can serve as the mapper that turns a unit success into that state.
    /// </summary>
    internal sealed class ConstantState : FSharpFunc<Unit, VersionedMessageState>
    {
        public VersionedMessageState item;

        internal ConstantState(VersionedMessageState item)
        {
            this.item = item;
        }

        public override VersionedMessageState Invoke(Unit _)
        {
            return item;
        }
    }

    internal sealed class ReplaceResult<TKey, TArgument, TContext, TTargetKey, TEffect>
        : FSharpFunc<ViewEnvironment<State, TKey, AuthenticatedIdentity, TArgument, TContext>,
            Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<VersionedMessageState, ViewFailure>>>
        where TEffect : IMonoid<TEffect>
    {
        /// <summary>
        /// State handed back as the success value in place of the unit that ma produces.
        /// </summary>
        public VersionedMessageState item;

        public Reader<ViewEnvironment<State, TKey, AuthenticatedIdentity, TArgument, TContext>,
            Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<Unit, ViewFailure>>> ma;

        internal ReplaceResult(
            VersionedMessageState item,
            Reader<ViewEnvironment<State, TKey, AuthenticatedIdentity, TArgument, TContext>,
                Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<Unit, ViewFailure>>> ma)
        {
            this.item = item;
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<VersionedMessageState, ViewFailure>> Invoke(
            ViewEnvironment<State, TKey, AuthenticatedIdentity, TArgument, TContext> environment)
        {
            // The wrapped reader runs once, and both the result and the output used below come
            // from this single run.
            var written = ma.Reader.Invoke(environment);
            // Map turns Ok () into Ok item and passes an Error through unchanged, while ma's
            // output is kept either way. For example, a failing ma still yields its written output
            // paired with the same failure.
            return new Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<VersionedMessageState, ViewFailure>>(
                ResultModule.Map<Unit, VersionedMessageState, ViewFailure>(new ConstantState(item), written.Value),
                written.Output);
        }
    }

    internal sealed partial class VersionedItemHandler<TEmail, TAddress, TEmployee, TNotification, TRequest>
        : FSharpFunc<VersionedMessageState,
            Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<VersionedMessageState, ViewFailure>>>
        where TRequest : IMonoid<TRequest>
    {
        /// <summary>
        /// Version value captured with the output and environment, for use when this handler is
        /// applied to a versioned message state.
        /// </summary>
        public Int64Version expectedVersion;

        /// <summary>
        /// View output captured at construction, with the same notification and request types as
        /// the Writer this handler returns.
        /// </summary>
        public ViewOutput<EntityTarget, TNotification, TRequest> output;

        public ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee> environment;

        internal VersionedItemHandler(
            Int64Version expectedVersion,
            ViewOutput<EntityTarget, TNotification, TRequest> output,
            ViewEnvironment<State, TEmail, AuthenticatedIdentity, TAddress, TEmployee> environment)
        {
            this.expectedVersion = expectedVersion;
            this.output = output;
            this.environment = environment;
        }
    }
}
