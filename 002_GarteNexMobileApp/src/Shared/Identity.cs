/*
 * Wraps a single session key in a record whose equality, hashing and ordering come from that key
 * alone, through the F# generic comparison and hashing of the key's type. The overloads that take
 * a comparer hand it to the key, and the others use the generic defaults.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// Who the app runs as before sign-in: the device's own session key, created once and kept in the
/// preferences.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Identity : IEquatable<Identity>, IStructuralEquatable, IComparable<Identity>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The session key, exposed as Session and set only by the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.MobileUserSession.Key ctt;

    public Identity(GarteNex.Shared.MobileUserSession.Key session)
    {
        this.ctt = session;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GarteNex.Shared.MobileUserSession.Key Session => ctt;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Identity, string>, Unit, string, string, Identity>("%+A")).Invoke(this);

    public int CompareTo(Identity obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument gives 1 through the typed overload, and an argument of another type throws
    /// on the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Identity)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Identity)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(Identity obj, IComparer comp)
    {
        // A null argument sorts before any identity.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // With a single field, the key's comparison is the whole result.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.MobileUserSession.Key>(comp, ctt, obj.ctt);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // A single mixing step from 0: the constant plus the key's hash, so equal keys give equal
        // hashes.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.MobileUserSession.Key>(comp, ctt) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equal when the keys are equal under comp, and a null argument is never equal.
    /// </summary>
    public bool Equals(Identity obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.MobileUserSession.Key>(comp, ctt, obj.ctt);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Identity other && Equals(other, comp);

    /// <summary>
    /// The same key test as the overload above, using the default generic equality.
    /// </summary>
    public bool Equals(Identity obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.MobileUserSession.Key>(ctt, obj.ctt);

    public override bool Equals(object obj) => obj is Identity other && Equals(other);
}
