/*
 * Offers three ways the video call's location steps can end, each a nested class with its own
 * integer tag. One case has no payload and is held as a single shared instance; the other two each
 * carry a SendingLocationState. The abstract base checks tags for equality, hashing and ordering,
 * and hands same-tag payload work to virtual *Fields members that the carrying cases override.
 * Values come from the static SkippedFromAcquiringLocation property and the New* factories and do
 * not change afterwards.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;

/// <summary>
/// How the steps before the call ended: the location could not be had (or getting it was skipped),
/// it could not be sent (or sending it was skipped), or it was sent.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class CallingStatePrevious : IEquatable<CallingStatePrevious>, IStructuralEquatable, IComparable<CallingStatePrevious>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The tag values double as the sort order: 0 &lt; 1 &lt; 2.
    /// </summary>
    public static class Tags
    {
        public const int SkippedFromAcquiringLocation = 0;
        public const int SkippedFromSendingLocation = 1;
        public const int SendingLocation = 2;
    }

    /// <summary>
    /// Set once by the case constructor. The Is* properties and every equality, hash and ordering
    /// member read it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal CallingStatePrevious(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// The property below always returns this same object. Equality does not rely on that, since
    /// the base EqualsFields returns true whenever the tags match.
    /// </summary>
    internal static readonly CallingStatePrevious _unique_SkippedFromAcquiringLocation = new _SkippedFromAcquiringLocation();

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static CallingStatePrevious SkippedFromAcquiringLocation => _unique_SkippedFromAcquiringLocation;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSkippedFromAcquiringLocation => _tag == 0;

    /// <summary>
    /// This case and SendingLocation carry the same payload type but have different tags, so equal
    /// payloads under different cases are still unequal.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CallingStatePrevious NewSkippedFromSendingLocation(SendingLocationState item) => new SkippedFromSendingLocation(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSkippedFromSendingLocation => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static CallingStatePrevious NewSendingLocation(SendingLocationState item) => new SendingLocation(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSendingLocation => _tag == 2;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CallingStatePrevious, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CallingStatePrevious, string>, Unit, string, string, CallingStatePrevious>("%+A")).Invoke(this);

    public int CompareTo(CallingStatePrevious obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((CallingStatePrevious)obj);

    /// <summary>
    /// Comparing SendingLocation with SkippedFromAcquiringLocation returns 2 - 0 = 2, which callers
    /// should read only by its sign. A null argument returns 1, and a wrong type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((CallingStatePrevious)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(CallingStatePrevious obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// These defaults serve the payload-free case as they stand: two SkippedFromAcquiringLocation
    /// values compare 0, add 0 to the hash and are equal.
    /// </summary>
    internal virtual int CompareFields(CallingStatePrevious obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(CallingStatePrevious obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(CallingStatePrevious obj) => true;

    /// <summary>
    /// For SkippedFromAcquiringLocation, both HashFields and the tag term are 0, so the hash is
    /// just the constant. SendingLocation, with tag 2, adds (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128
    /// on top of its payload hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checking the tag first guarantees that the case casts inside EqualsFields succeed.
    /// </summary>
    public bool Equals(CallingStatePrevious obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is CallingStatePrevious other && Equals(other, comp);

    public bool Equals(CallingStatePrevious obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is CallingStatePrevious other && Equals(other);

    /// <summary>
    /// Case 0 has no payload and no overrides, so all of its behaviour comes from the base
    /// defaults.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _SkippedFromAcquiringLocation : CallingStatePrevious
    {
        [DebuggerNonUserCode]
        internal _SkippedFromAcquiringLocation() : base(0)
        {
        }
    }

    /// <summary>
    /// Case 1 carries a SendingLocationState, and its overrides compare, hash and test equality on
    /// that payload alone.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class SkippedFromSendingLocation : CallingStatePrevious
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SendingLocationState item;

        [DebuggerNonUserCode]
        internal SkippedFromSendingLocation(SendingLocationState item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public SendingLocationState Item => item;

        internal override int CompareFields(CallingStatePrevious obj, IComparer comp)
        {
            // The cast holds because the base calls this only after both tags are 1.
            var other = (SkippedFromSendingLocation)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<SendingLocationState>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // With hash at 0 this is the constant plus the payload's hash. The base then adds the
            // constant again and the tag term 64.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SendingLocationState>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(CallingStatePrevious obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SendingLocationState>(comp, item, ((SkippedFromSendingLocation)obj).item);

        internal override bool EqualsFields(CallingStatePrevious obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SendingLocationState>(item, ((SkippedFromSendingLocation)obj).item);
    }

    /// <summary>
    /// Case 2 matches case 1 field for field. Only its tag, 2, separates them in equality, hashing
    /// and ordering.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class SendingLocation : CallingStatePrevious
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SendingLocationState item;

        [DebuggerNonUserCode]
        internal SendingLocation(SendingLocationState item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public SendingLocationState Item => item;

        internal override int CompareFields(CallingStatePrevious obj, IComparer comp)
        {
            // The cast holds because the base calls this only after both tags are 2.
            var other = (SendingLocation)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<SendingLocationState>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Same fold as case 1. The base later adds the tag term 128 instead of 64.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SendingLocationState>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(CallingStatePrevious obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SendingLocationState>(comp, item, ((SendingLocation)obj).item);

        internal override bool EqualsFields(CallingStatePrevious obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SendingLocationState>(item, ((SendingLocation)obj).item);
    }
}
