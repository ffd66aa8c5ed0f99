/*
 * Wraps the command of whichever early marriage page is shown, with one case per page, tags 0 to
 * 3, each holding that page's own command. Callers build a value through the page's New factory,
 * dispatch on Tag or the Is flags, and read Item from the matching nested class. Equality, hashing
 * and ordering check the tag first. Only then do they ask the nested case to compare, hash or test
 * its item, through virtual hooks that the base class calls.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage;

/// <summary>
/// What the early marriage topic sends: a command of the page shown.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These numbers are what the case constructors pass to the base. Ordering and hashing use
    /// them, so renumbering a case changes both sort order and hash values.
    /// </summary>
    public static class Tags
    {
        public const int WhatIsEarlyMarriage = 0;
        public const int EarlyMarriageLegalRegulation = 1;
        public const int WhatToDoEarlyMarriageRisk = 2;
        public const int EarlyMarriageOffenderPunishment = 3;
    }

    /// <summary>
    /// Set once by the base constructor; the shown cases pass only 0 to 3.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each factory returns its nested case class typed as Command and stores item as given. Tag
    /// and the Is flags tell the cases apart without a type test.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewWhatIsEarlyMarriage(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.Command item) => new WhatIsEarlyMarriage(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatIsEarlyMarriage => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewEarlyMarriageLegalRegulation(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.Command item) => new EarlyMarriageLegalRegulation(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarlyMarriageLegalRegulation => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command NewWhatToDoEarlyMarriageRisk(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.Command item) => new WhatToDoEarlyMarriageRisk(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatToDoEarlyMarriageRisk => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command NewEarlyMarriageOffenderPunishment(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.Command item) => new EarlyMarriageOffenderPunishment(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarlyMarriageOffenderPunishment => _tag == 3;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats with F#'s %+A, so the text shows the case name together with its item.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Passes the F# generic comparer, so items are compared structurally within a case.
    /// </summary>
    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to null and compares as 1; an object that is not a Command throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// These base defaults treat items as equal and hash them as 0, and each shown case overrides
    /// all four hooks. The compare and equality hooks are called only after the tags match, which
    /// is what makes the casts in the overrides hold.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// Mixes the case hash with the tag. For tag 2, (2 &lt;&lt; 6) + (2 &gt;&gt; 2) is 128, so the
    /// result is -1640531527 + HashFields + 128, wrapping on overflow under C#'s default unchecked
    /// arithmetic.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tags must match before EqualsFields runs, so the case's cast of obj cannot fail. The
    /// comparer is handed on to the item's equality test.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// Uses GenericEqualityERIntrinsic in the case, which in FSharp.Core treats NaN as equal to
    /// itself inside items.
    /// </summary>
    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    /// <summary>
    /// Case 0 carries the what-is-early-marriage page's command. Its field is readonly, so a value
    /// keeps its item for life.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhatIsEarlyMarriage : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.Command item;

        [DebuggerNonUserCode]
        internal WhatIsEarlyMarriage(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.Command Item => item;

        /// <summary>
        /// Only reached after the base has matched tags, so the cast succeeds, and the item
        /// comparison alone sets the order within case 0.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (WhatIsEarlyMarriage)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.Command>(comp, item, other.item);
        }

        /// <summary>
        /// The seed is 0, so the shift term is 0 and the result is -1640531527 plus the item's
        /// hash.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Compares the items with the comparer that Equals(Command, IEqualityComparer) forwards.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.Command>(comp, item, ((WhatIsEarlyMarriage)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.Command>(item, ((WhatIsEarlyMarriage)obj).item);
    }

    /// <summary>
    /// Case 1 carries the legal regulation page's command; its hooks follow the same pattern as
    /// case 0.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class EarlyMarriageLegalRegulation : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.Command item;

        [DebuggerNonUserCode]
        internal EarlyMarriageLegalRegulation(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.Command item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.Command Item => item;

        /// <summary>
        /// Orders two legal regulation commands by their items once the tags are known to be equal.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (EarlyMarriageLegalRegulation)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.Command>(comp, item, other.item);
        }

        /// <summary>
        /// With one field the seed is 0, so this adds -1640531527 to the item's hash. The base then
        /// adds the tag term (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.Command>(comp, item, ((EarlyMarriageLegalRegulation)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.Command>(item, ((EarlyMarriageLegalRegulation)obj).item);
    }

    /// <summary>
    /// Case 2 carries the what-to-do page's command. For this tag the base hash adds (2 &lt;&lt; 6)
    /// + (2 &gt;&gt; 2) = 128.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhatToDoEarlyMarriageRisk : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.Command item;

        [DebuggerNonUserCode]
        internal WhatToDoEarlyMarriageRisk(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.Command item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.Command Item => item;

        /// <summary>
        /// Reached only when both values are case 2, so the cast holds and the order comes from the
        /// items alone.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (WhatToDoEarlyMarriageRisk)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.Command>(comp, item, ((WhatToDoEarlyMarriageRisk)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.Command>(item, ((WhatToDoEarlyMarriageRisk)obj).item);
    }

    /// <summary>
    /// Case 3 carries the offender punishment page's command. Tag 3 gives the base hash term (3
    /// &lt;&lt; 6) + (3 &gt;&gt; 2) = 192 + 0 = 192.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class EarlyMarriageOffenderPunishment : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.Command item;

        [DebuggerNonUserCode]
        internal EarlyMarriageOffenderPunishment(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.Command item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.Command Item => item;

        /// <summary>
        /// Only reached with matching tags; the result is the items' comparison under comp.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (EarlyMarriageOffenderPunishment)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.Command>(comp, item, other.item);
        }

        /// <summary>
        /// As in the other cases, the item's hash is offset by -1640531527, so equal items give
        /// equal hashes for this case.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.Command>(comp, item, ((EarlyMarriageOffenderPunishment)obj).item);

        /// <summary>
        /// Casts obj to this case, which holds because Equals checks the tags first.
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.Command>(item, ((EarlyMarriageOffenderPunishment)obj).item);
    }
}
