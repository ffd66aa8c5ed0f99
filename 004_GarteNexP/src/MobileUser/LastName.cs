/*
 * Holds a profile's last name as a single string with value semantics. Comparison, equality and
 * hashing each pass that string to the F# generic helpers, and ToString uses F# structured
 * printing. The struct itself accepts any string, including an empty one or null.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

/// <summary>
/// The last name in a user's profile. Command.execute refuses one that is empty or only white
/// space.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct LastName : IEquatable<LastName>, IStructuralEquatable, IComparable<LastName>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The sole field; default(LastName) leaves it null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LastName))]
    [DebuggerNonUserCode]
    internal LastName(string item)
    {
        this.item = item;
    }

    /// <summary>
    /// Public factory; it wraps the string exactly as passed.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static LastName NewLastName(string item) => new LastName(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public string Item
    {
        [DebuggerNonUserCode] get => item;
    }

    /// <summary>
    /// Fixed at 0 because the union has a single case.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LastName, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// "%+A" formatting prints the case name followed by the quoted string.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LastName, string>, Unit, string, string, LastName>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes and uses the generic comparer, which compares strings ordinally. "Zed" sorts before
    /// "abe" because uppercase letters have lower codes.
    /// </summary>
    public int CompareTo(LastName obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((LastName)obj);

    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((LastName)obj).item);

    /// <summary>
    /// The string's hash plus a fixed constant. .NET string hashes vary between processes, so this
    /// value does not carry over from one run to the next.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// With a caller's comparer, the string test is handed to that comparer.
    /// </summary>
    public bool Equals(LastName obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, obj.item);

    /// <summary>
    /// Null or another type yields false, unlike CompareTo(object), which throws.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is LastName other && Equals(other, comp);

    public bool Equals(LastName obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is LastName other && Equals(other);
}
