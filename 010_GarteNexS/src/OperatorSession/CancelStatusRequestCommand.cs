/*
 * Holds an episode value of any type and a Status as an immutable pair, with the value equality,
 * ordering, hashing and text form of an FSharp.Core record. Comparison, equality and hashing all
 * work on the two fields, episode before status. The IComparer and IEqualityComparer overloads let
 * a structural caller pass its own comparer down to each field, and the plain overloads supply
 * FSharp.Core's generic comparer or ER equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// The operator of Episode withdraws the request for Status.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct CancelStatusRequestCommand<T0> : IEquatable<CancelStatusRequestCommand<T0>>, IStructuralEquatable, IComparable<CancelStatusRequestCommand<T0>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing value for Episode, set once by the constructor; the debugger shows the property
    /// instead.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 episode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Status status;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CancelStatusRequestCommand<>))]
    public CancelStatusRequestCommand(T0 episode, Status status)
    {
        this.episode = episode;
        this.status = status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Episode
    {
        [DebuggerNonUserCode] get => episode;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Status Status
    {
        [DebuggerNonUserCode] get => status;
    }

    /// <summary>
    /// Formats the whole struct with FSharp.Core's %+A structured printer, so the text shows the
    /// field values rather than just the type name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CancelStatusRequestCommand<T0>, string>, Unit, string, string, CancelStatusRequestCommand<T0>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the argument and goes through the comparer overload with GenericComparer, so typed and
    /// untyped calls follow one field order.
    /// </summary>
    public int CompareTo(CancelStatusRequestCommand<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The unboxing cast throws on an argument of another type, and on null because the target is a
    /// value type, rather than returning a sign.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((CancelStatusRequestCommand<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (CancelStatusRequestCommand<T0>)obj;
        // Example: episodes 3 and 5 give a negative result at once and status is not compared;
        // equal episodes fall through to the status comparison.
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, episode, other.episode);
        if (c0 != 0) return c0;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, other.status);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Status is mixed in first, then episode; each step adds the field's hash to the running
        // value shifted left 6 plus shifted right 2 and a fixed constant, so swapping values
        // between positions generally changes the hash. Starting from 0, the first step leaves the
        // constant plus the status hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, episode) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Both fields use the supplied comparer; the &amp;&amp; stops at the first unequal field.
    /// </summary>
    public bool Equals(CancelStatusRequestCommand<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status);

    public bool Equals(object obj, IEqualityComparer comp) => obj is CancelStatusRequestCommand<T0> other && Equals(other, comp);

    /// <summary>
    /// FSharp.Core's ER equality treats a floating NaN as equal to itself, which keeps Equals
    /// reflexive for use as a dictionary key.
    /// </summary>
    public bool Equals(CancelStatusRequestCommand<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status);

    /// <summary>
    /// False for null, for any other type, and for the same struct closed over a different T0.
    /// </summary>
    public override bool Equals(object obj) => obj is CancelStatusRequestCommand<T0> other && Equals(other);
}
