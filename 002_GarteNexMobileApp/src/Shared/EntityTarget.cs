/*
 * Wraps one of two entity targets. Each case is a nested subclass holding a single payload, a
 * T.EntityTarget or a P.EntityTarget, and fixes its case number through the base constructor.
 * Equality, hashing and ordering check the case number first and only then call the virtual field
 * hooks. Each case overrides those hooks to pass its payload to F# generic equality, hash or
 * comparison. New values come from NewT and NewP, which allocate a fresh object on each call.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// An entity a view follows live, by the service that keeps it: T for sessions and messages, P for
/// user profiles.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class EntityTarget : IEquatable<EntityTarget>, IStructuralEquatable, IComparable<EntityTarget>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These must match the base(...) arguments in T and P. The field hooks cast the other object
    /// to their own case after nothing more than a case-number check.
    /// </summary>
    public static class Tags
    {
        public const int T = 0;
        public const int P = 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside this assembly cannot add a third case.
    /// </summary>
    [DebuggerNonUserCode]
    internal EntityTarget(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each call allocates a new T. Two results built from equal payloads are equal by Equals but
    /// are not the same reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static EntityTarget NewT(global::GarteNex.Mobile.App.Shared.T.EntityTarget item) => new T(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsT => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static EntityTarget NewP(global::GarteNex.Mobile.App.Shared.P.EntityTarget item) => new P(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsP => _tag == 1;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EntityTarget, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EntityTarget, string>, Unit, string, string, EntityTarget>("%+A")).Invoke(this);

    /// <summary>
    /// Passes F# generic comparer, so payloads are compared structurally rather than by reference.
    /// </summary>
    public int CompareTo(EntityTarget obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((EntityTarget)obj);

    /// <summary>
    /// A non-null object of another type makes the cast throw InvalidCastException before any
    /// comparison runs.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((EntityTarget)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(EntityTarget obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Fallback for a case without fields. Both cases here override it, and it is reached only
    /// after the case numbers match.
    /// </summary>
    internal virtual int CompareFields(EntityTarget obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(EntityTarget obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(EntityTarget obj) => true;

    /// <summary>
    /// Mixes the case number into the payload hash. For T (0) the shifted term is 0, and for P (1)
    /// it is (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so a P whose payload hashes to h gives
    /// -1640531527 + (h + 64).
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The case check runs before EqualsFields, which is what makes the downcast inside the hook
    /// valid.
    /// </summary>
    public bool Equals(EntityTarget obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EntityTarget other && Equals(other, comp);

    public bool Equals(EntityTarget obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is EntityTarget other && Equals(other);

    /// <summary>
    /// Case 0. Among T values, the payload alone decides order, hash and equality.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class T : EntityTarget
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.T.EntityTarget item;

        [DebuggerNonUserCode]
        internal T(global::GarteNex.Mobile.App.Shared.T.EntityTarget item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Shared.T.EntityTarget Item => item;

        /// <summary>
        /// The cast cannot fail, because the base comparison calls this hook only when both case
        /// numbers are 0.
        /// </summary>
        internal override int CompareFields(EntityTarget obj, IComparer comp)
        {
            var other = (T)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.EntityTarget>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // hash starts at 0, so the shift term adds nothing here. A payload hash of 5 gives
            // -1640531522, and GetHashCode then adds -1640531527 again, which in C#'s default
            // unchecked arithmetic wraps to 1013904247.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.EntityTarget>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(EntityTarget obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.EntityTarget>(comp, item, ((T)obj).item);

        /// <summary>
        /// Backs the IEquatable Equals and calls F# ER equality directly, without going through a
        /// supplied comparer.
        /// </summary>
        internal override bool EqualsFields(EntityTarget obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.T.EntityTarget>(item, ((T)obj).item);
    }

    /// <summary>
    /// Case 1, holding a P.EntityTarget. It orders after every T, because case numbers are compared
    /// before payloads.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class P : EntityTarget
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.P.EntityTarget item;

        [DebuggerNonUserCode]
        internal P(global::GarteNex.Mobile.App.Shared.P.EntityTarget item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Shared.P.EntityTarget Item => item;

        internal override int CompareFields(EntityTarget obj, IComparer comp)
        {
            var other = (P)obj;
            int result;
            // Reached only when both sides are P, so the cast holds.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.P.EntityTarget>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Same mixing as in T: a payload hash of 5 gives -1640531522 here, and the base then
            // adds its case term of 64.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.P.EntityTarget>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(EntityTarget obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.P.EntityTarget>(comp, item, ((P)obj).item);

        internal override bool EqualsFields(EntityTarget obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.P.EntityTarget>(item, ((P)obj).item);
    }
}
