/*
 * Names which of the four tobacco control pages is open. It is a union: the abstract base holds
 * the case number, and four nested sealed classes each carry that page's own View. The New…
 * factories build the matching subclass, and each subclass passes its fixed tag to the base
 * constructor. Ordering, hashing and equality run in the base, testing the tag first and then
 * calling the virtual …Fields members. Each subclass overrides those members to cast the other
 * value to its own type and then compare, hash or test its single item with the library's generic
 * helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl;

/// <summary>
/// The tobacco control page shown.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class TobaccoControls : IEquatable<TobaccoControls>, IStructuralEquatable, IComparable<TobaccoControls>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The case numbers. They match the tags the subclasses pass to the base constructor and the
    /// indexes in the UnionCase attributes. Ordering uses them directly, and so does the hash.
    /// </summary>
    public static class Tags
    {
        /// <summary>
        /// Because the tags range only from 0 to 3, the tag subtraction in CompareTo cannot
        /// overflow. For example, Law against QuitSmoking gives 0 - 2 = -2, so Law sorts first.
        /// </summary>
        public const int Law = 0;
        public const int Prohibition = 1;
        public const int QuitSmoking = 2;
        public const int TobaccoInfluence = 3;
    }

    /// <summary>
    /// Set once by a subclass constructor. Every Is… property reads it, and so do the comparison,
    /// hash and equality members.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so values come only through the New… factories and the nested case classes.
    /// </summary>
    [DebuggerNonUserCode]
    internal TobaccoControls(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each call builds a new Law object rather than sharing one. Two separate objects still
    /// compare equal through EqualsFields when their page views match.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static TobaccoControls NewLaw(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Law.View item) => new Law(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLaw => _tag == 0;

    /// <summary>
    /// Wraps a prohibition page view in a new Prohibition object carrying tag 1.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static TobaccoControls NewProhibition(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Prohibition.View item) => new Prohibition(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProhibition => _tag == 1;

    /// <summary>
    /// Wraps a quit smoking page view in a new QuitSmoking object carrying tag 2.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static TobaccoControls NewQuitSmoking(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.QuitSmoking.View item) => new QuitSmoking(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsQuitSmoking => _tag == 2;

    /// <summary>
    /// Wraps a tobacco influence page view in a new TobaccoInfluence object carrying tag 3.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static TobaccoControls NewTobaccoInfluence(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.TobaccoInfluence.View item) => new TobaccoInfluence(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTobaccoInfluence => _tag == 3;

    /// <summary>
    /// The DebuggerDisplay attributes on the base and on each case class call this.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TobaccoControls, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TobaccoControls, string>, Unit, string, string, TobaccoControls>("%+A")).Invoke(this);

    /// <summary>
    /// With no comparer given, the library's generic comparer is passed on, and it reaches the
    /// payload comparison in CompareFields.
    /// </summary>
    public int CompareTo(TobaccoControls obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An object of another type throws InvalidCastException; null passes the cast and compares as
    /// 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TobaccoControls)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((TobaccoControls)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(TobaccoControls obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// These are the defaults for a case with no payload: compare as 0, hash as 0, and always
    /// equal. Each of the four cases shown overrides them.
    /// </summary>
    internal virtual int CompareFields(TobaccoControls obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(TobaccoControls obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(TobaccoControls obj) => true;

    /// <summary>
    /// Mixes the tag into the payload hash; in C#'s default unchecked context the sums wrap. Take a
    /// Prohibition (tag 1) whose page view hashes to 0. The tag part is (1 &lt;&lt; 6) + (1
    /// &gt;&gt; 2) = 64. HashFields gives -1640531527 + (0 + 0) = -1640531527. The total,
    /// -1640531527 + (-1640531527 + 64), wraps to 1013904306.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag test runs before EqualsFields, so the cast inside each override only ever meets an
    /// object of its own case.
    /// </summary>
    public bool Equals(TobaccoControls obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is TobaccoControls other && Equals(other, comp);

    /// <summary>
    /// Takes the same path without a comparer; the overrides then use the library's ER equality
    /// helper in place of the comparer form.
    /// </summary>
    public bool Equals(TobaccoControls obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is TobaccoControls other && Equals(other);

    /// <summary>
    /// The case for the law page, tag 0. Its payload is the law page's View.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Law : TobaccoControls
    {
        /// <summary>
        /// The wrapped page view. It is exposed through Item and read by every …Fields override.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Law.View item;

        [DebuggerNonUserCode]
        internal Law(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Law.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Law.View Item => item;

        /// <summary>
        /// Runs only after the base has found equal tags, so the cast to Law holds. The generic
        /// comparison then reaches the law view's CompareTo, which returns the difference of the
        /// two views' tags.
        /// </summary>
        internal override int CompareFields(TobaccoControls obj, IComparer comp)
        {
            var other = (Law)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Law.View>(comp, item, other.item);
        }

        /// <summary>
        /// Because hash starts at 0, the mixing term adds nothing, and the result is -1640531527
        /// plus the view's hash. For the shared law view, which hashes to 0, the result is
        /// -1640531527.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Law.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Tests the two law views with the given comparer; views with the same tag are equal.
        /// </summary>
        internal override bool EqualsFields(TobaccoControls obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Law.View>(comp, item, ((Law)obj).item);

        internal override bool EqualsFields(TobaccoControls obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Law.View>(item, ((Law)obj).item);
    }

    /// <summary>
    /// The case for the smoking prohibition page, tag 1, carrying that page's View.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Prohibition : TobaccoControls
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Prohibition.View item;

        [DebuggerNonUserCode]
        internal Prohibition(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Prohibition.View item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Prohibition.View Item => item;

        /// <summary>
        /// Reached only for two Prohibition values, so the cast cannot fail. The result comes from
        /// the prohibition views' tag ordering.
        /// </summary>
        internal override int CompareFields(TobaccoControls obj, IComparer comp)
        {
            var other = (Prohibition)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Prohibition.View>(comp, item, other.item);
        }

        /// <summary>
        /// The same mixing as the law case: -1640531527 plus the view's hash, which is 0 for the
        /// Default view.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Prohibition.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Two prohibition views are equal when their tags match; the comparer is handed on
        /// unchanged.
        /// </summary>
        internal override bool EqualsFields(TobaccoControls obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Prohibition.View>(comp, item, ((Prohibition)obj).item);

        internal override bool EqualsFields(TobaccoControls obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Prohibition.View>(item, ((Prohibition)obj).item);
    }

    /// <summary>
    /// The case for the quit smoking page, tag 2, carrying that page's View.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class QuitSmoking : TobaccoControls
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.QuitSmoking.View item;

        [DebuggerNonUserCode]
        internal QuitSmoking(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.QuitSmoking.View item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.QuitSmoking.View Item => item;

        /// <summary>
        /// Called after the tag check, so other is a QuitSmoking; the two views are ordered by
        /// their tags.
        /// </summary>
        internal override int CompareFields(TobaccoControls obj, IComparer comp)
        {
            var other = (QuitSmoking)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.QuitSmoking.View>(comp, item, other.item);
        }

        /// <summary>
        /// Gives -1640531527 plus the quit smoking view's hash; the shared view hashes to 0.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.QuitSmoking.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Delegates to the quit smoking view's equality, which compares tags only.
        /// </summary>
        internal override bool EqualsFields(TobaccoControls obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.QuitSmoking.View>(comp, item, ((QuitSmoking)obj).item);

        internal override bool EqualsFields(TobaccoControls obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.QuitSmoking.View>(item, ((QuitSmoking)obj).item);
    }

    /// <summary>
    /// The case for the tobacco influence page, tag 3, carrying that page's View.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class TobaccoInfluence : TobaccoControls
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.TobaccoInfluence.View item;

        [DebuggerNonUserCode]
        internal TobaccoInfluence(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.TobaccoInfluence.View item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.TobaccoInfluence.View Item => item;

        /// <summary>
        /// The base has already matched tags, so the cast to TobaccoInfluence holds; the views
        /// order by their own tags.
        /// </summary>
        internal override int CompareFields(TobaccoControls obj, IComparer comp)
        {
            var other = (TobaccoInfluence)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.TobaccoInfluence.View>(comp, item, other.item);
        }

        /// <summary>
        /// Results in -1640531527 plus the influence view's hash, that is -1640531527 for the
        /// Default view.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.TobaccoInfluence.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Equal when the two tobacco influence views share a tag.
        /// </summary>
        internal override bool EqualsFields(TobaccoControls obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.TobaccoInfluence.View>(comp, item, ((TobaccoInfluence)obj).item);

        internal override bool EqualsFields(TobaccoControls obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.TobaccoInfluence.View>(item, ((TobaccoInfluence)obj).item);
    }
}
