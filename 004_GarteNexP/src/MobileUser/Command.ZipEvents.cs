/*
 * Builds computations that first read a CommandExecutionEnvironment and then thread a TState value
 * through, where each computation yields either events or an ExecutionError. Each Reader class
 * invokes its inner readers with the environment and wraps the resulting state steps in a matching
 * State class. That State class's Invoke runs the steps in order, passing the state from one step
 * to the next, and combines their results. Flattening joins a list of event lists into one
 * sequence; zipping pairs results into nested tuples. When a step fails, its error is returned,
 * but the later steps still run and their final state is kept.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.P.MobileUser
{
    public static partial class Command
    {
        internal sealed partial class EventListsReader<TEvent, TServices, TState> : FSharpFunc<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>>>
        {
            /// <summary>
            /// Takes a reader whose state step yields a list of event lists, and keeps it for
            /// Invoke.
            /// </summary>
            internal EventListsReader(Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>>> ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// Runs only the environment stage now: the resulting state step is wrapped in
            /// EventListsState and nothing touches TState until the returned MState is invoked.
            /// </summary>
            public override MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TServices> environment)
            {
                var state = ma.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>>(new EventListsState<TEvent, TState>(state));
            }
        }

        /// <summary>
        /// Function that returns its argument unchanged. It serves as the collector for
        /// SeqModule.Collect, so that a list of event lists is concatenated rather than mapped.
        /// </summary>
        internal sealed class IdentityEventList<TEvent> : FSharpFunc<FSharpList<Event<TEvent>>, FSharpList<Event<TEvent>>>
        {
            /// <summary>
            /// One shared instance per TEvent, since the function holds no state.
            /// </summary>
            internal static readonly IdentityEventList<TEvent> Instance = new IdentityEventList<TEvent>();

            internal IdentityEventList()
            {
            }

            public override FSharpList<Event<TEvent>> Invoke(FSharpList<Event<TEvent>> x)
            {
                return Operators.Identity(x);
            }
        }

        /// <summary>
        /// State step that flattens the nested event lists produced by the wrapped step, for
        /// example [[a; b]; []; [c]] becomes the sequence a, b, c.
        /// </summary>
        internal sealed class FlattenEventsState<TEvent, TState> : FSharpFunc<TState, (FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>, TState)>
        {
            /// <summary>
            /// The step whose nested lists get flattened; set once by the constructor.
            /// </summary>
            public MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>> state;

            internal FlattenEventsState(MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>> state)
            {
                this.state = state;
            }

            public override (FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>, TState) Invoke(TState s)
            {
                // The wrapped step runs first with the incoming state, and its output state is
                // what this step hands on, whether it succeeded or not.
                var (loaded, nextState) = state.State.Invoke(s);
                // An error is rebuilt as the new result type with the same ExecutionError. On
                // success, SeqModule.Collect returns a lazy sequence, so the concatenation happens
                // only when a consumer enumerates the events.
                var result = loaded.IsError
                    ? FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>.NewError(loaded.ErrorValue)
                    : FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>.NewOk(
                        SeqModule.Collect<FSharpList<Event<TEvent>>, FSharpList<Event<TEvent>>, Event<TEvent>>(IdentityEventList<TEvent>.Instance, loaded.ResultValue));
                return (result, nextState);
            }
        }

        /// <summary>
        /// Reader-level counterpart of FlattenEventsState: it supplies the environment and defers
        /// all state work to the returned MState.
        /// </summary>
        internal sealed class FlattenEventsReader<TEvent, TServices, TState> : FSharpFunc<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>>>
        {
            public Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>>> ma;

            internal FlattenEventsReader(Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<FSharpList<Event<TEvent>>>, ExecutionError>>> ma)
            {
                this.ma = ma;
            }

            public override MState<TState, FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TServices> environment)
            {
                // The inner reader sees the same environment; only its state step is wrapped for
                // flattening.
                var state = ma.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>>(new FlattenEventsState<TEvent, TState>(state));
            }
        }

        /// <summary>
        /// State step that runs two event computations one after the other and returns both results
        /// as a pair: a list and a sequence.
        /// </summary>
        internal sealed class ZipEventsState<TEvent, TState> : FSharpFunc<TState, (FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>, TState)>
        {
            /// <summary>
            /// First step; it sees the incoming state.
            /// </summary>
            public MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>> ma;
            /// <summary>
            /// Second step; it sees the state left by the first step.
            /// </summary>
            public MState<TState, FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>> mb;

            internal ZipEventsState(MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>> ma, MState<TState, FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>> mb)
            {
                this.ma = ma;
                this.mb = mb;
            }

            public override (FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>, TState) Invoke(TState s)
            {
                // Order matters: mb receives afterFirst, so any state change made by ma is visible
                // to mb.
                var (first, afterFirst) = ma.State.Invoke(s);
                // mb runs even when ma has already failed, so its state changes still happen.
                var (second, afterSecond) = mb.State.Invoke(afterFirst);
                FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError> result;
                // The error from ma takes priority. If ma fails with x and mb fails with y, the
                // result is Error x. Only when both succeed, for example [e1] and the sequence e2,
                // e3, is the result Ok ([e1], that sequence).
                if (first.IsError)
                    result = FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>.NewError(first.ErrorValue);
                else if (second.IsError)
                    result = FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>.NewError(second.ErrorValue);
                else
                    result = FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>.NewOk((first.ResultValue, second.ResultValue));
                // The returned state is always the one after mb, including when the result is an
                // error.
                return (result, afterSecond);
            }
        }

        /// <summary>
        /// Reader-level pairing: both inner readers get the same environment, and their state steps
        /// are combined by ZipEventsState.
        /// </summary>
        internal sealed class ZipEventsReader<TEvent, TServices, TState> : FSharpFunc<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>>>
        {
            public Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>>> ma;
            public Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>>> mb;

            internal ZipEventsReader(Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>>> ma, Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<IEnumerable<Event<TEvent>>, ExecutionError>>> mb)
            {
                this.ma = ma;
                this.mb = mb;
            }

            public override MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>> Invoke(CommandExecutionEnvironment<TServices> environment)
            {
                // ma's reader is invoked before mb's, so any work either does at the environment
                // stage happens in that order.
                var first = ma.Reader.Invoke(environment);
                var second = mb.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>>(new ZipEventsState<TEvent, TState>(first, second));
            }
        }

        /// <summary>
        /// State step for three computations, built by nesting: the second step is itself a zipped
        /// pair, so three inputs give (list, (list, sequence)).
        /// </summary>
        internal sealed class Zip3EventsState<TEvent, TState> : FSharpFunc<TState, (FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>, TState)>
        {
            public MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>> ma;
            /// <summary>
            /// Typically the output of a ZipEventsState, which holds the second and third
            /// computations.
            /// </summary>
            public MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>> mb;

            internal Zip3EventsState(MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>> ma, MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>> mb)
            {
                this.ma = ma;
                this.mb = mb;
            }

            public override (FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>, TState) Invoke(TState s)
            {
                // Same threading as ZipEventsState: ma gets the incoming state, and the nested
                // pair gets ma's output state.
                var (first, afterFirst) = ma.State.Invoke(s);
                var (rest, afterRest) = mb.State.Invoke(afterFirst);
                FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError> result;
                // The error from the first computation wins over any error inside the nested pair.
                // The nested pair already ranks its own two errors the same way, so overall the
                // leftmost error is reported.
                if (first.IsError)
                    result = FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>.NewError(first.ErrorValue);
                else if (rest.IsError)
                    result = FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>.NewError(rest.ErrorValue);
                else
                    result = FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>.NewOk((first.ResultValue, rest.ResultValue));
                // The state after the nested pair is returned, whatever the result.
                return (result, afterRest);
            }
        }

        /// <summary>
        /// Reader for the three-way zip, which hands one environment to both inner readers and
        /// wraps their steps in Zip3EventsState.
        /// </summary>
        internal sealed class Zip3EventsReader<TEvent, TServices, TState> : FSharpFunc<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>>>
        {
            public Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>>> ma;
            public Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>>> mb;

            internal Zip3EventsReader(Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>>> ma, Reader<CommandExecutionEnvironment<TServices>, MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>), ExecutionError>>> mb)
            {
                this.ma = ma;
                this.mb = mb;
            }

            public override MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>> Invoke(CommandExecutionEnvironment<TServices> environment)
            {
                var first = ma.Reader.Invoke(environment);
                // Runs after the first reader, with the same environment.
                var rest = mb.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>>(new Zip3EventsState<TEvent, TState>(first, rest));
            }
        }

        internal sealed partial class Zip4EventsState<TEvent, TState> : FSharpFunc<TState, (FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>))), ExecutionError>, TState)>
        {
            /// <summary>
            /// Leading computation, producing one list of events.
            /// </summary>
            public MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>> ma;
            /// <summary>
            /// Nested three-way result, in the shape Zip3EventsState produces, so that four inputs
            /// nest as (list, (list, (list, sequence))).
            /// </summary>
            public MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>> mb;

            /// <summary>
            /// Stores both steps without running either; state threading happens only when the step
            /// is invoked.
            /// </summary>
            internal Zip4EventsState(MState<TState, FSharpResult<FSharpList<Event<TEvent>>, ExecutionError>> ma, MState<TState, FSharpResult<(FSharpList<Event<TEvent>>, (FSharpList<Event<TEvent>>, IEnumerable<Event<TEvent>>)), ExecutionError>> mb)
            {
                this.ma = ma;
                this.mb = mb;
            }
        }
    }
}
