/*
 * Describes an active session as an immutable record of three parts: the verification state it
 * came from, an optional notification token, and the time of the last change. The constructor
 * stores all three once. Comparison, hashing and equality walk the fields, ordering by Previous,
 * then Token, then Time, while hashing mixes them in the reverse order. The token is a struct
 * option, so a missing token is a ValueNone value rather than null.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// A signed-in session: the verification it came from, the notification token if one is set, and
/// the time of the last change.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ActiveState<VerificationToken, TToken> : IEquatable<ActiveState<VerificationToken, TToken>>, IStructuralEquatable, IComparable<ActiveState<VerificationToken, TToken>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for Previous. It is hidden from the debugger and read directly by the
    /// structural members.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly VerificationState<VerificationToken> bab;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public VerificationState<VerificationToken> Previous
    {
        [DebuggerNonUserCode] get => bab;
    }

    /// <summary>
    /// Backing field for Token. Under F# generic comparison ValueNone sorts before any ValueSome.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<TToken> bac;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<TToken> Token
    {
        [DebuggerNonUserCode] get => bac;
    }

    /// <summary>
    /// Backing field for Time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset bad;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => bad;
    }

    /// <summary>
    /// Keeps fields and properties through trimming for the reflection-based %A formatting.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActiveState<,>))]
    public ActiveState(VerificationState<VerificationToken> previous, FSharpValueOption<TToken> token, DateTimeOffset time)
    {
        this.bab = previous;
        this.bac = token;
        this.bad = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ActiveState<VerificationToken, TToken>, string>, Unit, string, string, ActiveState<VerificationToken, TToken>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes and calls the comparer overload with the F# generic comparer, so sorting by either
    /// interface gives one order.
    /// </summary>
    public int CompareTo(ActiveState<VerificationToken, TToken> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes to the struct, so a null or foreign argument throws instead of comparing.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ActiveState<VerificationToken, TToken>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ActiveState<VerificationToken, TToken>)obj;
        int num;
        // Previous decides first, and each later field is reached only when every earlier one
        // ties. For example, two states from the same verification with no token are ordered by
        // Time.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bab, other.bab);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bac, other.bac);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bad, other.bad);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // The three steps run Time, Token, Previous, starting from num = 0. The first leaves the
        // constant plus the hash of bad, and each later step adds the running value's (num << 6) +
        // (num >> 2); for instance, a running 20 adds 1280 + 5 = 1285.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bad) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bac) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bab) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Comparer-based equality that short-circuits at the first differing field in declaration
    /// order.
    /// </summary>
    public bool Equals(ActiveState<VerificationToken, TToken> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bab, obj.bab)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bac, obj.bac)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bad, obj.bad);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ActiveState<VerificationToken, TToken> other && Equals(other, comp);

    /// <summary>
    /// ER equality over all three fields, consistent with GetHashCode.
    /// </summary>
    public bool Equals(ActiveState<VerificationToken, TToken> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bab, obj.bab)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bac, obj.bac)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bad, obj.bad);

    public override bool Equals(object obj) => obj is ActiveState<VerificationToken, TToken> other && Equals(other);
}
