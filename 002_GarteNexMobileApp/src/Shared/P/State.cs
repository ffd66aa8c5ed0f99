/*
 * Holds the set of followed user profiles as a record with one readonly field, an EntitySet keyed
 * by Initiator key. P.StateModule starts it with an empty set and builds a new State for each
 * applied Event rather than changing an existing one. Equality and hashing pass straight to the
 * set through F# generic equality and hashing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.P;

/// <summary>
/// The user profiles the app follows. Entity sets have no order, so neither has this record.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class State : IEquatable<State>, IStructuralEquatable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly EntitySet<GarteNex.Shared.Initiator.Key, string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> mobileUser;

    public State(EntitySet<GarteNex.Shared.Initiator.Key, string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> mobileUser)
    {
        this.mobileUser = mobileUser;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public EntitySet<GarteNex.Shared.Initiator.Key, string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> MobileUser => mobileUser;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    /// <summary>
    /// Starts from 0, so the shift terms add nothing and the result is the fixed constant plus the
    /// set's hash under the given comparer. The no-argument GetHashCode passes F#'s generic
    /// equality comparer here.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<EntitySet<GarteNex.Shared.Initiator.Key, string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>(comp, mobileUser) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Two States are equal when their sets are equal under the comparer, and null is never equal.
    /// Equals(State) below does the same through F#'s generic equality without a comparer.
    /// </summary>
    public bool Equals(State obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<EntitySet<GarteNex.Shared.Initiator.Key, string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>(comp, mobileUser, obj.mobileUser);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    public bool Equals(State obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<EntitySet<GarteNex.Shared.Initiator.Key, string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>(mobileUser, obj.mobileUser);

    public override bool Equals(object obj) => obj is State other && Equals(other);
}
