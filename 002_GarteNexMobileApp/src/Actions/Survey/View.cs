/*
 * Every member answers without reading state: ordering always ties, equality always holds and the
 * hash is always 0, so one survey view can stand for any other.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Survey;

/// <summary>
/// The survey panel; its text is fixed, so the view holds nothing and every value is equal.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public readonly struct View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    public int CompareTo(View obj) => 0;

    /// <summary>
    /// A null argument throws NullReferenceException from the unboxing cast, and a boxed non-View
    /// throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj);

    public int GetHashCode(IEqualityComparer comp) => 0;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(View obj, IEqualityComparer comp) => true;

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    public bool Equals(View obj) => true;

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
