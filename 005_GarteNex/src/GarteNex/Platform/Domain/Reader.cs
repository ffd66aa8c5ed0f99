using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

[CompilationMapping(SourceConstructFlags.Module)]
public static class Reader
{
    /// <summary>
    /// Builds a reader from a C# function; the function runs each time the reader is given an
    /// environment.
    /// </summary>
    public static Reader<E, A> For<E, A>(Func<E, A> reader) =>
        new Reader<E, A>(FuncConvert.FromFunc(reader));
}
