/*
 * Models nine event kinds as an abstract base that holds an integer tag, with one sealed nested
 * subclass per kind. Eight of the subclasses each wrap a single payload object, while Cleared
 * carries none and is handed out as one shared instance. Callers build values through the static
 * New… factories or the Cleared property, then branch on Tag or the Is… properties. Equality,
 * hashing and ordering all begin in the base class, which settles differing tags itself. Only when
 * the tags match does it call the virtual …Fields members, whose overrides cast the other value to
 * their own case and compare payloads with F# generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;

/// <summary>
/// A step of the video call, as the device service reports it; Cleared ends it.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Constants for switching on Tag. Each value equals the number that the matching case
    /// constructor passes to the base constructor and the number that its Is… property tests, so
    /// all three must change together. The values also fix the sort order between kinds: Started
    /// sorts lowest and Cleared highest.
    /// </summary>
    public static class Tags
    {
        public const int Started = 0;
        public const int Skipped = 1;
        public const int LocationAcquisitionSucceeded = 2;
        public const int LocationAcquisitionFailed = 3;
        public const int LocationSendSucceeded = 4;
        public const int LocationSendFailed = 5;
        public const int CallConnecting = 6;
        public const int CallConnected = 7;
        public const int Cleared = 8;
    }

    /// <summary>
    /// Case number, set once by the case constructor and never changed afterwards; every Is… check,
    /// equality test, hash and comparison reads it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only the nested case classes in this assembly create values; outside code must
    /// go through the factories or Cleared.
    /// </summary>
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Read-only view of _tag, always in 0 to 8, matching the constants in Event.Tags.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each New… factory wraps its argument in a fresh case object without any check, so a null
    /// payload is stored as given.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewStarted(StartedEvent item) => new Started(item);

    /// <summary>
    /// Like every Is… property here, this answers from the tag alone and never inspects the runtime
    /// type or the payload.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStarted => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewSkipped(SkippedEvent item) => new Skipped(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSkipped => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewLocationAcquisitionSucceeded(LocationAcquisitionSucceededEvent item) => new LocationAcquisitionSucceeded(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLocationAcquisitionSucceeded => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event NewLocationAcquisitionFailed(LocationAcquisitionFailedEvent item) => new LocationAcquisitionFailed(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLocationAcquisitionFailed => _tag == 3;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Event NewLocationSendSucceeded(LocationSendSucceededEvent item) => new LocationSendSucceeded(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLocationSendSucceeded => _tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Event NewLocationSendFailed(LocationSendFailedEvent item) => new LocationSendFailed(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLocationSendFailed => _tag == 5;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Event NewCallConnecting(CallConnectingEvent item) => new CallConnecting(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCallConnecting => _tag == 6;

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Event NewCallConnected(CallConnectedEvent item) => new CallConnected(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCallConnected => _tag == 7;

    /// <summary>
    /// Created once when the type is initialized; Cleared has no payload, so a single instance can
    /// stand for every Cleared value.
    /// </summary>
    internal static readonly Event _unique_Cleared = new _Cleared();

    /// <summary>
    /// Returns the same shared instance on each read, so two Cleared values obtained here are also
    /// reference-equal.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static Event Cleared => _unique_Cleared;

    /// <summary>
    /// True for any value constructed with tag 8, which includes the shared instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCleared => _tag == 8;

    /// <summary>
    /// Text shown by the DebuggerDisplay attribute, where nq drops the surrounding quotes; it uses
    /// F# %A printing with a different format string from ToString.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats the whole value, case name and payload, with F# structured %A printing; a new format
    /// object is built on every call.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    /// <summary>
    /// Ordering without a supplied comparer uses the F# generic comparer when it compares payloads.
    /// </summary>
    public int CompareTo(Event obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casts first, so a non-Event argument throws InvalidCastException, while null passes the cast
    /// and this value sorts above it (result 1).
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Event)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Event obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Base fallback, reached only by the payload-free Cleared case: once the tags are equal there
    /// is nothing left to compare, so the result is 0.
    /// </summary>
    internal virtual int CompareFields(Event obj, IComparer comp) => 0;

    /// <summary>
    /// A case with no data contributes a payload hash of 0; the tag term in GetHashCode still
    /// separates it from the other cases.
    /// </summary>
    internal virtual int HashFields(IEqualityComparer comp) => 0;

    /// <summary>
    /// With matching tags and no payload, two values are equal; this default serves only Cleared.
    /// </summary>
    internal virtual bool EqualsFields(Event obj, IEqualityComparer comp) => true;

    /// <summary>
    /// Comparer-free counterpart reached from Equals(Event); each payload case overrides both
    /// overloads so the two equality paths agree.
    /// </summary>
    internal virtual bool EqualsFields(Event obj) => true;

    /// <summary>
    /// Mixes the payload hash with the tag. For Cleared (tag 8, payload hash 0) the result is
    /// -1640531527 + (0 + (512 + 2)) = -1640531013. For Skipped (tag 1), 64 + 0 = 64 is added to
    /// the payload hash before the constant. Equal values share both tag and payload, so they hash
    /// alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Tag equality is checked before EqualsFields runs, and that order is what makes the cast
    /// inside each override valid; a value of another case returns false without touching payloads.
    /// </summary>
    public bool Equals(Event obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    /// <summary>
    /// A null or non-Event argument yields false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    /// <summary>
    /// Same shape as the comparer overload, but the payload comparison runs without an outside
    /// comparer.
    /// </summary>
    public bool Equals(Event obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    /// <summary>
    /// A null or non-Event argument yields false here as well.
    /// </summary>
    public override bool Equals(object obj) => obj is Event other && Equals(other);

    /// <summary>
    /// Tag 0 case, holding the StartedEvent that was passed to NewStarted.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Started : Event
    {
        /// <summary>
        /// The single payload field, fixed at construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StartedEvent item;

        /// <summary>
        /// Passes 0 to the base constructor, which must agree with Tags.Started and IsStarted.
        /// </summary>
        [DebuggerNonUserCode]
        internal Started(StartedEvent item) : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// Public read of the wrapped payload; this case has exactly one field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public StartedEvent Item => item;

        /// <summary>
        /// Called only after the base has confirmed that obj also has tag 0, so the cast cannot
        /// fail; the result is the order of the two payloads under comp.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (Started)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<StartedEvent>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The seed is 0, so the shift term is 0 and the case hash is -1640531527 plus the
            // payload hash; the base then adds the tag term for tag 0, which is 0.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<StartedEvent>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The cast holds for the same reason as in CompareFields: the tags have already matched.
        /// </summary>
        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<StartedEvent>(comp, item, ((Started)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<StartedEvent>(item, ((Started)obj).item);
    }

    /// <summary>
    /// Tag 1 case wrapping a SkippedEvent; it follows the same pattern as Started, with the tag
    /// check done in the base before each cast.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Skipped : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SkippedEvent item;

        /// <summary>
        /// The value 1 passed here must stay equal to Tags.Skipped.
        /// </summary>
        [DebuggerNonUserCode]
        internal Skipped(SkippedEvent item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public SkippedEvent Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (Skipped)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<SkippedEvent>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // In the base, tag 1 adds 64 + 0 = 64 on top of this value.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SkippedEvent>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SkippedEvent>(comp, item, ((Skipped)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SkippedEvent>(item, ((Skipped)obj).item);
    }

    /// <summary>
    /// Tag 2 case, holding a LocationAcquisitionSucceededEvent payload.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class LocationAcquisitionSucceeded : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LocationAcquisitionSucceededEvent item;

        [DebuggerNonUserCode]
        internal LocationAcquisitionSucceeded(LocationAcquisitionSucceededEvent item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public LocationAcquisitionSucceededEvent Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (LocationAcquisitionSucceeded)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LocationAcquisitionSucceededEvent>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Tag 2 adds 128 + 0 = 128 in the base.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LocationAcquisitionSucceededEvent>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LocationAcquisitionSucceededEvent>(comp, item, ((LocationAcquisitionSucceeded)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LocationAcquisitionSucceededEvent>(item, ((LocationAcquisitionSucceeded)obj).item);
    }

    /// <summary>
    /// Tag 3 case with a LocationAcquisitionFailedEvent payload; by tag it sorts just after the
    /// succeeded case.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class LocationAcquisitionFailed : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LocationAcquisitionFailedEvent item;

        [DebuggerNonUserCode]
        internal LocationAcquisitionFailed(LocationAcquisitionFailedEvent item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public LocationAcquisitionFailedEvent Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (LocationAcquisitionFailed)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LocationAcquisitionFailedEvent>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Tag 3 adds 192 + 0 = 192 in the base.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LocationAcquisitionFailedEvent>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LocationAcquisitionFailedEvent>(comp, item, ((LocationAcquisitionFailed)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LocationAcquisitionFailedEvent>(item, ((LocationAcquisitionFailed)obj).item);
    }

    /// <summary>
    /// Tag 4 case, holding a LocationSendSucceededEvent payload.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class LocationSendSucceeded : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LocationSendSucceededEvent item;

        [DebuggerNonUserCode]
        internal LocationSendSucceeded(LocationSendSucceededEvent item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public LocationSendSucceededEvent Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (LocationSendSucceeded)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LocationSendSucceededEvent>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Tag 4 adds 256 + 1 = 257 in the base.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LocationSendSucceededEvent>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LocationSendSucceededEvent>(comp, item, ((LocationSendSucceeded)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LocationSendSucceededEvent>(item, ((LocationSendSucceeded)obj).item);
    }

    /// <summary>
    /// Tag 5 case, holding a LocationSendFailedEvent payload.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class LocationSendFailed : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LocationSendFailedEvent item;

        [DebuggerNonUserCode]
        internal LocationSendFailed(LocationSendFailedEvent item) : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public LocationSendFailedEvent Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (LocationSendFailed)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LocationSendFailedEvent>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Tag 5 adds 320 + 1 = 321 in the base.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LocationSendFailedEvent>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LocationSendFailedEvent>(comp, item, ((LocationSendFailed)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LocationSendFailedEvent>(item, ((LocationSendFailed)obj).item);
    }

    /// <summary>
    /// Tag 6 case. It is a different type from StartedState.CallConnecting even though both wrap
    /// CallConnectingEvent, so converting between them means reading Item and calling the other
    /// factory.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class CallConnecting : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallConnectingEvent item;

        [DebuggerNonUserCode]
        internal CallConnecting(CallConnectingEvent item) : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public CallConnectingEvent Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (CallConnecting)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CallConnectingEvent>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Tag 6 adds 384 + 1 = 385 in the base.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CallConnectingEvent>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CallConnectingEvent>(comp, item, ((CallConnecting)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CallConnectingEvent>(item, ((CallConnecting)obj).item);
    }

    /// <summary>
    /// Tag 7 case, holding a CallConnectedEvent payload; by tag it sorts last among the payload
    /// cases.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class CallConnected : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallConnectedEvent item;

        [DebuggerNonUserCode]
        internal CallConnected(CallConnectedEvent item) : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public CallConnectedEvent Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (CallConnected)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CallConnectedEvent>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Tag 7 adds 448 + 1 = 449 in the base.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CallConnectedEvent>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CallConnectedEvent>(comp, item, ((CallConnected)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CallConnectedEvent>(item, ((CallConnected)obj).item);
    }

    /// <summary>
    /// Tag 8 case without a payload. It overrides none of the …Fields members, so the base defaults
    /// make every _Cleared equal to every other one and give each the hash -1640531013.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _Cleared : Event
    {
        /// <summary>
        /// Internal constructor; outside this assembly, the only instance is the one returned by
        /// Event.Cleared.
        /// </summary>
        [DebuggerNonUserCode]
        internal _Cleared() : base(8)
        {
        }
    }
}
