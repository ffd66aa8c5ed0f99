/*
 * Represents which of five stages a started call is in, as an abstract base holding an integer tag
 * plus one sealed nested subclass per stage. Each stage wraps exactly one payload: a StartedEvent,
 * a SendingLocationState, a CallingState, a CallConnectingEvent or an InCallState. Values are made
 * through the New… factories, and Tag or the Is… properties select the stage. Equality, hashing
 * and ordering first settle differing tags in the base, then call the …Fields overrides, which
 * cast the other value to their own case. Stages therefore order by tag, with AcquiringLocation
 * lowest and InCall highest.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;

/// <summary>
/// The step the video call is at, from getting the location on.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class StartedState : IEquatable<StartedState>, IStructuralEquatable, IComparable<StartedState>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each constant matches the number a case constructor passes to the base and the number its
    /// Is… property tests; changing one without the others breaks Tag switches and ordering.
    /// </summary>
    public static class Tags
    {
        public const int AcquiringLocation = 0;
        public const int SendingLocation = 1;
        public const int Calling = 2;
        public const int CallConnecting = 3;
        public const int InCall = 4;
    }

    /// <summary>
    /// Set once per instance by the case constructor; always in 0 to 4.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only the nested cases derive from this class and the set of stages is closed to
    /// outside code.
    /// </summary>
    [DebuggerNonUserCode]
    internal StartedState(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// AcquiringLocation takes StartedEvent, the same payload type that Event.Started carries, so a
    /// Started event's Item can be passed straight in.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static StartedState NewAcquiringLocation(StartedEvent item) => new AcquiringLocation(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAcquiringLocation => _tag == 0;

    /// <summary>
    /// As with every factory here, the payload is stored without a null check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static StartedState NewSendingLocation(SendingLocationState item) => new SendingLocation(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSendingLocation => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static StartedState NewCalling(CallingState item) => new Calling(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCalling => _tag == 2;

    /// <summary>
    /// Takes the same CallConnectingEvent type as Event.CallConnecting. The two nested classes
    /// share a name but are distinct types, so code naming both must qualify them with their outer
    /// type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static StartedState NewCallConnecting(CallConnectingEvent item) => new CallConnecting(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCallConnecting => _tag == 3;

    /// <summary>
    /// Wraps the in-call state, which carries the call's start time.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static StartedState NewInCall(InCallState item) => new InCall(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsInCall => _tag == 4;

    /// <summary>
    /// Debugger text via F# %A printing, shown without quotes because of nq in the attribute.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StartedState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StartedState, string>, Unit, string, string, StartedState>("%+A")).Invoke(this);

    public int CompareTo(StartedState obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((StartedState)obj);

    /// <summary>
    /// Casts first, so a non-StartedState argument throws InvalidCastException, while null sorts
    /// below this value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((StartedState)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(StartedState obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// All five cases override this and the three members below, so these base bodies run only for
    /// a case added without overrides.
    /// </summary>
    internal virtual int CompareFields(StartedState obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(StartedState obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(StartedState obj) => true;

    /// <summary>
    /// Tag term worked through: InCall (4) adds 256 + 1 = 257, CallConnecting (3) adds 192, Calling
    /// (2) adds 128, SendingLocation (1) adds 64 and AcquiringLocation (0) adds 0. That term is
    /// added to the payload hash before the constant.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Matching tags are required before EqualsFields runs, and that order is what makes the
    /// override's cast safe; different stages are never equal.
    /// </summary>
    public bool Equals(StartedState obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is StartedState other && Equals(other, comp);

    public bool Equals(StartedState obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    /// <summary>
    /// A null or non-StartedState argument yields false.
    /// </summary>
    public override bool Equals(object obj) => obj is StartedState other && Equals(other);

    /// <summary>
    /// Tag 0 stage, holding the StartedEvent that began the call.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class AcquiringLocation : StartedState
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StartedEvent item;

        [DebuggerNonUserCode]
        internal AcquiringLocation(StartedEvent item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public StartedEvent Item => item;

        /// <summary>
        /// Reached only with a same-tag argument, so the cast holds; the result compares the two
        /// StartedEvent payloads under comp.
        /// </summary>
        internal override int CompareFields(StartedState obj, IComparer comp)
        {
            var other = (AcquiringLocation)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<StartedEvent>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The seed is 0, so this is -1640531527 plus the StartedEvent hash; the base adds
            // nothing for tag 0.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<StartedEvent>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(StartedState obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<StartedEvent>(comp, item, ((AcquiringLocation)obj).item);

        internal override bool EqualsFields(StartedState obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<StartedEvent>(item, ((AcquiringLocation)obj).item);
    }

    /// <summary>
    /// Tag 1 stage, wrapping the location being sent together with its timestamp.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class SendingLocation : StartedState
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SendingLocationState item;

        [DebuggerNonUserCode]
        internal SendingLocation(SendingLocationState item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public SendingLocationState Item => item;

        internal override int CompareFields(StartedState obj, IComparer comp)
        {
            var other = (SendingLocation)obj;
            int result;
            // Generic comparison reaches SendingLocationState's own ordering, so location decides
            // before time.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<SendingLocationState>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SendingLocationState>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(StartedState obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SendingLocationState>(comp, item, ((SendingLocation)obj).item);

        internal override bool EqualsFields(StartedState obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SendingLocationState>(item, ((SendingLocation)obj).item);
    }

    /// <summary>
    /// Tag 2 stage, wrapping a CallingState payload.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Calling : StartedState
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallingState item;

        [DebuggerNonUserCode]
        internal Calling(CallingState item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public CallingState Item => item;

        internal override int CompareFields(StartedState obj, IComparer comp)
        {
            var other = (Calling)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CallingState>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The base adds 128 to this for tag 2.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CallingState>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(StartedState obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CallingState>(comp, item, ((Calling)obj).item);

        internal override bool EqualsFields(StartedState obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CallingState>(item, ((Calling)obj).item);
    }

    /// <summary>
    /// Tag 3 stage; see NewCallConnecting for the name it shares with Event.CallConnecting.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class CallConnecting : StartedState
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallConnectingEvent item;

        [DebuggerNonUserCode]
        internal CallConnecting(CallConnectingEvent item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public CallConnectingEvent Item => item;

        internal override int CompareFields(StartedState obj, IComparer comp)
        {
            var other = (CallConnecting)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CallConnectingEvent>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The base adds 192 to this for tag 3.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CallConnectingEvent>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(StartedState obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CallConnectingEvent>(comp, item, ((CallConnecting)obj).item);

        internal override bool EqualsFields(StartedState obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CallConnectingEvent>(item, ((CallConnecting)obj).item);
    }

    /// <summary>
    /// Tag 4, the highest stage. It wraps InCallState, so two InCall values are equal when their
    /// start times name the same instant.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class InCall : StartedState
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InCallState item;

        [DebuggerNonUserCode]
        internal InCall(InCallState item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public InCallState Item => item;

        internal override int CompareFields(StartedState obj, IComparer comp)
        {
            var other = (InCall)obj;
            int result;
            // Orders by the wrapped InCallState, which means by StartedAt.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<InCallState>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The base adds 257 to this for tag 4.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<InCallState>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(StartedState obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<InCallState>(comp, item, ((InCall)obj).item);

        /// <summary>
        /// Comparer-free equality over the wrapped start state; it stays consistent with HashFields
        /// because both use only item.
        /// </summary>
        internal override bool EqualsFields(StartedState obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<InCallState>(item, ((InCall)obj).item);
    }
}
