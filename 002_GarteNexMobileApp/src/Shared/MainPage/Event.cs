/*
 * Wraps one of three payload types (the call, SOS and video call command events) in a closed set
 * of cases. Each case is a sealed nested class that passes a fixed tag, 0 to 2, to the base
 * constructor. Code outside the assembly can only build values through the static New* factories,
 * because the constructors are internal. Callers read the case with Tag or the Is* properties and
 * the payload with Item. Equality, hashing and ordering live in the base class: they settle the
 * tag first, then call the virtual *Fields hooks that each case overrides to compare its own
 * payload through FSharp.Core generic operations.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage;

/// <summary>
/// A step of the emergency call, SOS or video call.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These values must stay equal to the tag each case's constructor passes to the base. Is*,
    /// ordering and equality all read that tag, so changing one side alone would mislabel cases.
    /// </summary>
    public static class Tags
    {
        public const int CallCommand = 0;
        public const int SosCommand = 1;
        public const int VideoCallCommand = 2;
    }

    /// <summary>
    /// Set once in the constructor and never changed afterwards. Every equality, hash and
    /// comparison reads it before it looks at a payload.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside the assembly cannot create cases directly and must use the New*
    /// factories.
    /// </summary>
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each call allocates a new case object. Two calls with equal payloads give distinct instances
    /// that are still equal under Equals.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewCallCommand(global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.Event item) => new CallCommand(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCallCommand => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewSosCommand(global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.Event item) => new SosCommand(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSosCommand => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewVideoCallCommand(global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.Event item) => new VideoCallCommand(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsVideoCallCommand => _tag == 2;

    /// <summary>
    /// Feeds the DebuggerDisplay attribute on this type and on each case. It uses the same
    /// FSharp.Core structured printer as ToString but with a different format string.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    /// <summary>
    /// The one-argument form passes FSharp.Core's GenericComparer, so payloads are ordered the way
    /// F# orders them by default.
    /// </summary>
    public int CompareTo(Event obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The object overloads cast directly, so an argument that is not an Event throws
    /// InvalidCastException. A null argument passes the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Event)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Event obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// The base hooks answer for any case without a payload. Each case here overrides all four.
    /// They run only after the tags have matched. Example: CallCommand compared with
    /// VideoCallCommand never reaches them and returns 0 - 2 = -2.
    /// </summary>
    internal virtual int CompareFields(Event obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Event obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Event obj) => true;

    /// <summary>
    /// The tag is mixed into the payload hash. Worked example for VideoCallCommand, tag 2: (2
    /// &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 + 0 = 128, which is added to HashFields before
    /// -1640531527 is added.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag check runs first, so the cast inside EqualsFields only ever sees the same case. A
    /// null argument gives false.
    /// </summary>
    public bool Equals(Event obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    /// <summary>
    /// Same order of checks as above, but payloads are compared with FSharp.Core's ER equality
    /// instead of a caller-supplied comparer.
    /// </summary>
    public bool Equals(Event obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Event other && Equals(other);

    /// <summary>
    /// Holds a call command payload under tag 0. Its overrides cast the other event to CallCommand,
    /// which the base guarantees by matching tags first.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class CallCommand : Event
    {
        /// <summary>
        /// Set only by the constructor and exposed read-only through Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.Event item;

        [DebuggerNonUserCode]
        internal CallCommand(global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.Event item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.Event Item => item;

        /// <summary>
        /// Orders two call commands purely by their payloads, using the comparer handed down from
        /// the base.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (CallCommand)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.Event>(comp, item, other.item);
        }

        /// <summary>
        /// Hash starts at 0, so the mixing term is 0 and the result is the payload hash plus
        /// -1640531527. The base then adds the tag mix on top.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.Event>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.Event>(comp, item, ((CallCommand)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.CallCommand.Event>(item, ((CallCommand)obj).item);
    }

    /// <summary>
    /// Same shape as CallCommand, with an SOS payload under tag 1.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class SosCommand : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.Event item;

        [DebuggerNonUserCode]
        internal SosCommand(global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.Event item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.Event Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (SosCommand)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.Event>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.Event>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.Event>(comp, item, ((SosCommand)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.SosCommand.Event>(item, ((SosCommand)obj).item);
    }

    /// <summary>
    /// Same shape as CallCommand, with a video call payload under tag 2.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class VideoCallCommand : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.Event item;

        [DebuggerNonUserCode]
        internal VideoCallCommand(global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.Event item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.Event Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (VideoCallCommand)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.Event>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.Event>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.Event>(comp, item, ((VideoCallCommand)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand.Event>(item, ((VideoCallCommand)obj).item);
    }
}
