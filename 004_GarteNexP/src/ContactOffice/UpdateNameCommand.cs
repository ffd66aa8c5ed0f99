using System;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// Asks for the office's name to become Name; refused when it already is.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly record struct UpdateNameCommand([property: CompilationMapping(SourceConstructFlags.Field, 0)] string Name)
    : IComparable<UpdateNameCommand>, IComparable
{
    public int CompareTo(UpdateNameCommand other) => string.CompareOrdinal(Name, other.Name);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((UpdateNameCommand)obj);
}
