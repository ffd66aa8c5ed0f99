/*
 * Holds as an immutable record two values: the stored mobile-user state and the status of the
 * latest profile update. The update's request is an UpdateMobileUserCommandRequest and its error
 * is a string. Both fields are set only by the constructor and are read through PMobileUserState
 * and UpdateMobileUserCommandStatus. Equality, ordering and hashing are structural over both
 * fields through the F# library's generic helpers. As a result, two views built from equal parts
 * compare, hash and test as equal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// The profile as stored, and where its last update stands.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class OkView : IEquatable<OkView>, IStructuralEquatable, IComparable<OkView>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress> cvu;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string> cvv;

    /// <summary>
    /// Both values are stored as given; the record has no setters, so a different view means
    /// building a new one.
    /// </summary>
    public OkView(global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress> cvu, global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string> cvv)
    {
        this.cvu = cvu;
        this.cvv = cvv;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress> PMobileUserState => cvu;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string> UpdateMobileUserCommandStatus => cvv;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OkView, string>, Unit, string, string, OkView>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the library's generic comparer; the IComparer overload lets a caller pass another
    /// comparer.
    /// </summary>
    public int CompareTo(OkView obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An argument of another type makes the cast throw InvalidCastException; null becomes a null
    /// OkView and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((OkView)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((OkView)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(OkView obj, IComparer comp)
    {
        // Any view ranks above null, whatever its fields hold.
        if (obj is null)
        {
            return 1;
        }
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress>>(comp, cvu, obj.cvu);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>>(comp, cvv, obj.cvv);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Hashes the second field first: with hash at 0 the shift terms are 0, giving h1 =
        // constant + hash of cvv.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>>(comp, cvv) + ((hash << 6) + (hash >> 2)));
        // Then the result is constant + hash of cvu + (h1 << 6) + (h1 >> 2), so the status feeds
        // in shifted and swapping two field hashes usually changes the result.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress>>(comp, cvu) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits: the status is compared only after the user states are equal under the
    /// supplied comparer, and null is never equal.
    /// </summary>
    public bool Equals(OkView obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress>>(comp, cvu, obj.cvu)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>>(comp, cvv, obj.cvv);

    public bool Equals(object obj, IEqualityComparer comp) => obj is OkView other && Equals(other, comp);

    /// <summary>
    /// Same field order as the comparer form, using the library's equivalence-relation equality
    /// instead of a passed comparer.
    /// </summary>
    public bool Equals(OkView obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress>>(cvu, obj.cvu)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest, string>>(cvv, obj.cvv);

    public override bool Equals(object obj) => obj is OkView other && Equals(other);
}
