/*
 * Carries a change reported for a followed user profile as a union whose one case, MobileUser,
 * wraps an Identified value typed by an Initiator key and an EntityEvent over a versioned
 * MobileUser state. P.StateModule.reducer casts each Event to this case and applies its payload to
 * the profile set held in P.State. Equality, hashing and ordering work as in EntityTarget: the
 * base checks the tag, then calls the Fields hooks, which MobileUser overrides to pass its payload
 * to F# generic comparison and equality.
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
/// What became known of a followed user profile.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Only tag 0 exists here, so comparing or equating two non-null MobileUser events always
    /// reaches the payload.
    /// </summary>
    public static class Tags
    {
        public const int MobileUser = 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Outside code builds an event through this method, and the reducer in P.StateModule reads the
    /// wrapped item back from the MobileUser case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewMobileUser(Identified<GarteNex.Shared.Initiator.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>> item) => new MobileUser(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMobileUser => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    public int CompareTo(Event obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Event)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Event)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Event obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Defaults for a case without payload, all four overridden by MobileUser.
    /// </summary>
    internal virtual int CompareFields(Event obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Event obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Event obj) => true;

    /// <summary>
    /// For MobileUser the tag term is (0 &lt;&lt; 6) + (0 &gt;&gt; 2) = 0, so the hash is the
    /// constant plus HashFields, which itself adds the constant to the payload's hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null, or an event with another tag, is unequal before EqualsFields runs, so the hook's cast
    /// only meets an event with the same tag.
    /// </summary>
    public bool Equals(Event obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    public bool Equals(Event obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Event other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class MobileUser : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identified<GarteNex.Shared.Initiator.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>> item;

        [DebuggerNonUserCode]
        internal MobileUser(Identified<GarteNex.Shared.Initiator.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>> item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public Identified<GarteNex.Shared.Initiator.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>> Item => item;

        /// <summary>
        /// Orders two MobileUser events by their payloads through the given comparer, which is F#'s
        /// generic comparer when the call came from CompareTo(Event).
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (MobileUser)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Identified<GarteNex.Shared.Initiator.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>>(comp, item, other.item);
        }

        /// <summary>
        /// Uses the same mixing step as the base with a starting hash of 0, so the shift terms
        /// vanish and only the constant and the payload's hash remain.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Identified<GarteNex.Shared.Initiator.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Serves the IStructuralEquatable overload with the caller's comparer. The overload below
        /// backs Equals(Event) and uses F#'s generic equality without a comparer.
        /// </summary>
        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Identified<GarteNex.Shared.Initiator.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>>(comp, item, ((MobileUser)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Identified<GarteNex.Shared.Initiator.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>>(item, ((MobileUser)obj).item);
    }
}
