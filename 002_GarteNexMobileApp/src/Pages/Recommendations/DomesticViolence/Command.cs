/*
 * Wraps one sub-page command in one of six cases. Each case is a sealed nested class holding a
 * single payload and carrying a fixed case number from 0 to 5 in the shared _tag field. The
 * abstract base does the case-independent work: building values through the New factories, testing
 * cases through the Is properties, and equality, hashing and ordering. Those checks look at the
 * case number first and only then hand the payload to that case's overrides of EqualsFields,
 * HashFields and CompareFields. Each override casts its argument to its own class, so it relies on
 * the tags having matched first. Text output goes through F# structured printf formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence;

/// <summary>
/// What the domestic violence topic sends: a command of the page shown.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers exposed as constants so callers can switch on Tag. Each must equal the value
    /// its nested class passes to the base constructor and the number in its UnionCase attribute,
    /// or the Is tests, ordering and hashing would disagree with the class actually held.
    /// </summary>
    public static class Tags
    {
        /// <summary>
        /// Lowest number, so under CompareTo this case sorts before every other case whatever the
        /// payloads.
        /// </summary>
        public const int WhatIsDomesticViolence = 0;
        public const int DomesticViolenceVariations = 1;
        public const int WhatToDo = 2;
        public const int Violator = 3;
        public const int PublicServices = 4;
        /// <summary>
        /// Highest number, so this case sorts after every other case.
        /// </summary>
        public const int HotLine = 5;
    }

    /// <summary>
    /// Case number set once at construction; equality, hashing and ordering all read it before
    /// touching a payload, and it is hidden from the debugger's member view.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The nested case classes call this with their own constant.
    /// </summary>
    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Values are built from outside through these factories, since the case constructors are
    /// internal; the return type is the base, so callers hold the union rather than the case class.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewWhatIsDomesticViolence(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.Command item) => new WhatIsDomesticViolence(item);

    /// <summary>
    /// Tests only the stored number, not the runtime class; it agrees with the
    /// WhatIsDomesticViolence class because that class passes 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatIsDomesticViolence => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewDomesticViolenceVariations(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.Command item) => new DomesticViolenceVariations(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDomesticViolenceVariations => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command NewWhatToDo(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.Command item) => new WhatToDo(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatToDo => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command NewViolator(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.Command item) => new Violator(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsViolator => _tag == 3;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Command NewPublicServices(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.Command item) => new PublicServices(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPublicServices => _tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Command NewHotLine(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.Command item) => new HotLine(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsHotLine => _tag == 5;

    /// <summary>
    /// Target of the DebuggerDisplay attribute on each class; it formats through F# %A and builds a
    /// new format object on each call.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Renders the case and its payload through the F# %A formatter, so the text depends on how the
    /// payload type prints.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Typed ordering; payloads are compared with the F# generic comparer.
    /// </summary>
    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to null and yields 1; an argument of another type makes the cast throw
    /// InvalidCastException instead of returning a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    /// <summary>
    /// Structural ordering with a caller-chosen comparer, which is passed on unchanged to the
    /// payload comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Base fallback of 0; each nested case overrides it to compare payloads. Worked path: Violator
    /// (3) against WhatToDo (2) never gets here and returns 3 - 2 = 1, and since tags lie in 0..5
    /// the subtraction stays within -5..5.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    /// <summary>
    /// Default payload hash of 0; the nested cases replace it with their payload's hash.
    /// </summary>
    internal virtual int HashFields(IEqualityComparer comp) => 0;

    /// <summary>
    /// Returning true means equal tags alone would decide equality for a case without an override.
    /// </summary>
    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    /// <summary>
    /// Comparer-free variant used by the typed Equals; each case overrides it alongside the
    /// comparer version.
    /// </summary>
    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// Mixes the payload hash with the tag. For tag 3, (3 &lt;&lt; 6) + (3 &gt;&gt; 2) = 192 + 0 =
    /// 192 is added with the payload hash to the fixed constant. The int sum wraps on overflow in
    /// the default unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    /// <summary>
    /// The default hash sends the payload through the F# generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The &amp;&amp; operator stops on a tag mismatch, so the case's EqualsFields cast runs only
    /// for a same-case argument; a null argument gives false.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    /// <summary>
    /// An argument that is not a Command, including null, gives false rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// Payload equality here uses F# equivalence-relation equality instead of a supplied comparer.
    /// </summary>
    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    /// <summary>
    /// Case 0, carrying the WhatIsDomesticViolence namespace's Command as its only payload.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhatIsDomesticViolence : Command
    {
        /// <summary>
        /// The reference is readonly, so it cannot be reassigned after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.Command item;

        /// <summary>
        /// Passes 0, matching Tags.WhatIsDomesticViolence and IsWhatIsDomesticViolence.
        /// </summary>
        [DebuggerNonUserCode]
        internal WhatIsDomesticViolence(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.Command Item => item;

        /// <summary>
        /// When reached through the base CompareTo the tags are already equal, so the cast
        /// succeeds; the payloads are then ordered by the supplied comparer.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (WhatIsDomesticViolence)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.Command>(comp, item, other.item);
        }

        /// <summary>
        /// hash starts at 0, so the shift terms add nothing and the result is the fixed constant
        /// plus the payload hash; the base GetHashCode then mixes in the tag.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The cast succeeds because Equals has already matched the tags; the payloads are compared
        /// with the caller's comparer.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.Command>(comp, item, ((WhatIsDomesticViolence)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.Command>(item, ((WhatIsDomesticViolence)obj).item);
    }

    /// <summary>
    /// Case 1, ordered after case 0 and before case 2 whatever the payloads.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class DomesticViolenceVariations : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.Command item;

        /// <summary>
        /// Tag 1 must match Tags.DomesticViolenceVariations.
        /// </summary>
        [DebuggerNonUserCode]
        internal DomesticViolenceVariations(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.Command item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.Command Item => item;

        /// <summary>
        /// Returns the payload comparison's result unchanged, so ordering within this case follows
        /// the payload type's own ordering.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (DomesticViolenceVariations)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.Command>(comp, item, ((DomesticViolenceVariations)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.Command>(item, ((DomesticViolenceVariations)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhatToDo : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.Command item;

        /// <summary>
        /// Tag 2; within this case, equality and order depend only on the single payload.
        /// </summary>
        [DebuggerNonUserCode]
        internal WhatToDo(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.Command item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (WhatToDo)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.Command>(comp, item, other.item);
        }

        /// <summary>
        /// Example: if the payload hashes to h, this returns the constant plus h, and GetHashCode
        /// then adds (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 on top.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.Command>(comp, item, ((WhatToDo)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.Command>(item, ((WhatToDo)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Violator : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.Command item;

        /// <summary>
        /// Tag 3; compared with any case numbered below it, a Violator gets a positive result
        /// before its payload is looked at.
        /// </summary>
        [DebuggerNonUserCode]
        internal Violator(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.Command item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Violator)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Both EqualsFields overloads compare the same single field, one through the given
        /// comparer and one through F# equivalence-relation equality.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.Command>(comp, item, ((Violator)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.Command>(item, ((Violator)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class PublicServices : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.Command item;

        /// <summary>
        /// Tag 4, matching Tags.PublicServices.
        /// </summary>
        [DebuggerNonUserCode]
        internal PublicServices(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.Command item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (PublicServices)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.Command>(comp, item, other.item);
        }

        /// <summary>
        /// For tag 4 the base adds (4 &lt;&lt; 6) + (4 &gt;&gt; 2) = 256 + 1 = 257 to this value.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.Command>(comp, item, ((PublicServices)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.Command>(item, ((PublicServices)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class HotLine : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.Command item;

        /// <summary>
        /// Tag 5, the last case. A seventh case would need a new constant, factory, Is test and
        /// nested class, all kept in step.
        /// </summary>
        [DebuggerNonUserCode]
        internal HotLine(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.Command item) : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.Command Item => item;

        /// <summary>
        /// Only tag 5 values reach here through CompareTo, so HotLine payloads are compared only
        /// with each other.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (HotLine)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.Command>(comp, item, ((HotLine)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.Command>(item, ((HotLine)obj).item);
    }
}
