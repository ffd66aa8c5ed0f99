/*
 * A command value that carries only the direction in which to open a conversation. Equality,
 * hashing and ordering all go through FSharp.Core's structural helpers on that one field.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.MessagingSession;

/// <summary>
/// Opens a closed conversation in Direction, with no operator assigned yet.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct OpenCommand : IEquatable<OpenCommand>, IStructuralEquatable, IComparable<OpenCommand>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Shared.Direction direction;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OpenCommand))]
    public OpenCommand(global::GarteNex.Shared.Direction direction)
    {
        // No checks are made. The direction is stored as given.
        this.direction = direction;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Shared.Direction Direction
    {
        [DebuggerNonUserCode] get => direction;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OpenCommand, string>, Unit, string, string, OpenCommand>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes this value and uses the generic comparer, so it agrees with the IComparer overload
    /// called with that comparer.
    /// </summary>
    public int CompareTo(OpenCommand obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing a null argument throws NullReferenceException, and an argument of another type
    /// throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((OpenCommand)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (OpenCommand)obj;
        // With a single field, its comparison result is the whole answer.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, direction, other.direction);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Since num starts at 0, both shifted terms are 0. The hash is therefore the constant plus
        // hash(direction), with int wraparound.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, direction) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Delegates the direction comparison to the passed comparer.
    /// </summary>
    public bool Equals(OpenCommand obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, direction, obj.direction);

    public bool Equals(object obj, IEqualityComparer comp) => obj is OpenCommand other && Equals(other, comp);

    /// <summary>
    /// Uses FSharp.Core's ER equality on the direction.
    /// </summary>
    public bool Equals(OpenCommand obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(direction, obj.direction);

    /// <summary>
    /// An argument that is null or of another type gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is OpenCommand other && Equals(other);
}
