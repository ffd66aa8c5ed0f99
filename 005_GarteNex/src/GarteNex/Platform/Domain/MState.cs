using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

[CompilationMapping(SourceConstructFlags.Module)]
public static class MState
{
    /// <summary>
    /// Runs the computation from the given state and returns its value with the state it leaves.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static ValueTuple<A, S> Run<S, A>(MState<S, A> m, S state) => m.wi.Invoke(state);

    /// <summary>
    /// A successful step that leaves the state as it is.
    /// </summary>
    [CompilationSourceName("ret")]
    public static MState<S, FSharpResult<A, E>> ret<S, E, A>(A value) =>
        new MState<S, FSharpResult<A, E>>(new ReturnState<S, FSharpResult<A, E>>(FSharpResult<A, E>.NewOk(value)));

    /// <summary>
    /// Yields a fixed value and passes the state through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ReturnState<S, A> : FSharpFunc<S, ValueTuple<A, S>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public A Value;

        [DebuggerNonUserCode]
        internal ReturnState(A value)
        {
            Value = value;
        }

        public override ValueTuple<A, S> Invoke(S s) => new ValueTuple<A, S>(Value, s);
    }

    /// <summary>
    /// Runs the source, then the computation the continuation builds from its value, from the
    /// state the source left.
    /// </summary>
    [Serializable]
    internal sealed class BindState<S, A, B> : FSharpFunc<S, ValueTuple<B, S>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<S, A> Source;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<A, MState<S, B>> Continuation;

        [DebuggerNonUserCode]
        internal BindState(MState<S, A> source, FSharpFunc<A, MState<S, B>> continuation)
        {
            Source = source;
            Continuation = continuation;
        }

        public override ValueTuple<B, S> Invoke(S s)
        {
            ValueTuple<A, S> patternInput = Source.wi.Invoke(s);
            return Continuation.Invoke(patternInput.Item1).wi.Invoke(patternInput.Item2);
        }
    }

    /// <summary>
    /// Runs the source and maps its value; the state it leaves is returned as is.
    /// </summary>
    [Serializable]
    internal sealed class MapState<S, A, B> : FSharpFunc<S, ValueTuple<B, S>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<S, A> Source;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<A, B> Mapping;

        [DebuggerNonUserCode]
        internal MapState(MState<S, A> source, FSharpFunc<A, B> mapping)
        {
            Source = source;
            Mapping = mapping;
        }

        public override ValueTuple<B, S> Invoke(S s)
        {
            ValueTuple<A, S> patternInput = Source.wi.Invoke(s);
            return new ValueTuple<B, S>(Mapping.Invoke(patternInput.Item1), patternInput.Item2);
        }
    }

    /// <summary>
    /// Runs the left computation, then the right one from the state the left one left, and pairs
    /// their values.
    /// </summary>
    [Serializable]
    internal sealed class MergeState<S, A, B> : FSharpFunc<S, ValueTuple<ValueTuple<A, B>, S>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<S, A> Left;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<S, B> Right;

        [DebuggerNonUserCode]
        internal MergeState(MState<S, A> left, MState<S, B> right)
        {
            Left = left;
            Right = right;
        }

        public override ValueTuple<ValueTuple<A, B>, S> Invoke(S s)
        {
            ValueTuple<A, S> patternInput = Left.wi.Invoke(s);
            ValueTuple<B, S> patternInput1 = Right.wi.Invoke(patternInput.Item2);
            return new ValueTuple<ValueTuple<A, B>, S>(new ValueTuple<A, B>(patternInput.Item1, patternInput1.Item1), patternInput1.Item2);
        }
    }

    /// <summary>
    /// The computation expression builder behind mstate { ... }.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class Builder
    {
        public MState<S, B> Bind<S, A, B>(MState<S, A> m, FSharpFunc<A, MState<S, B>> f) =>
            new MState<S, B>(new BindState<S, A, B>(m, f));

        public MState<S, B> BindReturn<S, A, B>(MState<S, A> m, FSharpFunc<A, B> f) =>
            new MState<S, B>(new MapState<S, A, B>(m, f));

        /// <summary>
        /// The sources run in the order given, left first.
        /// </summary>
        public MState<S, ValueTuple<A, B>> MergeSources<S, A, B>(MState<S, A> m1, MState<S, B> m2) =>
            new MState<S, ValueTuple<A, B>>(new MergeState<S, A, B>(m1, m2));
    }
}
