/*
 * Describes one event in the life of an entity's live feed as five cases ordered by tag. The two
 * cases without data, WentOnline and WentOffline, are plain instances of the base class, created
 * once and shared through static properties. The three data cases are nested subclasses holding a
 * stamped value or a stamped error. Unlike the other unions here, the base class is not abstract,
 * which is what lets those shared instances exist. Equality, ordering and hashing compare the tag,
 * then the payload, which is null for the two shared cases.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// What happens to the live feed of one entity: it opens, closes, delivers a stamped value or a
/// stamped error, or a stored value is restored before the feed delivers a fresh one.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
public class EntityEvent<TError, TValue> : IEquatable<EntityEvent<TError, TValue>>, IStructuralEquatable, IComparable<EntityEvent<TError, TValue>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tags run from 0 to 4 and fix the ordering: WentOnline sorts first and Restored last.
    /// </summary>
    public static class Tags
    {
        public const int WentOnline = 0;
        public const int WentOffline = 1;
        public const int Received = 2;
        public const int Crashed = 3;
        public const int Restored = 4;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Built once per closed generic type when that type is initialised; WentOnline returns this
    /// instance every time, so no object is allocated per event.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly EntityEvent<TError, TValue> _unique_WentOnline = new EntityEvent<TError, TValue>(0);

    /// <summary>
    /// The shared instance for the offline case, tag 1, built the same way.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly EntityEvent<TError, TValue> _unique_WentOffline = new EntityEvent<TError, TValue>(1);

    /// <summary>
    /// Called directly only for the two data-less tags; the nested cases pass their own tags, 2 to
    /// 4.
    /// </summary>
    [DebuggerNonUserCode]
    internal EntityEvent(int _tag)
    {
        this._tag = _tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static EntityEvent<TError, TValue> WentOnline
    {
        [DebuggerNonUserCode]
        get { return _unique_WentOnline; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWentOnline
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 0; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static EntityEvent<TError, TValue> WentOffline
    {
        [DebuggerNonUserCode]
        get { return _unique_WentOffline; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWentOffline
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 1; }
    }

    /// <summary>
    /// Received and Restored carry the same Stamp&lt;TValue&gt; payload, and only the tag (2
    /// against 4) tells them apart, so equal stamps in the two cases still make unequal events.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static EntityEvent<TError, TValue> NewReceived(Stamp<TValue> item) => new Received(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsReceived
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 2; }
    }

    /// <summary>
    /// The error arm of the feed, tag 3.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static EntityEvent<TError, TValue> NewCrashed(Stamp<TError> item) => new Crashed(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCrashed
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 3; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static EntityEvent<TError, TValue> NewRestored(Stamp<TValue> item) => new Restored(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRestored
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 4; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get { return this._tag; }
    }

    /// <summary>
    /// The payload of the case as an object, or null for a case without one; equality, ordering
    /// and hashing compare it after the tag.
    /// </summary>
    private object Payload => this switch
    {
        Received @case => @case.item,
        Crashed @case => @case.item,
        Restored @case => @case.item,
        _ => null
    };

    /// <summary>
    /// Routes through the three-argument form with the library's generic comparer.
    /// </summary>
    public int CompareTo(EntityEvent<TError, TValue> obj) => this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((EntityEvent<TError, TValue>)obj);

    /// <summary>
    /// Cases are ordered by their tags first, then a case by its payload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // A null argument gives 1; an object of another type throws InvalidCastException from this
        // cast.
        var other = (EntityEvent<TError, TValue>)obj;
        if (other is null)
        {
            return 1;
        }
        if (this._tag != other._tag)
        {
            // Tags are 0 to 4, so the difference lies between -4 and 4: Received (2) against
            // Restored (4) gives -2. Callers should rely only on its sign.
            return this._tag - other._tag;
        }
        // Reached only for equal tags; for WentOnline or WentOffline, both payloads are null.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.Payload, other.Payload);
    }

    /// <summary>
    /// The shifted tag term is 0, 64, 128, 192 and 257 for tags 0 to 4 (for tag 4,
    /// (4&lt;&lt;6)+(4&gt;&gt;2) = 256+1). This keeps Received and Restored with the same stamp on
    /// different hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.Payload) + ((this._tag << 6) + (this._tag >> 2)));

    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Two events are equal only with the same tag and equal payloads; the two shared cases match
    /// on tag alone, because both of their payloads are null.
    /// </summary>
    public bool Equals(EntityEvent<TError, TValue> obj, IEqualityComparer comp) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.Payload, obj.Payload);

    /// <summary>
    /// An object that is not an event turns into null and gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as EntityEvent<TError, TValue>, comp);

    /// <summary>
    /// Uses the library's equivalence-relation equality for payloads instead of a supplied
    /// comparer.
    /// </summary>
    public bool Equals(EntityEvent<TError, TValue> obj) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.Payload, obj.Payload);

    public sealed override bool Equals(object obj) => this.Equals(obj as EntityEvent<TError, TValue>);

    /// <summary>
    /// Tag 2: a fresh value from the feed, stamped.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class Received : EntityEvent<TError, TValue>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Stamp<TValue> item;

        [DebuggerNonUserCode]
        internal Received(Stamp<TValue> item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public Stamp<TValue> Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    /// <summary>
    /// Tag 3: a stamped error from the feed.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class Crashed : EntityEvent<TError, TValue>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Stamp<TError> item;

        [DebuggerNonUserCode]
        internal Crashed(Stamp<TError> item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public Stamp<TError> Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    /// <summary>
    /// Tag 4: a stored value put back, carrying the same payload type as Received.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class Restored : EntityEvent<TError, TValue>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Stamp<TValue> item;

        [DebuggerNonUserCode]
        internal Restored(Stamp<TValue> item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public Stamp<TValue> Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }
}
