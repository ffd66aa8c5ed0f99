using System;
using System.Collections.Generic;
using GarteNex.Shared;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// Asks for PhoneNumber to be added to the private numbers; refused when it is already one.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly record struct AddPrivatePhoneNumberCommand([property: CompilationMapping(SourceConstructFlags.Field, 0)] PhoneNumber PhoneNumber)
    : IComparable<AddPrivatePhoneNumberCommand>, IComparable
{
    public int CompareTo(AddPrivatePhoneNumberCommand other) => Comparer<PhoneNumber>.Default.Compare(PhoneNumber, other.PhoneNumber);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AddPrivatePhoneNumberCommand)obj);
}
