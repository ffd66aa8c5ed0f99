using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A parser: a record of one function, from a state to the parsed value and the state that
/// follows it, or ValueNone when the input does not match. The parser module reads the field as
/// wj, other parts read it as Parser.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Parser<TState, TResult> : ParserField<TState, TResult>
{
    public Parser(FSharpFunc<TState, FSharpValueOption<ValueTuple<TResult, TState>>> parser) : base(parser)
    {
    }
}

/// <summary>
/// Holds the one field of Parser under its own name. C# lets no member of a type, nor an
/// extension of it, bear the type's name, so the field is declared here and inherited.
/// </summary>
[Serializable]
public abstract class ParserField<TState, TResult>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<TState, FSharpValueOption<ValueTuple<TResult, TState>>> wj;

    private protected ParserField(FSharpFunc<TState, FSharpValueOption<ValueTuple<TResult, TState>>> parser)
    {
        wj = parser;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<TState, FSharpValueOption<ValueTuple<TResult, TState>>> Parser
    {
        [DebuggerNonUserCode]
        get => wj;
    }
}
