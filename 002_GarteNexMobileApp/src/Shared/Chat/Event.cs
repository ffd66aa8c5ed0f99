/*
 * Wraps one CommandEvent from any of the three chat commands in a single closed type, so a sent
 * message, a current-location send and an address send can travel as one value. The abstract base
 * holds only the case number in _tag, and each sealed nested case keeps its payload in item and
 * overrides the field hooks. Base comparison, hashing and equality check the case number first and
 * call CompareFields, HashFields or EqualsFields only when both sides share a case. Outside code
 * creates values through the New... factories.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Shared.Chat;

/// <summary>
/// A step of a chat command of the signed-in user: submitted, completed or crashed.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers as stored in _tag and returned by Tag. Each must match the value its case class
    /// passes to the base constructor and its Is... property, and the numbers also set the order of
    /// cases in CompareTo.
    /// </summary>
    public static class Tags
    {
        public const int SendMessage = 0;
        public const int SendCurrentLocation = 1;
        public const int SendAddress = 2;
    }

    /// <summary>
    /// The case number, set once by the constructor. All equality, hashing and ordering start from
    /// it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so only types in the same assembly can derive from Event. Each
    /// nested case passes its own fixed tag here.
    /// </summary>
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each factory returns the base type. Callers tell the cases apart by Tag, the Is...
    /// properties or a type test, then read Item. The item is stored as given, without checks.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewSendMessage(CommandEvent<SendMessageCommandRequest, string, SendMessageCommandResponse> item) => new SendMessage(item);

    /// <summary>
    /// Tests the stored number, not the runtime type. The two agree because each case constructor
    /// passes its own constant.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSendMessage => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewSendCurrentLocation(CommandEvent<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse> item) => new SendCurrentLocation(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSendCurrentLocation => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewSendAddress(CommandEvent<SendAddressCommandRequest, string, SendAddressCommandResponse> item) => new SendAddress(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSendAddress => _tag == 2;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// %+A prints the case name and its payload with field names. The text therefore depends on how
    /// CommandEvent and the request and response types print.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    /// <summary>
    /// Uses LanguagePrimitives.GenericComparer, so payloads of the same case are compared
    /// structurally, not by reference.
    /// </summary>
    public int CompareTo(Event obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Event argument throws InvalidCastException at the cast. A null argument passes the
    /// cast, and the private CompareTo returns 1 for it, so null sorts before every Event.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Event)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Event obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// The base hooks report equal fields, and each of the three cases overrides all four. They run
    /// only after the tags match, so an override may cast obj to its own case. For example,
    /// comparing a SendMessage (tag 0) with a SendAddress (tag 2) returns 0 - 2 = -2 without
    /// touching either payload.
    /// </summary>
    internal virtual int CompareFields(Event obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Event obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Event obj) => true;

    /// <summary>
    /// Mixes the case number into the payload hash. For SendAddress, tag 2 gives (2 &lt;&lt; 6) +
    /// (2 &gt;&gt; 2) = 128 + 0 = 128, which is added to HashFields and the fixed offset. The int
    /// sum wraps on overflow in C#'s default unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// True only for the same case number and payloads equal under comp. A null obj gives false.
    /// </summary>
    public bool Equals(Event obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    /// <summary>
    /// Any argument that is not an Event, null included, gives false instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    /// <summary>
    /// The comparer-free path. EqualsFields uses the ER form of generic equality, under which a NaN
    /// equals itself, so Equals stays reflexive.
    /// </summary>
    public bool Equals(Event obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Event other && Equals(other);

    /// <summary>
    /// Case 0. It carries the event of the typed-message command, built from
    /// SendMessageCommandRequest, string and SendMessageCommandResponse.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class SendMessage : Event
    {
        /// <summary>
        /// The only payload. It is readonly and set once by the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CommandEvent<SendMessageCommandRequest, string, SendMessageCommandResponse> item;

        /// <summary>
        /// Passes tag 0, matching Tags.SendMessage and IsSendMessage.
        /// </summary>
        [DebuggerNonUserCode]
        internal SendMessage(CommandEvent<SendMessageCommandRequest, string, SendMessageCommandResponse> item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public CommandEvent<SendMessageCommandRequest, string, SendMessageCommandResponse> Item => item;

        /// <summary>
        /// The base has already matched tags, so the cast cannot fail here. The two CommandEvent
        /// values are compared with the comparer handed down from the base.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (SendMessage)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CommandEvent<SendMessageCommandRequest, string, SendMessageCommandResponse>>(comp, item, other.item);
        }

        /// <summary>
        /// hash starts at 0, so the shift terms add nothing and the result is the payload hash plus
        /// the fixed offset. The base then mixes in the tag.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CommandEvent<SendMessageCommandRequest, string, SendMessageCommandResponse>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CommandEvent<SendMessageCommandRequest, string, SendMessageCommandResponse>>(comp, item, ((SendMessage)obj).item);

        /// <summary>
        /// Used by Equals(Event). It compares the payloads with ER equality, not with a supplied
        /// comparer.
        /// </summary>
        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CommandEvent<SendMessageCommandRequest, string, SendMessageCommandResponse>>(item, ((SendMessage)obj).item);
    }

    /// <summary>
    /// Case 1. It has the same shape as SendMessage, for the current-location command, whose
    /// request type is the one-member SendCurrentLocationCommandRequest enum.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class SendCurrentLocation : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CommandEvent<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse> item;

        [DebuggerNonUserCode]
        internal SendCurrentLocation(CommandEvent<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse> item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public CommandEvent<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse> Item => item;

        /// <summary>
        /// Reached only when both sides are SendCurrentLocation, so the cast is safe from the
        /// base's tag check.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (SendCurrentLocation)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CommandEvent<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CommandEvent<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CommandEvent<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>>(comp, item, ((SendCurrentLocation)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CommandEvent<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>>(item, ((SendCurrentLocation)obj).item);
    }

    /// <summary>
    /// Case 2. It carries the event of the address command, built from SendAddressCommandRequest,
    /// string and SendAddressCommandResponse.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class SendAddress : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CommandEvent<SendAddressCommandRequest, string, SendAddressCommandResponse> item;

        [DebuggerNonUserCode]
        internal SendAddress(CommandEvent<SendAddressCommandRequest, string, SendAddressCommandResponse> item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public CommandEvent<SendAddressCommandRequest, string, SendAddressCommandResponse> Item => item;

        /// <summary>
        /// Tags already match. Ordering between two address events rests entirely on their
        /// CommandEvent payloads.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (SendAddress)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CommandEvent<SendAddressCommandRequest, string, SendAddressCommandResponse>>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CommandEvent<SendAddressCommandRequest, string, SendAddressCommandResponse>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CommandEvent<SendAddressCommandRequest, string, SendAddressCommandResponse>>(comp, item, ((SendAddress)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CommandEvent<SendAddressCommandRequest, string, SendAddressCommandResponse>>(item, ((SendAddress)obj).item);
    }
}
