/*
 * Wraps a text in a one-case struct whose equality, ordering and hashing defer to that text
 * through F#'s generic operations, and whose Tag is always 0. NewEmergencyContact takes any
 * string, null included, and does no check of its own; the nine-digit rule is applied only in
 * Command.execute. default(EmergencyContact) holds a null text.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

/// <summary>
/// The phone number to call for the user in an emergency. Command.execute refuses one that is
/// not exactly nine digits.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct EmergencyContact : IEquatable<EmergencyContact>, IStructuralEquatable, IComparable<EmergencyContact>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EmergencyContact))]
    [DebuggerNonUserCode]
    internal EmergencyContact(string item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static EmergencyContact NewEmergencyContact(string item) => new EmergencyContact(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public string Item
    {
        [DebuggerNonUserCode] get => item;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EmergencyContact, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EmergencyContact, string>, Unit, string, string, EmergencyContact>("%+A")).Invoke(this);

    /// <summary>
    /// Compares the two texts with F#'s generic comparer, which orders strings ordinally by
    /// character code, so "012345678" sorts before "123456789".
    /// </summary>
    public int CompareTo(EmergencyContact obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EmergencyContact)obj);

    /// <summary>
    /// Unboxes obj, so this overload also throws for a null or an object of another type.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((EmergencyContact)obj).item);

    /// <summary>
    /// A fixed offset is added to the text's hash, so contacts with equal texts hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EmergencyContact obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EmergencyContact other && Equals(other, comp);

    /// <summary>
    /// Texts are equal only when they match character for character, so "123 456 789" and
    /// "123456789" are different contacts.
    /// </summary>
    public bool Equals(EmergencyContact obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is EmergencyContact other && Equals(other);
}
