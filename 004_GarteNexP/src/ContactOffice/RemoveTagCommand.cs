using System;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// Asks for Tag to be taken off the office's tags; refused when it is not there.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly record struct RemoveTagCommand([property: CompilationMapping(SourceConstructFlags.Field, 0)] string Tag)
    : IComparable<RemoveTagCommand>, IComparable
{
    public int CompareTo(RemoveTagCommand other) => string.CompareOrdinal(Tag, other.Tag);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RemoveTagCommand)obj);
}
