/*
 * Models a followed target as a union whose one case, MobileUser, wraps an Initiator key. The
 * abstract base keeps the integer tag and does the tag-level part of equality, hashing and
 * ordering. It then calls the virtual Fields hooks, which MobileUser overrides to compare, hash
 * and test its key through F# generic comparison and equality. Code outside the assembly builds a
 * case through NewMobileUser, because both constructors are internal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.P;

/// <summary>
/// A P entity a view follows: the profile of a user.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class EntityTarget : IEquatable<EntityTarget>, IStructuralEquatable, IComparable<EntityTarget>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag numbers of the cases; MobileUser is 0, which its constructor passes to the base.
    /// </summary>
    public static class Tags
    {
        public const int MobileUser = 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal EntityTarget(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Builds a fresh MobileUser on each call, yet two built from equal keys are equal, because
    /// equality goes by tag and key rather than by reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static EntityTarget NewMobileUser(GarteNex.Shared.Initiator.Key item) => new MobileUser(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMobileUser => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EntityTarget, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EntityTarget, string>, Unit, string, string, EntityTarget>("%+A")).Invoke(this);

    public int CompareTo(EntityTarget obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((EntityTarget)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((EntityTarget)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(EntityTarget obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Defaults for a case without payload: it compares as 0, hashes as 0 and is always equal.
    /// MobileUser overrides all four.
    /// </summary>
    internal virtual int CompareFields(EntityTarget obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(EntityTarget obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(EntityTarget obj) => true;

    /// <summary>
    /// Mixes the tag into the payload hash. For MobileUser the tag is 0, so (0 &lt;&lt; 6) + (0
    /// &gt;&gt; 2) adds nothing and the result is the fixed constant plus HashFields.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Tags are checked before EqualsFields, so the hook's cast to its case type only ever meets
    /// values of its own case.
    /// </summary>
    public bool Equals(EntityTarget obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EntityTarget other && Equals(other, comp);

    public bool Equals(EntityTarget obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is EntityTarget other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class MobileUser : EntityTarget
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly GarteNex.Shared.Initiator.Key item;

        [DebuggerNonUserCode]
        internal MobileUser(GarteNex.Shared.Initiator.Key item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public GarteNex.Shared.Initiator.Key Item => item;

        /// <summary>
        /// Runs only after the base found equal tags, so the cast to MobileUser matches. The keys
        /// are compared with the comparer passed in, which is F#'s generic comparer when the call
        /// came from the one-argument CompareTo.
        /// </summary>
        internal override int CompareFields(EntityTarget obj, IComparer comp)
        {
            var other = (MobileUser)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.Initiator.Key>(comp, item, other.item);
        }

        /// <summary>
        /// Starts from 0 and mixes in the key's hash the same way the base mixes the tag. With hash
        /// at 0 the shift terms add nothing, so the result is the constant plus the key's hash.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.Initiator.Key>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Tests key equality under the caller's comparer for the IStructuralEquatable overload.
        /// The overload below uses F#'s generic equality without a comparer and serves
        /// Equals(EntityTarget).
        /// </summary>
        internal override bool EqualsFields(EntityTarget obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.Initiator.Key>(comp, item, ((MobileUser)obj).item);

        internal override bool EqualsFields(EntityTarget obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.Initiator.Key>(item, ((MobileUser)obj).item);
    }
}
