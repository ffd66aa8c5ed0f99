/*
 * Wraps an AsteriskInfo as the payload of the operator direction event's update case. Its
 * equality, ordering and hashing defer to the wrapped value, so two events compare, hash and match
 * exactly as their AsteriskInfo values do, which in turn comes down to the queue string.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OperatorDirection;

/// <summary>
/// The direction's exchange details were set to asteriskInfo.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AsteriskInfoUpdatedEvent : IEquatable<AsteriskInfoUpdatedEvent>, IStructuralEquatable, IComparable<AsteriskInfoUpdatedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Being a struct, this is never null. default(AsteriskInfoUpdatedEvent) holds an AsteriskInfo
    /// with a null queue.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly AsteriskInfo _asteriskInfo;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public AsteriskInfo asteriskInfo
    {
        [DebuggerNonUserCode] get => _asteriskInfo;
    }

    /// <summary>
    /// The payload is a readonly struct held by value, so an event's details cannot change once it
    /// is built.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AsteriskInfoUpdatedEvent))]
    public AsteriskInfoUpdatedEvent(AsteriskInfo asteriskInfo)
    {
        this._asteriskInfo = asteriskInfo;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AsteriskInfoUpdatedEvent, string>, Unit, string, string, AsteriskInfoUpdatedEvent>("%+A")).Invoke(this);

    public int CompareTo(AsteriskInfoUpdatedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((AsteriskInfoUpdatedEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (AsteriskInfoUpdatedEvent)obj;
        int num;
        // F#'s generic comparer reaches AsteriskInfo's own comparer-taking CompareTo, so events
        // order by queue.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _asteriskInfo, other._asteriskInfo);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // This nests the hash scheme: the result is the constant plus AsteriskInfo's hash, which
        // is itself the constant plus the queue's hash. For a null queue, the two constants sum
        // past int's range and, unchecked, wrap to 1013904242.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _asteriskInfo) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(AsteriskInfoUpdatedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _asteriskInfo, obj._asteriskInfo);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AsteriskInfoUpdatedEvent other && Equals(other, comp);

    /// <summary>
    /// Compares the wrapped AsteriskInfo values with F#'s default equality.
    /// </summary>
    public bool Equals(AsteriskInfoUpdatedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_asteriskInfo, obj._asteriskInfo);

    /// <summary>
    /// Null or another type returns false.
    /// </summary>
    public override bool Equals(object obj) => obj is AsteriskInfoUpdatedEvent other && Equals(other);
}
