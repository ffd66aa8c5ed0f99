/*
 * Immutable record holding the single OnlineMessage.Key returned after the current location is
 * sent. Equality, ordering, hashing and printing all depend only on that key. The public overloads
 * cast or pick a default comparer and then pass the work to the private CompareTo,
 * GetHashCode(IEqualityComparer) or a typed Equals.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Chat;

/// <summary>
/// The key the location message is stored under.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SendCurrentLocationCommandResponse : IEquatable<SendCurrentLocationCommandResponse>, IStructuralEquatable, IComparable<SendCurrentLocationCommandResponse>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The message key. It is readonly, set once in the constructor and exposed as MessageKey.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.OnlineMessage.Key cpn;

    /// <summary>
    /// Keeps the key exactly as passed, with no validation.
    /// </summary>
    public SendCurrentLocationCommandResponse(GarteNex.Shared.OnlineMessage.Key messageKey)
    {
        this.cpn = messageKey;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GarteNex.Shared.OnlineMessage.Key MessageKey => cpn;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SendCurrentLocationCommandResponse, string>, Unit, string, string, SendCurrentLocationCommandResponse>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by the key under the generic comparer. A null argument sorts before this value.
    /// </summary>
    public int CompareTo(SendCurrentLocationCommandResponse obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A cast, so passing anything but this response type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SendCurrentLocationCommandResponse)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((SendCurrentLocationCommandResponse)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(SendCurrentLocationCommandResponse obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, cpn, obj.cpn);
    }

    /// <summary>
    /// The first and only step starts from 0, so the shift terms are 0. The result is the key's
    /// hash plus the fixed offset, and equal keys give equal hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, cpn) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null is never equal. Otherwise the two keys are compared with comp.
    /// </summary>
    public bool Equals(SendCurrentLocationCommandResponse obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, cpn, obj.cpn);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SendCurrentLocationCommandResponse other && Equals(other, comp);

    /// <summary>
    /// ER equality on the key, used by the override Equals(object) and by IEquatable.
    /// </summary>
    public bool Equals(SendCurrentLocationCommandResponse obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.OnlineMessage.Key>(cpn, obj.cpn);

    /// <summary>
    /// Returns false for null or any other type rather than throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is SendCurrentLocationCommandResponse other && Equals(other);
}
