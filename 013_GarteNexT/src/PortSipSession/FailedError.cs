/*
 * Holds the status code and reason text a server gave when registration failed, as an immutable F#
 * record struct with value semantics. Equality, ordering and hashing all look at both fields, so
 * two values with the same code and reason are interchangeable as dictionary keys or in sorted
 * sets.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// Why registering failed: the server's Code and Reason.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct FailedError : IEquatable<FailedError>, IStructuralEquatable, IComparable<FailedError>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for Code, hidden from the debugger's variable view; a default-constructed
    /// value holds 0 here and null in reason.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int code;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Code
    {
        [DebuggerNonUserCode] get => code;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string reason;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Reason
    {
        [DebuggerNonUserCode] get => reason;
    }

    /// <summary>
    /// Keeps all fields and properties from being trimmed, so reflection-based printing still sees
    /// them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FailedError))]
    public FailedError(int code, string reason)
    {
        this.code = code;
        this.reason = reason;
    }

    /// <summary>
    /// Renders with F#'s %+A structural format, which lists each field by name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FailedError, string>, Unit, string, string, FailedError>("%+A")).Invoke(this);

    public int CompareTo(FailedError obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws InvalidCastException when obj is another type and NullReferenceException
    /// when it is null.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((FailedError)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (FailedError)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, code, other.code);
        if (num != 0) return num;
        // Only reached when the codes tie; with the generic comparer, strings order ordinally by
        // character code, not by culture.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, reason, other.reason);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Starting from 0 the shift terms add nothing, so after this step num is the constant plus
        // the hash of reason; fields are folded in reverse declaration order.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, reason) + ((num << 6) + (num >> 2)));
        // The running value is shifted left 6 and right 2 before the next hash is added, so the
        // position of a field changes its contribution.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, code) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits, so reason is compared only when the codes match.
    /// </summary>
    public bool Equals(FailedError obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, code, obj.code)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, reason, obj.reason);

    public bool Equals(object obj, IEqualityComparer comp) => obj is FailedError other && Equals(other, comp);

    public bool Equals(FailedError obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(code, obj.code)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(reason, obj.reason);

    public override bool Equals(object obj) => obj is FailedError other && Equals(other);
}
