using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A state computation: a record of one function from a state to a value and the state that
/// follows it. The module code reads the field as wi, other parts read it as State.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class MState<S, A>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<S, ValueTuple<A, S>> wi;

    public MState(FSharpFunc<S, ValueTuple<A, S>> state)
    {
        wi = state;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<S, ValueTuple<A, S>> State
    {
        [DebuggerNonUserCode]
        get => wi;
    }
}
