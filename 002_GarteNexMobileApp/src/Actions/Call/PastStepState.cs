/*
 * Records how a finished call step ended as one of three cached instances, Completed, Failed or
 * Skipped, told apart only by an integer tag. Equality, hashing and ordering use the tag alone, so
 * two objects with the same tag are equal even when they are different instances. The call view
 * attaches one of these values to each finished step.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Call;

/// <summary>
/// How a finished step of the call ended.
/// </summary>

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class PastStepState : IEquatable<PastStepState>, IStructuralEquatable, IComparable<PastStepState>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Switch constants for Tag; each must equal the number passed to the matching cached instance,
    /// since the Is properties compare against literals rather than these constants.
    /// </summary>
    public static class Tags
    {
        public const int Completed = 0;
        public const int Failed = 1;
        public const int Skipped = 2;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal PastStepState(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    internal static readonly PastStepState _unique_Completed = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static PastStepState Completed => _unique_Completed;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCompleted => _tag == 0;

    internal static readonly PastStepState _unique_Failed = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static PastStepState Failed => _unique_Failed;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFailed => _tag == 1;

    internal static readonly PastStepState _unique_Skipped = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static PastStepState Skipped => _unique_Skipped;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSkipped => _tag == 2;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PastStepState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PastStepState, string>, Unit, string, string, PastStepState>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(PastStepState obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// A null argument becomes a null PastStepState and compares as 1, and an object of another
    /// type throws InvalidCastException; Failed.CompareTo((object)Skipped) returns 1 - 2 = -1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((PastStepState)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((PastStepState)obj);

    /// <summary>
    /// The tag is the hash, so Completed, Failed and Skipped hash to 0, 1 and 2 whatever comparer
    /// is passed.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equal only for the same tag; a null argument is never equal.
    /// </summary>
    public bool Equals(PastStepState obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is PastStepState other && Equals(other, comp);

    public bool Equals(PastStepState obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is PastStepState other && Equals(other);
}
