using System;
using System.Collections.Generic;
using GarteNex.Shared;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// Asks for PhoneNumber to be added to the public numbers; refused when it is already one.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly record struct AddPublicPhoneNumberCommand([property: CompilationMapping(SourceConstructFlags.Field, 0)] PhoneNumber PhoneNumber)
    : IComparable<AddPublicPhoneNumberCommand>, IComparable
{
    public int CompareTo(AddPublicPhoneNumberCommand other) => Comparer<PhoneNumber>.Default.Compare(PhoneNumber, other.PhoneNumber);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AddPublicPhoneNumberCommand)obj);
}
