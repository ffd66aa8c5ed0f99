/*
 * Immutable one-field record that wraps the OnlineMessage.Key returned after an address is sent.
 * Two responses are equal, ordered and hashed exactly as their keys are. The object and interface
 * overloads all funnel into the private CompareTo, GetHashCode(IEqualityComparer) and the two
 * typed Equals, each of which works on the single key field.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Chat;

/// <summary>
/// The key the address message is stored under.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SendAddressCommandResponse : IEquatable<SendAddressCommandResponse>, IStructuralEquatable, IComparable<SendAddressCommandResponse>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The message key. It is readonly, set only by the constructor and read through MessageKey.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.OnlineMessage.Key cpp;

    /// <summary>
    /// Stores the key as given. No check is made on it.
    /// </summary>
    public SendAddressCommandResponse(GarteNex.Shared.OnlineMessage.Key messageKey)
    {
        this.cpp = messageKey;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GarteNex.Shared.OnlineMessage.Key MessageKey => cpp;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SendAddressCommandResponse, string>, Unit, string, string, SendAddressCommandResponse>("%+A")).Invoke(this);

    /// <summary>
    /// A null argument sorts first, because the private CompareTo returns 1 for it. Otherwise the
    /// keys decide.
    /// </summary>
    public int CompareTo(SendAddressCommandResponse obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws InvalidCastException if obj is some other type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SendAddressCommandResponse)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((SendAddressCommandResponse)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(SendAddressCommandResponse obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, cpp, obj.cpp);
    }

    /// <summary>
    /// With hash starting at 0, the result reduces to the key's hash plus the fixed offset.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, cpp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null gives false. Otherwise the keys are compared with the supplied comparer.
    /// </summary>
    public bool Equals(SendAddressCommandResponse obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, cpp, obj.cpp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SendAddressCommandResponse other && Equals(other, comp);

    /// <summary>
    /// The comparer-free form compares the key with ER equality.
    /// </summary>
    public bool Equals(SendAddressCommandResponse obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.OnlineMessage.Key>(cpp, obj.cpp);

    public override bool Equals(object obj) => obj is SendAddressCommandResponse other && Equals(other);
}
