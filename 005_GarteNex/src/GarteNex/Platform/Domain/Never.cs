using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A type with no values, for a slot that can never be filled, e.g. MVOption&lt;Never&gt; is always
/// empty. Its constructor is private and never called.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class Never
{
    private Never()
    {
    }
}
