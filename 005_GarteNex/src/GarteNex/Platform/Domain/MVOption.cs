/*
 * Shorthand constructors for MVOption: OfValue wraps a value as present, and Empty returns the
 * type's absent value.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

[CompilationMapping(SourceConstructFlags.Module)]
public static class MVOption
{
    [CompilationSourceName("ofValue")]
    public static MVOption<T> OfValue<T>(T value) => new MVOption<T>(FSharpValueOption<T>.NewValueSome(value));

    [CompilationSourceName("empty")]
    public static MVOption<T> Empty<T>() => MVOption<T>.Empty;
}
