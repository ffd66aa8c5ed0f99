/*
 * Names a place on the recommendations page as a union of four cases, one per topic, each holding
 * an optional location of the topic's own type. The factory methods build the nested case classes,
 * which pass a fixed tag from 0 to 3 to the base constructor. Comparison, hashing and equality
 * first look at the tag and only then call the virtual field methods, which each case overrides to
 * handle its single item. That order is what lets the overrides cast the other value to their own
 * case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// A topic of the recommendations page; ValueNone shows the topic's own page, ValueSome one of its
/// sub pages.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class RecommendationsPageLocation : IEquatable<RecommendationsPageLocation>, IStructuralEquatable, IComparable<RecommendationsPageLocation>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers in declaration order. They equal the values the nested constructors pass to the
    /// base, and they decide the order between different cases.
    /// </summary>
    public static class Tags
    {
        public const int DomesticViolence = 0;
        public const int NaturalDisasters = 1;
        public const int TobaccoControl = 2;
        public const int EarlyMarriage = 3;
    }

    /// <summary>
    /// Set once by the constructor: 0 to 3 for the four cases.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so outside code cannot add cases and builds values only through the four
    /// factories.
    /// </summary>
    [DebuggerNonUserCode]
    internal RecommendationsPageLocation(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Factory for tag 0; the three factories below follow the same pattern with tags 1 to 3, and
    /// none of them checks its item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static RecommendationsPageLocation NewDomesticViolence(FSharpValueOption<DomesticViolenceLocation> item) => new DomesticViolence(item);

    /// <summary>
    /// Tests only the tag, which is true exactly for DomesticViolence values, since only that class
    /// passes 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDomesticViolence => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static RecommendationsPageLocation NewNaturalDisasters(FSharpValueOption<NaturalDisastersLocation> item) => new NaturalDisasters(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNaturalDisasters => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static RecommendationsPageLocation NewTobaccoControl(FSharpValueOption<TobaccoControlLocation> item) => new TobaccoControl(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTobaccoControl => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static RecommendationsPageLocation NewEarlyMarriage(FSharpValueOption<EarlyMarriageLocation> item) => new EarlyMarriage(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarlyMarriage => _tag == 3;

    /// <summary>
    /// Builds the debugger text with F# printf formatting; the nested cases point their
    /// DebuggerDisplay at this same method.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RecommendationsPageLocation, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RecommendationsPageLocation, string>, Unit, string, string, RecommendationsPageLocation>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the library's generic comparer, ordering by tag first.
    /// </summary>
    public int CompareTo(RecommendationsPageLocation obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws InvalidCastException for an object of another type; null casts to null and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RecommendationsPageLocation)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((RecommendationsPageLocation)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(RecommendationsPageLocation obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Defaults for a case without an item; every case here overrides all four. They are reached
    /// only after the tags match, which keeps the casts in the overrides valid.
    /// </summary>
    internal virtual int CompareFields(RecommendationsPageLocation obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(RecommendationsPageLocation obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(RecommendationsPageLocation obj) => true;

    /// <summary>
    /// Adds (tag &lt;&lt; 6) + (tag &gt;&gt; 2) to the item's hash. This term is 0, 64, 128 and 192
    /// for tags 0 to 3, since tag &gt;&gt; 2 is 0 for each. For example, a TobaccoControl whose
    /// HashFields gives h hashes to -1640531527 + h + 128, while a NaturalDisasters with the same h
    /// gets 64 added instead.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Unequal tags give false before EqualsFields runs, so a value of one case never reaches a
    /// cast to another case.
    /// </summary>
    public bool Equals(RecommendationsPageLocation obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is RecommendationsPageLocation other && Equals(other, comp);

    /// <summary>
    /// Runs the same checks but compares the items with the library's ER equality; Equals(object)
    /// relies on this overload.
    /// </summary>
    public bool Equals(RecommendationsPageLocation obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is RecommendationsPageLocation other && Equals(other);

    /// <summary>
    /// The case with tag 0; it compares, hashes and tests equality by its single optional
    /// DomesticViolenceLocation.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class DomesticViolence : RecommendationsPageLocation
    {
        /// <summary>
        /// Set only by the constructor; ValueNone and ValueSome items of the same case are told
        /// apart by the generic operations below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<DomesticViolenceLocation> item;

        [DebuggerNonUserCode]
        internal DomesticViolence(FSharpValueOption<DomesticViolenceLocation> item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public FSharpValueOption<DomesticViolenceLocation> Item => item;

        /// <summary>
        /// The cast holds because CompareTo calls this only when both tags are 0. Two
        /// DomesticViolence values are then ordered by the generic comparison of their options
        /// under comp.
        /// </summary>
        internal override int CompareFields(RecommendationsPageLocation obj, IComparer comp)
        {
            var other = (DomesticViolence)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<DomesticViolenceLocation>>(comp, item, other.item);
        }

        /// <summary>
        /// Because hash starts at 0, the result is -1640531527 plus the item's hash. The base
        /// GetHashCode then adds the tag term, which is 0 for this case.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<DomesticViolenceLocation>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(RecommendationsPageLocation obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<DomesticViolenceLocation>>(comp, item, ((DomesticViolence)obj).item);

        internal override bool EqualsFields(RecommendationsPageLocation obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<DomesticViolenceLocation>>(item, ((DomesticViolence)obj).item);
    }

    /// <summary>
    /// The case with tag 1; apart from the item type it repeats DomesticViolence.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class NaturalDisasters : RecommendationsPageLocation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<NaturalDisastersLocation> item;

        [DebuggerNonUserCode]
        internal NaturalDisasters(FSharpValueOption<NaturalDisastersLocation> item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public FSharpValueOption<NaturalDisastersLocation> Item => item;

        /// <summary>
        /// The cast is valid because both tags are 1 when this runs. Against a TobaccoControl this
        /// is never reached, because CompareTo returns 1 - 2 = -1 from the tags.
        /// </summary>
        internal override int CompareFields(RecommendationsPageLocation obj, IComparer comp)
        {
            var other = (NaturalDisasters)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<NaturalDisastersLocation>>(comp, item, other.item);
        }

        /// <summary>
        /// Computes the item hash as in DomesticViolence; the base adds 64 for tag 1.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<NaturalDisastersLocation>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(RecommendationsPageLocation obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<NaturalDisastersLocation>>(comp, item, ((NaturalDisasters)obj).item);

        internal override bool EqualsFields(RecommendationsPageLocation obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<NaturalDisastersLocation>>(item, ((NaturalDisasters)obj).item);
    }

    /// <summary>
    /// The case with tag 2, built by NewTobaccoControl.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class TobaccoControl : RecommendationsPageLocation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<TobaccoControlLocation> item;

        [DebuggerNonUserCode]
        internal TobaccoControl(FSharpValueOption<TobaccoControlLocation> item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public FSharpValueOption<TobaccoControlLocation> Item => item;

        /// <summary>
        /// Reached only when both tags are 2. Compared with an EarlyMarriage value, CompareTo
        /// returns 2 - 3 = -1 before this runs.
        /// </summary>
        internal override int CompareFields(RecommendationsPageLocation obj, IComparer comp)
        {
            var other = (TobaccoControl)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<TobaccoControlLocation>>(comp, item, other.item);
        }

        /// <summary>
        /// Computes the item hash; the base adds 128 for tag 2.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<TobaccoControlLocation>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(RecommendationsPageLocation obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<TobaccoControlLocation>>(comp, item, ((TobaccoControl)obj).item);

        internal override bool EqualsFields(RecommendationsPageLocation obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<TobaccoControlLocation>>(item, ((TobaccoControl)obj).item);
    }

    /// <summary>
    /// The case with tag 3, the highest, so EarlyMarriage sorts after all other cases.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class EarlyMarriage : RecommendationsPageLocation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<EarlyMarriageLocation> item;

        [DebuggerNonUserCode]
        internal EarlyMarriage(FSharpValueOption<EarlyMarriageLocation> item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public FSharpValueOption<EarlyMarriageLocation> Item => item;

        /// <summary>
        /// Reached only when both tags are 3. Against DomesticViolence, CompareTo returns 3 - 0 = 3
        /// from the tags alone.
        /// </summary>
        internal override int CompareFields(RecommendationsPageLocation obj, IComparer comp)
        {
            var other = (EarlyMarriage)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<EarlyMarriageLocation>>(comp, item, other.item);
        }

        /// <summary>
        /// Computes the item hash; the base adds 192 for tag 3.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<EarlyMarriageLocation>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(RecommendationsPageLocation obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<EarlyMarriageLocation>>(comp, item, ((EarlyMarriage)obj).item);

        /// <summary>
        /// Compares the two items with the library's ER equality. The cast cannot fail, because
        /// Equals checks the tags before calling this.
        /// </summary>
        internal override bool EqualsFields(RecommendationsPageLocation obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<EarlyMarriageLocation>>(item, ((EarlyMarriage)obj).item);
    }
}
