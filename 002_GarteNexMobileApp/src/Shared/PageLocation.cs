/*
 * Names the page under the header as a union of three cases. MainPage and ProfilePage carry
 * nothing and exist once each, while RecommendationsPage carries an optional
 * RecommendationsPageLocation. The base keeps the tag and handles the tag side of equality,
 * hashing and ordering, then calls the virtual Fields hooks. Only RecommendationsPage overrides
 * those hooks, so the two empty cases use the defaults. Values order by tag first: MainPage, then
 * ProfilePage, then RecommendationsPage.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// The page shown under the header; ValueNone in RecommendationsPage is the list of topics.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class PageLocation : IEquatable<PageLocation>, IStructuralEquatable, IComparable<PageLocation>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag numbers that each case subclass passes to the base constructor, and that Tag and the Is
    /// properties test against.
    /// </summary>
    public static class Tags
    {
        public const int MainPage = 0;
        public const int ProfilePage = 1;
        public const int RecommendationsPage = 2;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal PageLocation(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Built once when the type is initialized, so MainPage and ProfilePage return these same
    /// instances on every read.
    /// </summary>
    internal static readonly PageLocation _unique_MainPage = new _MainPage();

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static PageLocation MainPage => _unique_MainPage;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMainPage => _tag == 0;

    internal static readonly PageLocation _unique_ProfilePage = new _ProfilePage();

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static PageLocation ProfilePage => _unique_ProfilePage;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProfilePage => _tag == 1;

    /// <summary>
    /// Unlike the empty cases, this builds a new instance on each call. Two built from equal
    /// options are still equal, because equality goes by tag and payload.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static PageLocation NewRecommendationsPage(FSharpValueOption<RecommendationsPageLocation> item) => new RecommendationsPage(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRecommendationsPage => _tag == 2;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageLocation, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageLocation, string>, Unit, string, string, PageLocation>("%+A")).Invoke(this);

    /// <summary>
    /// Example: MainPage.CompareTo(ProfilePage) is 0 - 1 = -1, and ProfilePage against any
    /// RecommendationsPage is 1 - 2 = -1 without looking at the payload.
    /// </summary>
    public int CompareTo(PageLocation obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((PageLocation)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((PageLocation)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(PageLocation obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Defaults for the empty cases: they compare as 0, hash as 0 and count as equal, so any two
    /// MainPage values are equal once their tags match.
    /// </summary>
    internal virtual int CompareFields(PageLocation obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(PageLocation obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(PageLocation obj) => true;

    /// <summary>
    /// Worked hashes: MainPage, tag 0, adds (0 &lt;&lt; 6) + (0 &gt;&gt; 2) = 0; ProfilePage adds
    /// 64 + 0 = 64; RecommendationsPage adds 128 + 0 = 128 on top of its HashFields. Each is added
    /// to the same fixed constant.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checking the tag first means EqualsFields is never asked about a value of another case,
    /// whose cast would throw.
    /// </summary>
    public bool Equals(PageLocation obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is PageLocation other && Equals(other, comp);

    public bool Equals(PageLocation obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is PageLocation other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _MainPage : PageLocation
    {
        [DebuggerNonUserCode]
        internal _MainPage() : base(0)
        {
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _ProfilePage : PageLocation
    {
        [DebuggerNonUserCode]
        internal _ProfilePage() : base(1)
        {
        }
    }

    /// <summary>
    /// Case class for RecommendationsPage, tag 2. Its option is the one piece of data a
    /// PageLocation carries here, and the overrides below route comparison, hashing and equality to
    /// it.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class RecommendationsPage : PageLocation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<RecommendationsPageLocation> item;

        [DebuggerNonUserCode]
        internal RecommendationsPage(FSharpValueOption<RecommendationsPageLocation> item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public FSharpValueOption<RecommendationsPageLocation> Item => item;

        /// <summary>
        /// Reached only with two RecommendationsPage values, so the cast holds. The options are
        /// compared through F# generic comparison with the given comparer.
        /// </summary>
        internal override int CompareFields(PageLocation obj, IComparer comp)
        {
            var other = (RecommendationsPage)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<RecommendationsPageLocation>>(comp, item, other.item);
        }

        /// <summary>
        /// The hash starts at 0, so the shift terms vanish and this returns the constant plus the
        /// option's hash. The base then adds the constant again, plus 128 for tag 2.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<RecommendationsPageLocation>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The comparer form serves IStructuralEquatable. The form below serves
        /// Equals(PageLocation) through F#'s generic equality.
        /// </summary>
        internal override bool EqualsFields(PageLocation obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<RecommendationsPageLocation>>(comp, item, ((RecommendationsPage)obj).item);

        internal override bool EqualsFields(PageLocation obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<RecommendationsPageLocation>>(item, ((RecommendationsPage)obj).item);
    }
}
