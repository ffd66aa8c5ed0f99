/*
 * Wraps one initiator key in an immutable sealed class, set in the constructor and read through
 * Initiator. Equality, hashing and ordering depend on that key alone through the F#
 * LanguagePrimitives helpers, with null sorting before any instance and never equal to one.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// The signed-in user, known by the initiator key the verified phone number gives.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AuthenticatedIdentity : IEquatable<AuthenticatedIdentity>, IStructuralEquatable, IComparable<AuthenticatedIdentity>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only state; set once by the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.Initiator.Key ctu;

    public AuthenticatedIdentity(GarteNex.Shared.Initiator.Key initiator)
    {
        this.ctu = initiator;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GarteNex.Shared.Initiator.Key Initiator => ctu;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AuthenticatedIdentity, string>, Unit, string, string, AuthenticatedIdentity>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer, so the result is the key's own ordering.
    /// </summary>
    public int CompareTo(AuthenticatedIdentity obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((AuthenticatedIdentity)obj);

    /// <summary>
    /// Casts obj, so another type throws InvalidCastException and a null gives 1.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((AuthenticatedIdentity)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(AuthenticatedIdentity obj, IComparer comp)
    {
        // A null sorts before any identity.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // The key alone decides the order.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.Initiator.Key>(comp, ctu, obj.ctu);
    }

    /// <summary>
    /// With one field the fold is a single step from 0: -1640531527 plus the hash of the key,
    /// wrapping on overflow.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.Initiator.Key>(comp, ctu) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Hashes the key with the F# generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null is never equal; otherwise two identities are equal exactly when their keys are equal
    /// under the comparer.
    /// </summary>
    public bool Equals(AuthenticatedIdentity obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.Initiator.Key>(comp, ctu, obj.ctu);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AuthenticatedIdentity other && Equals(other, comp);

    /// <summary>
    /// The ER helper form, taking no comparer; IEquatable and Equals(object) come here.
    /// </summary>
    public bool Equals(AuthenticatedIdentity obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.Initiator.Key>(ctu, obj.ctu);

    public override bool Equals(object obj) => obj is AuthenticatedIdentity other && Equals(other);
}
