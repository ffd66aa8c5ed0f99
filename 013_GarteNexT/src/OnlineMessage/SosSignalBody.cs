/*
 * Wraps one AcquiredGeolocation as an immutable record value for an SOS signal. Its equality,
 * hashing, ordering and printing all go through FSharp.Core generic helpers applied to that single
 * field. The parameterless and typed overloads feed the comparer-taking ones: CompareTo passes
 * GenericComparer and GetHashCode passes GenericEqualityComparer. Every result therefore depends
 * only on how AcquiredGeolocation itself compares and hashes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.T.OnlineMessage;

/// <summary>
/// Where the user is, sent with an SOS signal.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct SosSignalBody : IEquatable<SosSignalBody>, IStructuralEquatable, IComparable<SosSignalBody>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly AcquiredGeolocation acquiredGeolocation;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public AcquiredGeolocation AcquiredGeolocation
    {
        [DebuggerNonUserCode] get => acquiredGeolocation;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SosSignalBody))]
    public SosSignalBody(AcquiredGeolocation acquiredGeolocation)
    {
        // Because this is a struct, default(SosSignalBody) skips this constructor and leaves the
        // field at its own default value.
        this.acquiredGeolocation = acquiredGeolocation;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SosSignalBody, string>, Unit, string, string, SosSignalBody>("%+A")).Invoke(this);

    public int CompareTo(SosSignalBody obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes obj, so a null or a value of another type throws at the cast instead of yielding a
    /// sign.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SosSignalBody)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (SosSignalBody)obj;
        int num;
        // With one field there is no tie-breaking: the sign comes straight from comparing the two
        // geolocations under comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, acquiredGeolocation, other.acquiredGeolocation);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // num starts at 0, so (num << 6) + (num >> 2) is 0 and the result is -1640531527 plus the
        // field's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, acquiredGeolocation) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(SosSignalBody obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, acquiredGeolocation, obj.acquiredGeolocation);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SosSignalBody other && Equals(other, comp);

    /// <summary>
    /// Takes no comparer and applies FSharp.Core's default generic equality to the field directly.
    /// </summary>
    public bool Equals(SosSignalBody obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(acquiredGeolocation, obj.acquiredGeolocation);

    /// <summary>
    /// A boxed value of another type, or null, gives false rather than throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is SosSignalBody other && Equals(other);
}
