/*
 * Defines a closed set of three event kinds, matching EntityTarget's cases by name and by tag
 * numbers 0 to 2. Each case carries one Identified value. It pairs a key of the same type the
 * matching EntityTarget case holds with an EntityEvent whose payload is a Versioned entity state.
 * Session and message states are versioned by Int64Version, and the message list by
 * DynamicVersion<Int64Version> over a ResultSet of message keys. As in EntityTarget, the base
 * class checks the tag before any override reads the payload, and the overrides cast to their own
 * case on that basis.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.T;

/// <summary>
/// What became known of a followed T entity: it went online or offline, a new version arrived, it
/// crashed, or it was restored from the device.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag values 0, 1 and 2 match both the UnionCase indexes below and the tags of the same-named
    /// EntityTarget cases, so a tag number read from either type names the same kind of entity.
    /// </summary>
    public static class Tags
    {
        public const int MobileUserSession = 0;
        public const int OnlineMessage = 1;
        public const int OnlineMessageList = 2;
    }

    /// <summary>
    /// Fixed by the case constructor; every Is... property and the tag-first comparison and
    /// equality read it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal: only the three nested cases call it, each with its own tag.
    /// </summary>
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Wraps a session event; the EntityEvent's first type argument is string, as in the other two
    /// cases.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewMobileUserSession(Identified<GarteNex.Shared.MobileUserSession.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>> item) => new MobileUserSession(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMobileUserSession => _tag == 0;

    /// <summary>
    /// The message state is typed by phone number, user address key and employee key, and like the
    /// session it is versioned by Int64Version.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewOnlineMessage(Identified<GarteNex.Shared.OnlineMessage.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>> item) => new OnlineMessage(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOnlineMessage => _tag == 1;

    /// <summary>
    /// Unlike the other two cases, the version here is a DynamicVersion over Int64Version, and the
    /// state is a ResultSet of message keys rather than a single entity.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewOnlineMessageList(Identified<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, EntityEvent<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>> item) => new OnlineMessageList(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOnlineMessageList => _tag == 2;

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base class and on each case.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Prints the event, payload included, with the F# %+A structured printer.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    /// <summary>
    /// Orders with the F# generic comparer, through the private overload that checks tags first.
    /// </summary>
    public int CompareTo(Event obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Event argument makes the cast throw InvalidCastException. Null passes the cast and
    /// compares as less than this, giving 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Event)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Event obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Fallbacks only; each of the three cases overrides all four.
    /// </summary>
    internal virtual int CompareFields(Event obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Event obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Event obj) => true;

    /// <summary>
    /// Example for tag 2: the mix is (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 + 0 = 128, so the hash
    /// is -1640531527 + HashFields(comp) + 128, wrapping on overflow.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null or a different tag gives false without calling EqualsFields, so that override's cast
    /// only ever meets its own case.
    /// </summary>
    public bool Equals(Event obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    /// <summary>
    /// Same tag-first check, then the EqualsFields overload that takes no comparer.
    /// </summary>
    public bool Equals(Event obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Event other && Equals(other);

    /// <summary>
    /// Case 0: an event about one session, identified by its session key.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class MobileUserSession : Event
    {
        /// <summary>
        /// The whole payload, key and entity event together, is what comparison, hashing and
        /// equality look at for this case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identified<GarteNex.Shared.MobileUserSession.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>> item;

        [DebuggerNonUserCode]
        internal MobileUserSession(Identified<GarteNex.Shared.MobileUserSession.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>> item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public Identified<GarteNex.Shared.MobileUserSession.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>> Item => item;

        /// <summary>
        /// Reached only after both tags were 0; orders by the whole Identified value, as F# generic
        /// comparison of that type defines it.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (MobileUserSession)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>>>(comp, item, other.item);
        }

        /// <summary>
        /// One fold step from 0 gives -1640531527 plus the payload's hash. The base then adds the
        /// constant again and the tag mix, which is (0 &lt;&lt; 6) + (0 &gt;&gt; 2) = 0.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Checks payload equality with the caller's comparer; the cast holds because the base
        /// matched the tags.
        /// </summary>
        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>>>(comp, item, ((MobileUserSession)obj).item);

        /// <summary>
        /// Same payload check through the F# ER equality helper, with no comparer.
        /// </summary>
        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>>>(item, ((MobileUserSession)obj).item);
    }

    /// <summary>
    /// Case 1: an event about one message, identified by its message key.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class OnlineMessage : Event
    {
        /// <summary>
        /// Holds the key plus an entity event over a versioned message state; all of it takes part
        /// in comparison and equality.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identified<GarteNex.Shared.OnlineMessage.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>> item;

        [DebuggerNonUserCode]
        internal OnlineMessage(Identified<GarteNex.Shared.OnlineMessage.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>> item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Identified<GarteNex.Shared.OnlineMessage.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>> Item => item;

        /// <summary>
        /// Called for two OnlineMessage events only; the payloads decide the order.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (OnlineMessage)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Identified<GarteNex.Shared.OnlineMessage.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>>(comp, item, other.item);
        }

        /// <summary>
        /// Returns -1640531527 plus the payload's hash; the base adds the constant again and 64 for
        /// tag 1.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Identified<GarteNex.Shared.OnlineMessage.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Compares the two payloads with the given comparer after the base matched tag 1.
        /// </summary>
        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Identified<GarteNex.Shared.OnlineMessage.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>>(comp, item, ((OnlineMessage)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Identified<GarteNex.Shared.OnlineMessage.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>>(item, ((OnlineMessage)obj).item);
    }

    /// <summary>
    /// Case 2: an event about a message list, identified by this app's own list key.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class OnlineMessageList : Event
    {
        /// <summary>
        /// Holds the list key with an entity event over a versioned ResultSet of message keys.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identified<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, EntityEvent<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>> item;

        [DebuggerNonUserCode]
        internal OnlineMessageList(Identified<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, EntityEvent<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>> item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public Identified<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, EntityEvent<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>> Item => item;

        /// <summary>
        /// Orders two list events by their payloads once both tags were 2.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (OnlineMessageList)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Identified<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, EntityEvent<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>>(comp, item, other.item);
        }

        /// <summary>
        /// Returns -1640531527 plus the payload's hash; the base then adds the constant again and
        /// 128 for tag 2.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Identified<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, EntityEvent<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Checks payload equality with the caller's comparer; reached only when both tags are 2.
        /// </summary>
        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Identified<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, EntityEvent<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>>(comp, item, ((OnlineMessageList)obj).item);

        /// <summary>
        /// The form without a comparer, through the F# ER equality helper.
        /// </summary>
        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Identified<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, EntityEvent<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>>(item, ((OnlineMessageList)obj).item);
    }
}
