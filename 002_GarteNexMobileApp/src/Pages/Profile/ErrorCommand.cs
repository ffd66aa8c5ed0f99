/*
 * Lists what the screen shown in place of the profile form can send; its only case, WhenPending,
 * wraps a WhenPending command. Each case carries a tag number. Comparison orders by tag first and
 * compares payloads only when tags match, while equality and hashing combine the tag with the
 * payload through virtual field methods that a case overrides. The base field methods compare as
 * 0, hash as 0 and count as equal, which suits a case with no payload.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// What the screen shown instead of the form sends.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ErrorCommand : IEquatable<ErrorCommand>, IStructuralEquatable, IComparable<ErrorCommand>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag numbers of the cases, matching Tag and IsWhenPending.
    /// </summary>
    public static class Tags
    {
        public const int WhenPending = 0;
    }

    /// <summary>
    /// Which case this is; set once by the case's constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside the assembly builds instances only through NewWhenPending.
    /// </summary>
    [DebuggerNonUserCode]
    internal ErrorCommand(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Builds the WhenPending case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ErrorCommand NewWhenPending(global::GarteNex.Mobile.App.WhenPending.Command item) => new WhenPending(item);

    /// <summary>
    /// The same as Tag == Tags.WhenPending.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhenPending => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ErrorCommand, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ErrorCommand, string>, Unit, string, string, ErrorCommand>("%+A")).Invoke(this);

    public int CompareTo(ErrorCommand obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-ErrorCommand object throws InvalidCastException; null compares as less than this.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ErrorCommand)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((ErrorCommand)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(ErrorCommand obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Base payload comparison returns 0, for cases with no payload; WhenPending overrides it.
    /// </summary>
    internal virtual int CompareFields(ErrorCommand obj, IComparer comp) => 0;

    /// <summary>
    /// Base payload hash is 0.
    /// </summary>
    internal virtual int HashFields(IEqualityComparer comp) => 0;

    /// <summary>
    /// Base payload equality is true, since the tags have already matched.
    /// </summary>
    internal virtual bool EqualsFields(ErrorCommand obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(ErrorCommand obj) => true;

    /// <summary>
    /// For tag 0 the mixing term (0 &lt;&lt; 6) + (0 &gt;&gt; 2) is 0, so the hash is -1640531527
    /// plus HashFields. With WhenPending's own -1640531527 added, the sum -3281063054 wraps under
    /// unchecked int arithmetic to 1013904242 plus the payload's hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Tags must match before EqualsFields casts the other value to the same case.
    /// </summary>
    public bool Equals(ErrorCommand obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ErrorCommand other && Equals(other, comp);

    /// <summary>
    /// The same tag check, then payload equality without a comparer.
    /// </summary>
    public bool Equals(ErrorCommand obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is ErrorCommand other && Equals(other);

    /// <summary>
    /// The only case, tag 0, carrying a WhenPending command.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhenPending : ErrorCommand
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.WhenPending.Command item;

        /// <summary>
        /// Passes tag 0 to the base.
        /// </summary>
        [DebuggerNonUserCode]
        internal WhenPending(global::GarteNex.Mobile.App.WhenPending.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.WhenPending.Command Item => item;

        internal override int CompareFields(ErrorCommand obj, IComparer comp)
        {
            // The cast holds because CompareTo calls this only when both tags are equal.
            var other = (WhenPending)obj;
            int result;
            // Compares the payloads with the given comparer.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenPending.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // hash starts at 0, so the result is -1640531527 plus the payload's hash.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenPending.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The cast holds because Equals checks the tags first.
        /// </summary>
        internal override bool EqualsFields(ErrorCommand obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenPending.Command>(comp, item, ((WhenPending)obj).item);

        /// <summary>
        /// The same tag-guarded cast, using the F# ER equality without a comparer.
        /// </summary>
        internal override bool EqualsFields(ErrorCommand obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.WhenPending.Command>(item, ((WhenPending)obj).item);
    }
}
