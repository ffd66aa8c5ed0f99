/*
 * Wraps one PhoneNumber in an immutable struct with equality, ordering and hashing that all defer
 * to that value through FSharp.Core's generic helpers; two Contexts are equal exactly when their
 * numbers are.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// What a registered session knows of itself: the phone number it registered as.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct Context : IEquatable<Context>, IStructuralEquatable, IComparable<Context>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly PhoneNumber phoneNumber;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public PhoneNumber PhoneNumber
    {
        [DebuggerNonUserCode] get => phoneNumber;
    }

    /// <summary>
    /// Stores phoneNumber without checks; a default(Context) holds PhoneNumber's default value
    /// instead.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Context))]
    public Context(PhoneNumber phoneNumber)
    {
        this.phoneNumber = phoneNumber;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Context, string>, Unit, string, string, Context>("%+A")).Invoke(this);

    public int CompareTo(Context obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing a null obj throws NullReferenceException, and an object of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Context)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Context)obj;
        int num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, phoneNumber, other.phoneNumber);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num at 0, the result is the fixed constant plus the PhoneNumber's hash, so equal
        // numbers always give equal Context hashes.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, phoneNumber) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Context obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, phoneNumber, obj.phoneNumber);

    /// <summary>
    /// Returns false for a null or non-Context obj instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Context other && Equals(other, comp);

    public bool Equals(Context obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(phoneNumber, obj.phoneNumber);

    public override bool Equals(object obj) => obj is Context other && Equals(other);
}
