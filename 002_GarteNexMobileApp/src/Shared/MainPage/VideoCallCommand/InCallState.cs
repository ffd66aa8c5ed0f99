/*
 * Holds one timestamp, stored in csk and read through StartedAt, as an immutable value whose
 * equality, hashing and ordering depend on that field alone. DateTimeOffset compares instants, so
 * two values naming the same moment with different offsets count as equal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;

/// <summary>
/// The video call is connected, since StartedAt.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class InCallState : IEquatable<InCallState>, IStructuralEquatable, IComparable<InCallState>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Only field; the constructor sets it and nothing changes it afterwards.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset csk;

    public InCallState(DateTimeOffset startedAt)
    {
        this.csk = startedAt;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset StartedAt => csk;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InCallState, string>, Unit, string, string, InCallState>("%+A")).Invoke(this);

    public int CompareTo(InCallState obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((InCallState)obj);

    /// <summary>
    /// Casts first, so a non-InCallState argument throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((InCallState)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(InCallState obj, IComparer comp)
    {
        // A null argument sorts below this value.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // With a single field, its order is the whole result.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, csk, obj.csk);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // The seed is 0, so the shift term is 0, leaving -1640531527 plus the timestamp hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, csk) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(InCallState obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, csk, obj.csk);

    public bool Equals(object obj, IEqualityComparer comp) => obj is InCallState other && Equals(other, comp);

    /// <summary>
    /// Equality without a comparer; it agrees with GetHashCode because both read only csk.
    /// </summary>
    public bool Equals(InCallState obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(csk, obj.csk);

    public override bool Equals(object obj) => obj is InCallState other && Equals(other);
}
