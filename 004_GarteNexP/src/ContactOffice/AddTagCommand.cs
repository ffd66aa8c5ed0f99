using System;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// Asks for Tag to be added to the office's tags; refused when it is already there.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly record struct AddTagCommand([property: CompilationMapping(SourceConstructFlags.Field, 0)] string Tag)
    : IComparable<AddTagCommand>, IComparable
{
    public int CompareTo(AddTagCommand other) => string.CompareOrdinal(Tag, other.Tag);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AddTagCommand)obj);
}
