/*
 * Records which early marriage page is shown, with one case per page, tags 0 to 3, each holding
 * that page's view. It uses the same tag numbers as the Command union in this namespace. Values
 * are made with the New factories and read through Tag, the Is flags and each case's Item.
 * Comparison orders by tag and compares items only within a case. Hashing and equality combine the
 * tag with the item through virtual hooks that each case overrides.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage;

/// <summary>
/// The early marriage page shown.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class EarlyMarriage : IEquatable<EarlyMarriage>, IStructuralEquatable, IComparable<EarlyMarriage>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The case constructors pass these numbers to the base. Since ordering and hashing depend on
    /// them, keep them aligned with the Command union's tags.
    /// </summary>
    public static class Tags
    {
        public const int WhatIsEarlyMarriage = 0;
        public const int EarlyMarriageLegalRegulation = 1;
        public const int WhatToDoEarlyMarriageRisk = 2;
        public const int EarlyMarriageOffenderPunishment = 3;
    }

    /// <summary>
    /// Written once in the base constructor; the shown cases supply only 0 to 3.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal EarlyMarriage(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each factory wraps the given page view in its nested case and returns it typed as
    /// EarlyMarriage. The item is stored without checks.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static EarlyMarriage NewWhatIsEarlyMarriage(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.View item) => new WhatIsEarlyMarriage(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatIsEarlyMarriage => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static EarlyMarriage NewEarlyMarriageLegalRegulation(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.View item) => new EarlyMarriageLegalRegulation(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarlyMarriageLegalRegulation => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static EarlyMarriage NewWhatToDoEarlyMarriageRisk(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.View item) => new WhatToDoEarlyMarriageRisk(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatToDoEarlyMarriageRisk => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static EarlyMarriage NewEarlyMarriageOffenderPunishment(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.View item) => new EarlyMarriageOffenderPunishment(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarlyMarriageOffenderPunishment => _tag == 3;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EarlyMarriage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Prints through F#'s %+A format, showing the case name and the page view it holds.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EarlyMarriage, string>, Unit, string, string, EarlyMarriage>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer, so the page views are compared structurally when the tags are
    /// equal.
    /// </summary>
    public int CompareTo(EarlyMarriage obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Null compares as 1 after the cast; a non-EarlyMarriage object makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EarlyMarriage)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((EarlyMarriage)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(EarlyMarriage obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// The base hooks compare as 0, hash as 0 and report equal; every shown case replaces all four.
    /// The compare and equality hooks only run after the tags match, which keeps the casts in the
    /// overrides valid.
    /// </summary>
    internal virtual int CompareFields(EarlyMarriage obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(EarlyMarriage obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(EarlyMarriage obj) => true;

    /// <summary>
    /// Combines the item hash with a tag term: for tag 3, (3 &lt;&lt; 6) + (3 &gt;&gt; 2) = 192,
    /// giving -1640531527 + HashFields + 192, wrapped on overflow under default unchecked
    /// arithmetic.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks the tags before EqualsFields, so each case may cast obj safely. The comparer given
    /// here is used on the page views.
    /// </summary>
    public bool Equals(EarlyMarriage obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EarlyMarriage other && Equals(other, comp);

    /// <summary>
    /// Follows the same tag-then-item order, but the cases use the FSharp.Core ER equality, which
    /// counts NaN as equal to NaN.
    /// </summary>
    public bool Equals(EarlyMarriage obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is EarlyMarriage other && Equals(other);

    /// <summary>
    /// Case 0 holds the what-is-early-marriage page's view in a readonly field fixed at
    /// construction.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhatIsEarlyMarriage : EarlyMarriage
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.View item;

        [DebuggerNonUserCode]
        internal WhatIsEarlyMarriage(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.View Item => item;

        /// <summary>
        /// Runs only once the tags match, so obj is this case. The two page views decide the order.
        /// </summary>
        internal override int CompareFields(EarlyMarriage obj, IComparer comp)
        {
            var other = (WhatIsEarlyMarriage)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.View>(comp, item, other.item);
        }

        /// <summary>
        /// With a zero seed the shift term vanishes, leaving -1640531527 plus the view's hash.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Tests the two page views with the comparer forwarded from Equals(EarlyMarriage,
        /// IEqualityComparer).
        /// </summary>
        internal override bool EqualsFields(EarlyMarriage obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.View>(comp, item, ((WhatIsEarlyMarriage)obj).item);

        internal override bool EqualsFields(EarlyMarriage obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.View>(item, ((WhatIsEarlyMarriage)obj).item);
    }

    /// <summary>
    /// Case 1 holds the legal regulation page's view; its hooks mirror those of case 0.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class EarlyMarriageLegalRegulation : EarlyMarriage
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.View item;

        [DebuggerNonUserCode]
        internal EarlyMarriageLegalRegulation(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.View item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.View Item => item;

        /// <summary>
        /// Ordering within case 1 comes solely from the two legal regulation views.
        /// </summary>
        internal override int CompareFields(EarlyMarriage obj, IComparer comp)
        {
            var other = (EarlyMarriageLegalRegulation)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.View>(comp, item, other.item);
        }

        /// <summary>
        /// Adds -1640531527 to the view's hash; the base then adds the tag term (1 &lt;&lt; 6) + (1
        /// &gt;&gt; 2) = 64 + 0 = 64.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(EarlyMarriage obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.View>(comp, item, ((EarlyMarriageLegalRegulation)obj).item);

        internal override bool EqualsFields(EarlyMarriage obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.View>(item, ((EarlyMarriageLegalRegulation)obj).item);
    }

    /// <summary>
    /// Case 2 holds the what-to-do page's view. The base hash adds (2 &lt;&lt; 6) + (2 &gt;&gt; 2)
    /// = 128 for this tag.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhatToDoEarlyMarriageRisk : EarlyMarriage
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.View item;

        [DebuggerNonUserCode]
        internal WhatToDoEarlyMarriageRisk(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.View item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.View Item => item;

        /// <summary>
        /// Only called with another case-2 value, so the cast holds and the views alone set the
        /// order.
        /// </summary>
        internal override int CompareFields(EarlyMarriage obj, IComparer comp)
        {
            var other = (WhatToDoEarlyMarriageRisk)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(EarlyMarriage obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.View>(comp, item, ((WhatToDoEarlyMarriageRisk)obj).item);

        internal override bool EqualsFields(EarlyMarriage obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.View>(item, ((WhatToDoEarlyMarriageRisk)obj).item);
    }

    /// <summary>
    /// Case 3 holds the offender punishment page's view; its tag adds 192 to the base hash.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class EarlyMarriageOffenderPunishment : EarlyMarriage
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.View item;

        [DebuggerNonUserCode]
        internal EarlyMarriageOffenderPunishment(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.View item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.View Item => item;

        internal override int CompareFields(EarlyMarriage obj, IComparer comp)
        {
            var other = (EarlyMarriageOffenderPunishment)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.View>(comp, item, other.item);
        }

        /// <summary>
        /// Equal views hash alike here, offset by -1640531527 like the other cases.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(EarlyMarriage obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.View>(comp, item, ((EarlyMarriageOffenderPunishment)obj).item);

        /// <summary>
        /// The cast holds because Equals has already found the tags equal.
        /// </summary>
        internal override bool EqualsFields(EarlyMarriage obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.View>(item, ((EarlyMarriageOffenderPunishment)obj).item);
    }
}
