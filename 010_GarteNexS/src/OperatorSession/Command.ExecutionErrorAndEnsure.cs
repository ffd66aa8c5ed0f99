/*
 * Defines the errors a session command can fail with, as a value type that compares, hashes and
 * equates only by its tag. It also defines the function objects that carry a command's result
 * through a reader over the execution environment and a state step over the session state. The
 * Ensure readers ignore the environment and return a step built earlier, which yields a fixed
 * result and leaves the state as it was. EnsureResultReader turns a unit result into an empty
 * event list. The time readers read the environment's clock, and StartedEventFunction turns that
 * timestamp into one Started event. An error from any step passes on unchanged, together with the
 * state that step returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.S.OperatorSession;

public static partial class Command
{
    /// <summary>
    /// Seven cases with no payload, each just a tag from 0 to 6, so two values are equal exactly
    /// when their tags match; default(ExecutionError) has tag 0 and so reads as SessionNotFound.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    [Struct]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [RequireQualifiedAccess]
    public readonly struct ExecutionError : IEquatable<ExecutionError>, IComparable<ExecutionError>, IComparable,
        IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// The case names by tag, which the F# printer behind ToString reads.
        /// </summary>
        public static class Tags
        {
            public const int SessionNotFound = 0;
            public const int SessionBusy = 1;
            public const int StatusAlreadyAssigned = 2;
            public const int StatusAlreadyRequested = 3;
            public const int StatusRequestNotFound = 4;
            public const int StatusAlreadyProposed = 5;
            public const int StatusProposalNotFound = 6;
        }

        /// <summary>
        /// The only field; every case property, comparison, hash and equality check reads it and
        /// nothing else.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Each case property builds a fresh value with new(tag) on every read, which is harmless
        /// because values holding the same tag compare equal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionError SessionNotFound => new(0);

        /// <summary>
        /// Each Is property tests the tag directly, so exactly one of them is true for a value
        /// obtained from a case property.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSessionNotFound
        {
            [DebuggerNonUserCode] get => _tag == 0;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionError SessionBusy => new(1);

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSessionBusy
        {
            [DebuggerNonUserCode] get => _tag == 1;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionError StatusAlreadyAssigned => new(2);

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsStatusAlreadyAssigned
        {
            [DebuggerNonUserCode] get => _tag == 2;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionError StatusAlreadyRequested => new(3);

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsStatusAlreadyRequested
        {
            [DebuggerNonUserCode] get => _tag == 3;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionError StatusRequestNotFound => new(4);

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsStatusRequestNotFound
        {
            [DebuggerNonUserCode] get => _tag == 4;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionError StatusAlreadyProposed => new(5);

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsStatusAlreadyProposed
        {
            [DebuggerNonUserCode] get => _tag == 5;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionError StatusProposalNotFound => new(6);

        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsStatusProposalNotFound
        {
            [DebuggerNonUserCode] get => _tag == 6;
        }

        /// <summary>
        /// Stores any int without a range check; the case properties only pass 0 to 6, and a value
        /// built with another tag would match no Is property.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ExecutionError))]
        [DebuggerNonUserCode]
        internal ExecutionError(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Exposes the raw tag, whose values line up with the constants in Tags, so callers can
        /// switch on it.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        [SpecialName]
        [DebuggerNonUserCode]
        internal string __DebugDisplay()
        {
            // Reuses ToString through interpolation, so the debugger shows the same text as
            // printing does.
            return $"{this}";
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            // Formats with the F# %+A printer, which writes a field-less union case by its name,
            // so tag 1 prints as SessionBusy.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionError, string>, Unit, string, string, ExecutionError>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders cases by declaration order through tag subtraction: SessionBusy (1) against
        /// StatusRequestNotFound (4) gives 1 - 4 = -3. Callers should test only the sign; the tags
        /// are at most 6 apart, so the subtraction cannot overflow.
        /// </summary>
        public int CompareTo(ExecutionError obj)
        {
            ref var other = ref obj;
            var tag = _tag;
            var tag2 = other._tag;
            if (tag == tag2)
            {
                return 0;
            }
            return tag - tag2;
        }

        public int CompareTo(object obj)
        {
            // Unboxes obj, so an object of another type throws InvalidCastException and null
            // throws NullReferenceException instead of returning an order.
            return CompareTo((ExecutionError) obj);
        }

        /// <summary>
        /// Ignores comp because the tag alone decides the order; the unboxing throws the same way
        /// as the object overload above.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ExecutionError) obj;
            ref var other2 = ref other;
            var tag = _tag;
            var tag2 = other2._tag;
            if (tag == tag2)
            {
                return 0;
            }
            return tag - tag2;
        }

        /// <summary>
        /// The hash is the tag itself, so StatusAlreadyProposed hashes to 5 and equal values always
        /// hash alike; comp is not used.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Routes through the structural overload, which gives the same tag-based hash whatever
            // comparer is passed.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equality is tag equality; comp is ignored because there is no payload to compare.
        /// </summary>
        public bool Equals(ExecutionError obj, IEqualityComparer comp)
        {
            ref var other = ref obj;
            var tag = _tag;
            var tag2 = other._tag;
            return tag == tag2;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Any object that is not a boxed ExecutionError, null included, counts as unequal
            // rather than throwing.
            if (obj is ExecutionError other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(ExecutionError obj)
        {
            ref var other = ref obj;
            var tag = _tag;
            var tag2 = other._tag;
            return tag == tag2;
        }

        public override bool Equals(object obj)
        {
            var obj2 = obj;
            // The pattern test fails for null and for other types, so this overload returns false
            // where CompareTo(object) would throw.
            if (obj2 is ExecutionError obj3)
            {
                var other = obj3;
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// State step that returns the result it was built with, paired with the state it receives
    /// unchanged, so every run gives the same outcome.
    /// </summary>
    [Serializable]
    internal sealed class EnsureOkState<TState> : FSharpFunc<TState, (FSharpResult<Unit, ExecutionError>, TState)>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> result;

        [DebuggerNonUserCode]
        internal EnsureOkState(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The state passes through untouched; only the stored result is reported.
        /// </summary>
        public override (FSharpResult<Unit, ExecutionError>, TState) Invoke(TState s)
        {
            return (result, s);
        }
    }

    /// <summary>
    /// Reader that ignores the execution environment and returns the step in state2, so every
    /// environment gets the same step.
    /// </summary>
    [Serializable]
    internal sealed class EnsureOkReader<TEnvironment, TState> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<Unit, ExecutionError>> state2;

        [DebuggerNonUserCode]
        internal EnsureOkReader(MState<TState, FSharpResult<Unit, ExecutionError>> state2)
        {
            this.state2 = state2;
        }

        /// <summary>
        /// environment is accepted only to fit the reader shape and is never read.
        /// </summary>
        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            return state2;
        }
    }

    /// <summary>
    /// Behaves exactly like EnsureOkState: it returns whatever result it was built with, Ok or
    /// Error, without inspecting it.
    /// </summary>
    [Serializable]
    internal sealed class EnsureErrorState<TState> : FSharpFunc<TState, (FSharpResult<Unit, ExecutionError>, TState)>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> result;

        [DebuggerNonUserCode]
        internal EnsureErrorState(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override (FSharpResult<Unit, ExecutionError>, TState) Invoke(TState s)
        {
            return (result, s);
        }
    }

    /// <summary>
    /// Like EnsureOkReader, it ignores the environment and returns the step in state3.
    /// </summary>
    [Serializable]
    internal sealed class EnsureErrorReader<TEnvironment, TState> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<Unit, ExecutionError>> state3;

        [DebuggerNonUserCode]
        internal EnsureErrorReader(MState<TState, FSharpResult<Unit, ExecutionError>> state3)
        {
            this.state3 = state3;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            return state3;
        }
    }

    /// <summary>
    /// State step that keeps a wrapped step's error but swaps its unit success for an empty event
    /// list, so unit checks can sit where event-producing steps are expected.
    /// </summary>
    [Serializable]
    internal sealed class UnitToEventsFunction<TId, TData, TState> : FSharpFunc<TState, (FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>, TState)>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<Unit, ExecutionError>> state;

        [DebuggerNonUserCode]
        internal UnitToEventsFunction(MState<TState, FSharpResult<Unit, ExecutionError>> state)
        {
            this.state = state;
        }

        public override (FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>, TState) Invoke(TState s)
        {
            // Runs the wrapped step first, so any state change it makes is kept even when its
            // result is an error.
            var tuple = state.State.Invoke(s);
            var item = tuple.Item2;
            var fsharpResult = tuple.Item1;
            // Ok(()) becomes Ok of an empty list, and Error(SessionBusy) stays Error(SessionBusy);
            // in both cases the state returned by the wrapped step is passed on.
            return ((fsharpResult.IsError ? FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>.NewError(fsharpResult.ErrorValue) : FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>.NewOk(FSharpList<Event<TId, TData>>.Empty)), item);
        }
    }

    /// <summary>
    /// Lifts a reader of unit steps into a reader of event-list steps by wrapping the step it
    /// yields in UnitToEventsFunction.
    /// </summary>
    [Serializable]
    internal sealed class EnsureResultReader<TEnvironment, TId, TData, TState> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader2;

        [DebuggerNonUserCode]
        internal EnsureResultReader(Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader2)
        {
            this.reader2 = reader2;
        }

        public override MState<TState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            // reader2 runs against the environment here, but the step it yields only runs once the
            // returned MState is invoked with a state.
            return new MState<TState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>>(new UnitToEventsFunction<TId, TData, TState>(reader2.Reader.Invoke(environment)));
        }
    }

    /// <summary>
    /// Reader that yields the environment's Now value.
    /// </summary>
    [Serializable]
    internal sealed class CurrentTimeSource<TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>
    {
        [DebuggerNonUserCode]
        internal CurrentTimeSource()
        {
        }

        public override DateTimeOffset Invoke(CommandExecutionEnvironment<TEnvironment> commandExecutionEnvironment)
        {
            return commandExecutionEnvironment.Now;
        }

        /// <summary>
        /// One shared instance for each TEnvironment; it has no fields, so sharing it carries
        /// nothing from one call to the next.
        /// </summary>
        internal static readonly CurrentTimeSource<TEnvironment> Instance = new CurrentTimeSource<TEnvironment>();
    }

    /// <summary>
    /// State step that returns a fixed timestamp result and leaves the state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class TimestampResultFunction<TState> : FSharpFunc<TState, (FSharpResult<DateTimeOffset, ExecutionError>, TState)>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<DateTimeOffset, ExecutionError> result;

        [DebuggerNonUserCode]
        internal TimestampResultFunction(FSharpResult<DateTimeOffset, ExecutionError> result)
        {
            this.result = result;
        }

        public override (FSharpResult<DateTimeOffset, ExecutionError>, TState) Invoke(TState s)
        {
            return (result, s);
        }
    }

    /// <summary>
    /// Reader that reads the time through reader3 and packs it into a step that always succeeds.
    /// </summary>
    [Serializable]
    internal sealed class EnsureTimeReader<TEnvironment, TState> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> reader3;

        [DebuggerNonUserCode]
        internal EnsureTimeReader(Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> reader3)
        {
            this.reader3 = reader3;
        }

        public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            // The time is read once, when this reader runs with an environment, not when the step
            // runs; running the returned step again reuses that timestamp.
            var now = reader3.Reader.Invoke(environment);
            // Always Ok, because reading the time has no error case in this code.
            var result = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now);
            return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new TimestampResultFunction<TState>(result));
        }
    }

    /// <summary>
    /// State step that turns a successful timestamp into a list holding one Started event for the
    /// command.
    /// </summary>
    [Serializable]
    internal sealed class StartedEventFunction<TId, TData, TState> : FSharpFunc<TState, (FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>, TState)>
    {
        /// <summary>
        /// Supplies its yt value to each Started event this step builds.
        /// </summary>
        public EnsureCommand<TId> command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state;

        [DebuggerNonUserCode]
        internal StartedEventFunction(EnsureCommand<TId> command, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state)
        {
            this.command = command;
            this.state = state;
        }

        public override (FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>, TState) Invoke(TState s)
        {
            // Runs the timestamp step first and keeps the state it returns for the final pair.
            var tuple = state.State.Invoke(s);
            var item = tuple.Item2;
            var fsharpResult = tuple.Item1;
            FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError> item2;
            if (fsharpResult.IsError)
            {
                // An error from the timestamp step is forwarded as is, with no event built.
                item2 = FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>.NewError(fsharpResult.ErrorValue);
            }
            else
            {
                var now = fsharpResult.ResultValue;
                // For a timestamp t, the result is Ok of a one-element list holding
                // Started(command.yt, t), built by consing onto the empty list.
                var item4 = Event<TId, TData>.NewStarted(new StartedEvent<TId>(command.yt, now));
                item2 = FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>.NewOk(FSharpList<Event<TId, TData>>.Cons(item4, FSharpList<Event<TId, TData>>.Empty));
            }
            return (item2, item);
        }
    }

    [Serializable]
    internal sealed partial class EnsureEventsReader<TEnvironment, TId, TData, TState> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>>>
    {
        /// <summary>
        /// The command whose yt value goes into the Started event.
        /// </summary>
        public EnsureCommand<TId> command;

        /// <summary>
        /// A reader whose step has the timestamp result type that StartedEventFunction takes; it is
        /// stored next to the command.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> TimeReader;

        /// <summary>
        /// Stores both arguments as given, with no null check.
        /// </summary>
        [DebuggerNonUserCode]
        internal EnsureEventsReader(EnsureCommand<TId> command, Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> timeReader)
        {
            this.command = command;
            this.TimeReader = timeReader;
        }
    }
}
