/*
 * An immutable pair of optional Range values, Mine and Any, where ValueNone leaves that span
 * unset; the constructor stores both as given. Two values are equal only when both options match.
 * Ordering looks at Mine first and at Any only on a tie. The hash mixes Any before Mine, so all
 * three must change together if a field is added.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

/// <summary>
/// The spans of time over which one's own, and anyone's, conversation statuses may be seen.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ConversationStatusesAccess : IEquatable<ConversationStatusesAccess>, IStructuralEquatable, IComparable<ConversationStatusesAccess>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The span over one's own statuses. Under F# comparison, ValueNone sorts before any ValueSome.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Range> mineAccess;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<Range> Mine
    {
        [DebuggerNonUserCode] get => mineAccess;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Range> anyAccess;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<Range> Any
    {
        [DebuggerNonUserCode] get => anyAccess;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConversationStatusesAccess))]
    public ConversationStatusesAccess(FSharpValueOption<Range> mine, FSharpValueOption<Range> any)
    {
        this.mineAccess = mine;
        this.anyAccess = any;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConversationStatusesAccess, string>, Unit, string, string, ConversationStatusesAccess>("%+A")).Invoke(this);

    public int CompareTo(ConversationStatusesAccess obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// obj is unboxed, so null or a value of another type throws instead of comparing.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ConversationStatusesAccess)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ConversationStatusesAccess)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, mineAccess, other.mineAccess);
        if (num != 0) return num;
        // Reached only when Mine ties, for example when both are ValueNone or both hold the same
        // Range; Any then gives the result.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, anyAccess, other.anyAccess);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Worked through: num is first -1640531527 plus Any's hash. Then Mine's hash is added to
        // the constant and to num shifted left 6 plus num shifted right 2. Equal values give equal
        // hashes because Equals checks the same two fields.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, anyAccess) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mineAccess) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ConversationStatusesAccess obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, mineAccess, obj.mineAccess)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, anyAccess, obj.anyAccess);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ConversationStatusesAccess other && Equals(other, comp);

    /// <summary>
    /// Equality without a passed comparer, using F# generic equality in its equivalence-relation
    /// form on each option.
    /// </summary>
    public bool Equals(ConversationStatusesAccess obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(mineAccess, obj.mineAccess)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(anyAccess, obj.anyAccess);

    public override bool Equals(object obj) => obj is ConversationStatusesAccess other && Equals(other);
}
