/*
 * Defines a closed set of four cases, each wrapping the command of one topic from the matching
 * sub-namespace, and gives the set value-style equality, hashing, ordering and printing. Callers
 * build instances only through the New* factories, and each case constructor stores a fixed tag in
 * the base class. Tag, the Is* properties and every Equals, GetHashCode and CompareTo overload
 * read that tag first. When two tags match, the base class defers to the virtual *Fields members,
 * which each case overrides to compare, hash or test its single item with FSharp.Core generic
 * structural operations. ToString and the debugger display both go through FSharp.Core's %A
 * formatter.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations;

/// <summary>
/// What the recommendations page sends: a command of the topic shown.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These values must match the numbers the case constructors pass to the base constructor and
    /// the literals in the Is* properties. Their order 0 to 3 also decides how cases rank against
    /// each other in CompareTo.
    /// </summary>
    public static class Tags
    {
        public const int DomesticViolence = 0;
        public const int NaturalDisasters = 1;
        public const int TobaccoControl = 2;
        public const int EarlyMarriage = 3;
    }

    /// <summary>
    /// The tag is set once by the constructor and is the only thing that tells the cases apart.
    /// Equality, hashing and ordering all check it before any payload.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so only code in this assembly can derive from Command. Each
    /// nested case passes its own fixed tag.
    /// </summary>
    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// The factory returns the base type, so callers hold a Command and switch on Tag or the Is*
    /// properties. The item is stored as given, and a null item is not checked.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewDomesticViolence(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Command item) => new DomesticViolence(item);

    /// <summary>
    /// This compares against the literal 0 rather than Tags.DomesticViolence, so the two must be
    /// changed together.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDomesticViolence => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewNaturalDisasters(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Command item) => new NaturalDisasters(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNaturalDisasters => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command NewTobaccoControl(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Command item) => new TobaccoControl(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTobaccoControl => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command NewEarlyMarriage(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.Command item) => new EarlyMarriage(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarlyMarriage => _tag == 3;

    /// <summary>
    /// The debugger display uses a different %A format string from ToString, but both print the
    /// case name together with its item.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Ordering without an explicit comparer uses FSharp.Core's GenericComparer for the payloads.
    /// </summary>
    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to a null Command and compares as 1, meaning this instance sorts after
    /// null. A non-Command argument makes the cast throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// This is called only after the tags are found equal. Each override casts obj to its own case
    /// and relies on equal tags meaning the same case. Example ranks: NaturalDisasters (1) against
    /// EarlyMarriage (3) returns 1 - 3 = -2 without ever reaching this method.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    /// <summary>
    /// The base defaults treat payloads as hash 0 and as always equal. All four cases here override
    /// them.
    /// </summary>
    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// The tag is mixed into the payload hash. For TobaccoControl (tag 2) the tag part is (2
    /// &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 + 0 = 128, which is added to HashFields and the fixed
    /// constant. Equal values therefore hash alike, and cases with equal items usually differ.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null argument or a different tag returns false before any payload is examined.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    /// <summary>
    /// Unlike CompareTo(object), a null or non-Command argument returns false here instead of
    /// throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// This overload uses the comparer-free EqualsFields, which calls FSharp.Core's ER equality,
    /// the form behind .Equals. The comparer overloads use the comparer they are given instead.
    /// </summary>
    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    /// <summary>
    /// This case carries tag 0 and one domestic-violence command.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class DomesticViolence : Command
    {
        /// <summary>
        /// The item is fixed at construction and exposed only through the read-only Item property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Command item;

        [DebuggerNonUserCode]
        internal DomesticViolence(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Command Item => item;

        /// <summary>
        /// The payloads are compared with the supplied comparer through FSharp.Core generic
        /// comparison. The result only orders items within this case.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (DomesticViolence)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Command>(comp, item, other.item);
        }

        /// <summary>
        /// Because hash starts at 0, the shift term is 0, and the result is the fixed constant plus
        /// the item's hash. For an item hash of 5 that gives the constant + 5, and GetHashCode then
        /// adds the tag part.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Equality is checked with the given comparer. The cast assumes the caller has already
        /// matched the tags.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Command>(comp, item, ((DomesticViolence)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Command>(item, ((DomesticViolence)obj).item);
    }

    /// <summary>
    /// This case has the same layout as DomesticViolence, but with tag 1 and a natural-disasters
    /// command as its item.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class NaturalDisasters : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Command item;

        [DebuggerNonUserCode]
        internal NaturalDisasters(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Command item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Command Item => item;

        /// <summary>
        /// Reached only when both sides are NaturalDisasters, so the items are compared with the
        /// supplied comparer.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (NaturalDisasters)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Command>(comp, item, other.item);
        }

        /// <summary>
        /// The result is the constant plus the item hash, since the starting hash of 0 adds
        /// nothing.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Command>(comp, item, ((NaturalDisasters)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Command>(item, ((NaturalDisasters)obj).item);
    }

    /// <summary>
    /// This case has the same layout, with tag 2 and a tobacco-control command as its item.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class TobaccoControl : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Command item;

        [DebuggerNonUserCode]
        internal TobaccoControl(global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Command item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Command Item => item;

        /// <summary>
        /// This is called only for two TobaccoControl values, and it orders them by their items.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (TobaccoControl)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Command>(comp, item, other.item);
        }

        /// <summary>
        /// The same single-field hash as the other cases, with the tag mixed in later by
        /// GetHashCode.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Command>(comp, item, ((TobaccoControl)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Command>(item, ((TobaccoControl)obj).item);
    }

    /// <summary>
    /// This case has the same layout, with tag 3, the highest rank in ordering, and an
    /// early-marriage command as its item.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class EarlyMarriage : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.Command item;

        [DebuggerNonUserCode]
        internal EarlyMarriage(global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.Command item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.Command Item => item;

        /// <summary>
        /// This is called only for two EarlyMarriage values, and it orders them by their items with
        /// the supplied comparer.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (EarlyMarriage)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.Command>(comp, item, other.item);
        }

        /// <summary>
        /// The hash is the constant plus the item hash, and GetHashCode then adds (3 &lt;&lt; 6) +
        /// (3 &gt;&gt; 2) = 192 + 0 = 192 for the tag.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// This variant honours the supplied comparer. The parameterless EqualsFields below uses ER
        /// equality for plain Equals calls.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.Command>(comp, item, ((EarlyMarriage)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.Command>(item, ((EarlyMarriage)obj).item);
    }
}
