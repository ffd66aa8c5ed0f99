/*
 * Pairs an initiator key with an optional start time and gives the pair structural equality,
 * hashing and ordering, so it can key the message-list set in State. Comparison, equality and
 * hashing all use the same two fields through the F# generic primitives. Two keys with the same
 * initiator and the same since value therefore act as one dictionary key.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.T.OnlineMessageList;

/// <summary>
/// Names the chat messages of one user, from a time on (ValueNone for all of them).
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Key : IEquatable<Key>, IStructuralEquatable, IComparable<Key>, IComparable, IStructuralComparable
{
    /// <summary>
    /// This field is compared first, so sorted keys are grouped by initiator.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.Initiator.Key initiator;

    /// <summary>
    /// ValueNone and ValueSome are different values, so a key without a time never equals a key
    /// with one, and the two name separate lists.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<DateTimeOffset> since;

    public Key(GarteNex.Shared.Initiator.Key initiator, FSharpValueOption<DateTimeOffset> since)
    {
        this.initiator = initiator;
        this.since = since;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GarteNex.Shared.Initiator.Key Initiator => initiator;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<DateTimeOffset> Since => since;

    /// <summary>
    /// Formats the record with the F# structured printer, which shows each field by name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Key, string>, Unit, string, string, Key>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer, so the initiator's own ordering decides first.
    /// </summary>
    public int CompareTo(Key obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Key)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Key)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(Key obj, IComparer comp)
    {
        // A null argument ranks below this key.
        if (obj is null)
        {
            return 1;
        }
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.Initiator.Key>(comp, initiator, obj.initiator);
        if (result != 0)
        {
            return result;
        }
        // This line is reached only when the initiators tie. For example, keys with the same
        // initiator and different times are ordered by their since values.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<DateTimeOffset>>(comp, since, obj.since);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Each step computes -1640531527 + fieldHash + (hash << 6) + (hash >> 2), and overflow
        // wraps. Starting from 0, the first step gives -1640531527 plus the hash of since.
        int hash = 0;
        // since is mixed in before initiator, the reverse of the comparison order. Swapping these
        // lines changes the hash values but not which keys are equal.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<DateTimeOffset>>(comp, since) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.Initiator.Key>(comp, initiator) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first differing field, checking the initiator first.
    /// </summary>
    public bool Equals(Key obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.Initiator.Key>(comp, initiator, obj.initiator)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<DateTimeOffset>>(comp, since, obj.since);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Key other && Equals(other, comp);

    /// <summary>
    /// Uses the library's equivalence-relation equality instead of a passed comparer. Callers that
    /// go through IEquatable&lt;Key&gt; reach this method.
    /// </summary>
    public bool Equals(Key obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.Initiator.Key>(initiator, obj.initiator)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<DateTimeOffset>>(since, obj.since);

    /// <summary>
    /// Any object that is not a Key, including null, gives false rather than throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is Key other && Equals(other);
}
