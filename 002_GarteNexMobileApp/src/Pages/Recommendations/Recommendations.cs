/*
 * Holds which recommendation topic is on screen, together with that topic's own view, as a closed
 * set of four cases. Each case is a sealed nested class that stores one view and fixes its case
 * number through the base constructor. Callers build values through the New* factories and test
 * them with Tag or the Is* properties. Equality, hashing and ordering run in two steps: the base
 * class checks or mixes the case number, then calls a virtual *Fields method that each case
 * overrides to handle its stored view through FSharp.Core's generic operations.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations;

/// <summary>
/// The recommendation topic shown, with its own view.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Recommendations : IEquatable<Recommendations>, IStructuralEquatable, IComparable<Recommendations>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Numbers 0 to 3 match what each nested class passes to the base constructor and set the order
    /// CompareTo uses between topics.
    /// </summary>
    public static class Tags
    {
        public const int DomesticViolence = 0;
        public const int NaturalDisasters = 1;
        public const int TobaccoControl = 2;
        public const int EarlyMarriage = 3;
    }

    /// <summary>
    /// Set once by the case constructor; every Is* property, equality check, hash and comparison
    /// reads it before looking at the payload.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so outside code cannot pick a tag; each nested case passes its own fixed number
    /// here.
    /// </summary>
    [DebuggerNonUserCode]
    internal Recommendations(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each factory wraps the given view in the matching case; the view is stored as passed, with
    /// no null check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Recommendations NewDomesticViolence(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.View item) => new DomesticViolence(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDomesticViolence => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Recommendations NewNaturalDisasters(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.View item) => new NaturalDisasters(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNaturalDisasters => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Recommendations NewTobaccoControl(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.View item) => new TobaccoControl(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTobaccoControl => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Recommendations NewEarlyMarriage(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.View item) => new EarlyMarriage(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarlyMarriage => _tag == 3;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Recommendations, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Recommendations, string>, Unit, string, string, Recommendations>("%+A")).Invoke(this);

    /// <summary>
    /// Passes FSharp.Core's generic comparer down, so payload ordering follows F# structural
    /// comparison.
    /// </summary>
    public int CompareTo(Recommendations obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException for a non-Recommendations argument; null passes through
    /// and the result is 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Recommendations)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Recommendations)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Recommendations obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Base answers for a case with no payload: order 0, hash 0, always equal. All four cases here
    /// override them with checks on their view.
    /// </summary>
    internal virtual int CompareFields(Recommendations obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Recommendations obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Recommendations obj) => true;

    /// <summary>
    /// Adds a tag term to the payload hash. For TobaccoControl, tag 2 gives (2 &lt;&lt; 6) + (2
    /// &gt;&gt; 2) = 128 + 0 = 128, so the result is -1640531527 + payload hash + 128. For
    /// DomesticViolence the tag term is 0, so payloads with equal hashes still differ by case.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag test comes first so EqualsFields can cast obj to the same case; null or another case
    /// returns false before any payload is read.
    /// </summary>
    public bool Equals(Recommendations obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Recommendations other && Equals(other, comp);

    /// <summary>
    /// Comparer-free path behind IEquatable; it reaches the payload through the matching
    /// EqualsFields overload, not the comparer one.
    /// </summary>
    public bool Equals(Recommendations obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Recommendations other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class DomesticViolence : Recommendations
    {
        /// <summary>
        /// The domestic violence topic's view, fixed at construction and exposed through Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.View item;

        [DebuggerNonUserCode]
        internal DomesticViolence(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.View Item => item;

        /// <summary>
        /// Reached from the base CompareTo only once both tags are 0, so the cast to
        /// DomesticViolence holds; the generic comparison of the two views, run with comp, is the
        /// result.
        /// </summary>
        internal override int CompareFields(Recommendations obj, IComparer comp)
        {
            var other = (DomesticViolence)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // hash starts at 0, so the shift term adds nothing and the result is -1640531527 plus
            // the view's hash; the base then adds the tag term.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// With a comparer, the two views are compared through it; the overload below uses
        /// FSharp.Core's equivalence-relation equality instead.
        /// </summary>
        internal override bool EqualsFields(Recommendations obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.View>(comp, item, ((DomesticViolence)obj).item);

        internal override bool EqualsFields(Recommendations obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.View>(item, ((DomesticViolence)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class NaturalDisasters : Recommendations
    {
        /// <summary>
        /// The natural disasters topic's view, which itself selects the disaster page shown.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.View item;

        [DebuggerNonUserCode]
        internal NaturalDisasters(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.View item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.View Item => item;

        /// <summary>
        /// Runs only when both sides carry tag 1, so ordering inside this topic is the ordering of
        /// the two natural disaster views.
        /// </summary>
        internal override int CompareFields(Recommendations obj, IComparer comp)
        {
            var other = (NaturalDisasters)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // As in the other cases, only the view's hash varies here, since the shift of a zero
            // hash is zero.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Recommendations obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.View>(comp, item, ((NaturalDisasters)obj).item);

        internal override bool EqualsFields(Recommendations obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.View>(item, ((NaturalDisasters)obj).item);
    }

    /// <summary>
    /// Topic case 2; its Tags value is the one the worked hash example above uses.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class TobaccoControl : Recommendations
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.View item;

        [DebuggerNonUserCode]
        internal TobaccoControl(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.View item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.View Item => item;

        /// <summary>
        /// Both sides are TobaccoControl here, so the cast holds and the tobacco views decide the
        /// order.
        /// </summary>
        internal override int CompareFields(Recommendations obj, IComparer comp)
        {
            var other = (TobaccoControl)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Recommendations obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.View>(comp, item, ((TobaccoControl)obj).item);

        internal override bool EqualsFields(Recommendations obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.View>(item, ((TobaccoControl)obj).item);
    }

    /// <summary>
    /// Last case, tag 3; against DomesticViolence, CompareTo returns 3 - 0 = 3 without looking at
    /// either view.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class EarlyMarriage : Recommendations
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.View item;

        [DebuggerNonUserCode]
        internal EarlyMarriage(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.View item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.View Item => item;

        /// <summary>
        /// Cast holds because the tags already matched; the early marriage views decide the order.
        /// </summary>
        internal override int CompareFields(Recommendations obj, IComparer comp)
        {
            var other = (EarlyMarriage)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Recommendations obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.View>(comp, item, ((EarlyMarriage)obj).item);

        /// <summary>
        /// Equality here is the equality of the two stored early marriage views; the tag match was
        /// checked by the caller.
        /// </summary>
        internal override bool EqualsFields(Recommendations obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.View>(item, ((EarlyMarriage)obj).item);
    }
}
