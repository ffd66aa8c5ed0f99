using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// A view step: reads the environment, writes output and yields a value or an error. Nothing runs
/// until the reader is given its environment. The module code reads the field as it, other parts
/// read it as ViewInfo.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ViewInfo<TEnvironment, TOutput, TError, TValue> : ViewInfoField<TEnvironment, TOutput, TError, TValue>
{
    public ViewInfo(Reader<TEnvironment, Writer<TOutput, FSharpResult<TValue, TError>>> viewInfo) : base(viewInfo)
    {
    }
}

/// <summary>
/// Holds the one field of ViewInfo under its own name. C# lets no member of a type bear the type's
/// name, so the field is declared here and inherited.
/// </summary>
[Serializable]
public abstract class ViewInfoField<TEnvironment, TOutput, TError, TValue>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Reader<TEnvironment, Writer<TOutput, FSharpResult<TValue, TError>>> it;

    private protected ViewInfoField(Reader<TEnvironment, Writer<TOutput, FSharpResult<TValue, TError>>> viewInfo)
    {
        it = viewInfo;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Reader<TEnvironment, Writer<TOutput, FSharpResult<TValue, TError>>> ViewInfo
    {
        [DebuggerNonUserCode]
        get => it;
    }
}
