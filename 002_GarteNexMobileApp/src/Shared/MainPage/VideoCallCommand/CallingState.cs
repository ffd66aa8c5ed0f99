/*
 * Records the video-call step in which the call is being placed, keeping how the earlier location
 * steps ended together with the moment calling began. It is an immutable record whose equality,
 * hashing and ordering combine those two fields through the F# library's generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;

/// <summary>
/// The call is being made; how the location steps ended and when calling began.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CallingState : IEquatable<CallingState>, IStructuralEquatable, IComparable<CallingState>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Outcome of the earlier location steps. It is compared first, so its case order (skipped
    /// while acquiring &lt; skipped while sending &lt; sent) ranks states before time does.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly CallingStatePrevious csf;

    /// <summary>
    /// When calling began. It breaks ties only between states whose Previous values compare equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset csg;

    public CallingState(CallingStatePrevious previous, DateTimeOffset time)
    {
        this.csf = previous;
        this.csg = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public CallingStatePrevious Previous => csf;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time => csg;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CallingState, string>, Unit, string, string, CallingState>("%+A")).Invoke(this);

    public int CompareTo(CallingState obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((CallingState)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((CallingState)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(CallingState obj, IComparer comp)
    {
        // Any instance sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CallingStatePrevious>(comp, csf, obj.csf);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, csg, obj.csg);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Time is hashed first and Previous second, the reverse of comparison order. With hash at
        // 0, this first step is just the constant plus the time's hash. If that sum were 8, the
        // next step would add (8 << 6) + (8 >> 2) = 514.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, csg) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CallingStatePrevious>(comp, csf) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits on Previous before comparing the times.
    /// </summary>
    public bool Equals(CallingState obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CallingStatePrevious>(comp, csf, obj.csf)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, csg, obj.csg);

    public bool Equals(object obj, IEqualityComparer comp) => obj is CallingState other && Equals(other, comp);

    public bool Equals(CallingState obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CallingStatePrevious>(csf, obj.csf)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(csg, obj.csg);

    /// <summary>
    /// False for null or for any object that is not a CallingState.
    /// </summary>
    public override bool Equals(object obj) => obj is CallingState other && Equals(other);
}
