using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A command run: a record of one reader that, given the environment, yields a state computation
/// whose value is the command's result or its error. The module code reads the field as wl, other
/// parts read it as CommandExecution.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CommandExecution<E, S, Err, A> : CommandExecutionField<E, S, Err, A>
{
    public CommandExecution(Reader<E, MState<S, FSharpResult<A, Err>>> commandExecution) : base(commandExecution)
    {
    }
}

/// <summary>
/// Holds the one field of CommandExecution under its own name. C# lets no member of a type bear
/// the type's name, so the field is declared here and inherited.
/// </summary>
[Serializable]
public abstract class CommandExecutionField<E, S, Err, A>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Reader<E, MState<S, FSharpResult<A, Err>>> wl;

    private protected CommandExecutionField(Reader<E, MState<S, FSharpResult<A, Err>>> commandExecution)
    {
        wl = commandExecution;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Reader<E, MState<S, FSharpResult<A, Err>>> CommandExecution
    {
        [DebuggerNonUserCode]
        get => wl;
    }
}
