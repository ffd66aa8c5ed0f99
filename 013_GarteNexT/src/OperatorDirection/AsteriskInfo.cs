/*
 * Wraps a single exchange queue name as an immutable value with structural equality, ordering and
 * hashing over that string. Overloads without a comparer forward to the comparer-taking ones or to
 * F#'s generic primitives.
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
/// The telephone exchange queue an operator direction's calls arrive in.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AsteriskInfo : IEquatable<AsteriskInfo>, IStructuralEquatable, IComparable<AsteriskInfo>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string queue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Queue
    {
        [DebuggerNonUserCode] get => queue;
    }

    /// <summary>
    /// Stores the queue as given. Null is accepted, and default(AsteriskInfo) carries a null queue.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AsteriskInfo))]
    public AsteriskInfo(string queue)
    {
        this.queue = queue;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AsteriskInfo, string>, Unit, string, string, AsteriskInfo>("%+A")).Invoke(this);

    /// <summary>
    /// Uses F#'s generic comparer, which orders strings ordinally, so "Q2" sorts before "q1".
    /// </summary>
    public int CompareTo(AsteriskInfo obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws for null or for a boxed value of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AsteriskInfo)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (AsteriskInfo)obj;
        int num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, queue, other.queue);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // From seed 0 the shift term is 0, which leaves the constant plus the queue's hash. A null
        // queue hashes to 0, which gives the constant alone.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, queue) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(AsteriskInfo obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, queue, obj.queue);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AsteriskInfo other && Equals(other, comp);

    /// <summary>
    /// F#'s equality on strings is ordinal, so queue names that differ only in letter case are
    /// unequal.
    /// </summary>
    public bool Equals(AsteriskInfo obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(queue, obj.queue);

    /// <summary>
    /// Null or any other type yields false instead of an exception.
    /// </summary>
    public override bool Equals(object obj) => obj is AsteriskInfo other && Equals(other);
}
