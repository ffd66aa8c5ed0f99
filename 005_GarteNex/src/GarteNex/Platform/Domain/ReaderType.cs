using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A reader: a record of one function from an environment to a value. Nothing runs until the
/// function is given its environment. The module code reads the field as wf, other parts read it
/// as Reader.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Reader<E, A> : ReaderField<E, A>
{
    public Reader(FSharpFunc<E, A> reader) : base(reader)
    {
    }
}

/// <summary>
/// Holds the one field of Reader under its own name. C# lets no member of a type bear the type's
/// name, so the field is declared here and inherited.
/// </summary>
[Serializable]
public abstract class ReaderField<E, A>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<E, A> wf;

    private protected ReaderField(FSharpFunc<E, A> reader)
    {
        wf = reader;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<E, A> Reader
    {
        [DebuggerNonUserCode]
        get => wf;
    }
}
