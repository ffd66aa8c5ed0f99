/*
 * Immutable value pairing a Status with the DateTimeOffset at which it was requested, with
 * equality, hashing and ordering built field by field on FSharp.Core's generic comparison helpers.
 * Ordering looks at Status first and at Time only on a tie, while the hash folds in Time before
 * Status. The parameterless GetHashCode and the typed CompareTo supply FSharp.Core's own
 * comparers. The IStructuralEquatable and IStructuralComparable overloads pass the caller's
 * comparer down to each field.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// The operator asked for Status at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct StatusRequestedEvent : IEquatable<StatusRequestedEvent>, IStructuralEquatable, IComparable<StatusRequestedEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Status status;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StatusRequestedEvent))]
    public StatusRequestedEvent(Status status, DateTimeOffset time)
    {
        this.status = status;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Status Status
    {
        [DebuggerNonUserCode] get => status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    /// <summary>
    /// Renders the value with FSharp.Core's structured %+A formatting.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StatusRequestedEvent, string>, Unit, string, string, StatusRequestedEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes obj and routes it through the comparer overload with GenericComparer, so the typed,
    /// untyped and structural orderings agree.
    /// </summary>
    public int CompareTo(StatusRequestedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast unboxes obj, so a null or an object of another type throws instead of yielding an
    /// order.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((StatusRequestedEvent)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (StatusRequestedEvent)obj;
        // comp is handed to the Status comparison, so a caller-supplied comparer also reaches
        // values nested inside Status.
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, other.status);
        if (c0 != 0) return c0;
        // DateTimeOffset compares by UTC instant, so two times that name the same moment under
        // different offsets tie and give 0.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // The fold starts from 0, so this step yields -1640531527 plus the hash of time. The next
        // step adds the hash of status to that running value shifted left 6 plus shifted right 2,
        // then adds the constant again.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Both fields must match under comp; &amp;&amp; stops at the first mismatch, so time is not
    /// examined when status differs.
    /// </summary>
    public bool Equals(StatusRequestedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is StatusRequestedEvent other && Equals(other, comp);

    /// <summary>
    /// Uses FSharp.Core's equivalence-relation equality instead of an external comparer; both
    /// fields must match.
    /// </summary>
    public bool Equals(StatusRequestedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    /// <summary>
    /// A null or a boxed value of another type gives false rather than throwing, unlike
    /// CompareTo(object).
    /// </summary>
    public override bool Equals(object obj) => obj is StatusRequestedEvent other && Equals(other);
}
