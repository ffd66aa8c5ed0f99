using System;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// The infos of many entities of one kind, by identity. A key that is missing reads as an offline
/// entity with nothing received. The module code reads the map as map, other parts read it as
/// EntitySet. The map has no order, so sets are compared for equality only.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class EntitySet<TIdentity, TError, TValue> : EntitySetField<TIdentity, TError, TValue>, IEquatable<EntitySet<TIdentity, TError, TValue>>, IStructuralEquatable
{
    public EntitySet(ImmutableDictionary<TIdentity, EntityInfo<TError, TValue>> entitySet) : base(entitySet)
    {
    }

    /// <summary>
    /// The dictionary is compared by reference, as F# equality does for it. The module functions
    /// keep the same set when nothing changed, so an unchanged set stays equal.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, map);

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EntitySet<TIdentity, TError, TValue> obj, IEqualityComparer comp) =>
        obj is not null && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, map, obj.map);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EntitySet<TIdentity, TError, TValue> other && this.Equals(other, comp);

    public bool Equals(EntitySet<TIdentity, TError, TValue> obj) =>
        obj is not null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(map, obj.map);

    public override bool Equals(object obj) => obj is EntitySet<TIdentity, TError, TValue> other && this.Equals(other);
}

/// <summary>
/// Holds the one field of EntitySet under its own name. C# lets no member of a type bear the
/// type's name, so the field is declared here and inherited.
/// </summary>
[Serializable]
public abstract class EntitySetField<TIdentity, TError, TValue>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableDictionary<TIdentity, EntityInfo<TError, TValue>> map;

    private protected EntitySetField(ImmutableDictionary<TIdentity, EntityInfo<TError, TValue>> entitySet)
    {
        map = entitySet;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ImmutableDictionary<TIdentity, EntityInfo<TError, TValue>> EntitySet
    {
        [DebuggerNonUserCode]
        get => map;
    }
}
