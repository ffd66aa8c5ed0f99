/*
 * Immutable one-field record that carries the key of the address to send. A request compares,
 * hashes, tests equal and prints by that key alone, and every one of those members delegates to
 * the library's generic operations on MobileUser.AddressKey.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Chat;

/// <summary>
/// Sends one of the user's addresses to the chat, by its key.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SendAddressCommandRequest : IEquatable<SendAddressCommandRequest>, IStructuralEquatable, IComparable<SendAddressCommandRequest>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The address key. It is readonly, set only by the constructor and read through AddressKey.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.MobileUser.AddressKey cpo;

    /// <summary>
    /// Stores the key as given, with no validation.
    /// </summary>
    public SendAddressCommandRequest(GarteNex.Shared.MobileUser.AddressKey addressKey)
    {
        this.cpo = addressKey;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GarteNex.Shared.MobileUser.AddressKey AddressKey => cpo;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SendAddressCommandRequest, string>, Unit, string, string, SendAddressCommandRequest>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the generic comparer, so requests order exactly as their keys do. A null argument makes
    /// the private CompareTo return 1.
    /// </summary>
    public int CompareTo(SendAddressCommandRequest obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-request argument throws InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SendAddressCommandRequest)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((SendAddressCommandRequest)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(SendAddressCommandRequest obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.MobileUser.AddressKey>(comp, cpo, obj.cpo);
    }

    /// <summary>
    /// hash starts at 0, so the shift terms vanish and the result is the key's hash plus the fixed
    /// offset. Two requests with equal keys therefore hash the same.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.MobileUser.AddressKey>(comp, cpo) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// False for null. Otherwise the result is true exactly when the keys are equal under comp.
    /// </summary>
    public bool Equals(SendAddressCommandRequest obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.MobileUser.AddressKey>(comp, cpo, obj.cpo);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SendAddressCommandRequest other && Equals(other, comp);

    /// <summary>
    /// The comparer-free form checks the key with ER equality. Equals(object) relies on it.
    /// </summary>
    public bool Equals(SendAddressCommandRequest obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.MobileUser.AddressKey>(cpo, obj.cpo);

    public override bool Equals(object obj) => obj is SendAddressCommandRequest other && Equals(other);
}
