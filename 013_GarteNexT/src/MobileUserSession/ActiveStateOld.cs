/*
 * Stores the older layout of an active session: the verification state it came from and when it
 * became active, with no token. It is an immutable record value with structural comparison,
 * hashing and equality. Ordering checks Previous before Time, and hashing mixes Time before
 * Previous.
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
/// An old-format signed-in session: the verification it came from and when it became active.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ActiveStateOld<VerificationToken> : IEquatable<ActiveStateOld<VerificationToken>>, IStructuralEquatable, IComparable<ActiveStateOld<VerificationToken>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for Previous, hidden from the debugger.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly VerificationState<VerificationToken> previous;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public VerificationState<VerificationToken> Previous
    {
        [DebuggerNonUserCode] get => previous;
    }

    /// <summary>
    /// Backing field for Time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    /// <summary>
    /// Keeps the fields and properties when trimming so the %A formatting can read them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActiveStateOld<>))]
    public ActiveStateOld(VerificationState<VerificationToken> previous, DateTimeOffset time)
    {
        // The this. qualifier is required because the parameters share the field names; without it
        // each parameter would be assigned to itself and the fields would keep their defaults.
        this.previous = previous;
        this.time = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ActiveStateOld<VerificationToken>, string>, Unit, string, string, ActiveStateOld<VerificationToken>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes and uses the F# generic comparer, keeping both CompareTo overloads in agreement.
    /// </summary>
    public int CompareTo(ActiveStateOld<VerificationToken> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast unboxes, so null or another type throws instead of yielding an order.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ActiveStateOld<VerificationToken>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ActiveStateOld<VerificationToken>)obj;
        int num;
        // Previous decides unless it ties, and only then does time decide.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, previous, other.previous);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num = 0 this yields the constant plus time's hash. Previous is then mixed in with
        // (num << 6) + (num >> 2) of that value; for instance, a running 32 adds 2048 + 8 = 2056.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, previous) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Applies the passed comparer to previous, then to time only if previous matched.
    /// </summary>
    public bool Equals(ActiveStateOld<VerificationToken> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, previous, obj.previous)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ActiveStateOld<VerificationToken> other && Equals(other, comp);

    /// <summary>
    /// ER equality, which the parameterless GetHashCode is consistent with.
    /// </summary>
    public bool Equals(ActiveStateOld<VerificationToken> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(previous, obj.previous)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is ActiveStateOld<VerificationToken> other && Equals(other);
}
