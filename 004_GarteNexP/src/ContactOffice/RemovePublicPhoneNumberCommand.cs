using System;
using System.Collections.Generic;
using GarteNex.Shared;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// Asks for PhoneNumber to be taken off the public numbers; refused when it is not one.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly record struct RemovePublicPhoneNumberCommand([property: CompilationMapping(SourceConstructFlags.Field, 0)] PhoneNumber PhoneNumber)
    : IComparable<RemovePublicPhoneNumberCommand>, IComparable
{
    public int CompareTo(RemovePublicPhoneNumberCommand other) => Comparer<PhoneNumber>.Default.Compare(PhoneNumber, other.PhoneNumber);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RemovePublicPhoneNumberCommand)obj);
}
