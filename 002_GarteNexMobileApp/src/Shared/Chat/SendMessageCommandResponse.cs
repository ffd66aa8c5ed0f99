/*
 * Immutable record holding the OnlineMessage.Key returned after a typed message is sent. Two
 * responses compare, hash and test equal exactly as their keys do. Every overload ends in the
 * private CompareTo, GetHashCode(IEqualityComparer) or a typed Equals that reads the one key
 * field.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Chat;

/// <summary>
/// The key the sent message is stored under.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SendMessageCommandResponse : IEquatable<SendMessageCommandResponse>, IStructuralEquatable, IComparable<SendMessageCommandResponse>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The message key. It is readonly, set once by the constructor and exposed as MessageKey.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.OnlineMessage.Key cpd;

    /// <summary>
    /// Stores the key as given, without validation.
    /// </summary>
    public SendMessageCommandResponse(GarteNex.Shared.OnlineMessage.Key messageKey)
    {
        this.cpd = messageKey;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GarteNex.Shared.OnlineMessage.Key MessageKey => cpd;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SendMessageCommandResponse, string>, Unit, string, string, SendMessageCommandResponse>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by the key with the generic comparer. A null argument sorts before this value,
    /// because the private CompareTo returns 1.
    /// </summary>
    public int CompareTo(SendMessageCommandResponse obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws InvalidCastException when obj is some other type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SendMessageCommandResponse)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((SendMessageCommandResponse)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(SendMessageCommandResponse obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, cpd, obj.cpd);
    }

    /// <summary>
    /// Starting from 0 leaves the key's hash plus the fixed offset as the result. Equal keys
    /// therefore give equal hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, cpd) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// False for null. Otherwise the keys are compared under comp.
    /// </summary>
    public bool Equals(SendMessageCommandResponse obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, cpd, obj.cpd);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SendMessageCommandResponse other && Equals(other, comp);

    /// <summary>
    /// The comparer-free form compares the key with ER equality, as Equals(object) does.
    /// </summary>
    public bool Equals(SendMessageCommandResponse obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.OnlineMessage.Key>(cpd, obj.cpd);

    public override bool Equals(object obj) => obj is SendMessageCommandResponse other && Equals(other);
}
