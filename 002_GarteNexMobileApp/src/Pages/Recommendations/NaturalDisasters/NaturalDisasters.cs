/*
 * Records which natural-disaster page is shown as one of nine cases, each a nested sealed subclass
 * wrapping that page's own View value. The factory methods NewEarthquake through NewMudflow pick
 * the subclass, whose constructor passes a fixed case number to the base; Tag and the Is
 * properties read that number back. Equality, hashing and ordering first check the case number in
 * the base class. They then call the virtual CompareFields, HashFields and EqualsFields, which
 * each case overrides to compare or hash its payload through FSharp.Core generic comparison.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters;

/// <summary>
/// The natural disaster page shown.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class NaturalDisasters : IEquatable<NaturalDisasters>, IStructuralEquatable, IComparable<NaturalDisasters>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These numbers match the tags the nested constructors pass to the base and the numbers in the
    /// case mapping attributes. Changing one means changing all three, because ordering and hashing
    /// use the number directly.
    /// </summary>
    public static class Tags
    {
        public const int Earthquake = 0;
        public const int Floods = 1;
        public const int Fire = 2;
        public const int Landslide = 3;
        public const int Wind = 4;
        public const int Thunderstorm = 5;
        public const int Chemical = 6;
        public const int NaturalGas = 7;
        /// <summary>
        /// This is the highest tag, so with tags 0 to 8 the tag difference used in ordering stays
        /// within -8 to 8.
        /// </summary>
        public const int Mudflow = 8;
    }

    /// <summary>
    /// Set once by each case constructor; the base-class equality, ordering and hashing read this
    /// number instead of checking the runtime type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so callers outside the assembly go through the New factory methods; each nested
    /// constructor passes its own fixed number.
    /// </summary>
    [DebuggerNonUserCode]
    internal NaturalDisasters(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Public read of the case number; switching on it against the Tags constants is an alternative
    /// to the nine Is properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Wraps the given earthquake view in an Earthquake case with tag 0; the argument is stored as
    /// is, with no null check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static NaturalDisasters NewEarthquake(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View item) => new Earthquake(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarthquake => _tag == 0;

    /// <summary>
    /// Same pattern for the floods page with tag 1. The declared return type is the base, so
    /// callers inspect Tag or an Is property, or cast to Floods to read Item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static NaturalDisasters NewFloods(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View item) => new Floods(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFloods => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static NaturalDisasters NewFire(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.View item) => new Fire(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFire => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static NaturalDisasters NewLandslide(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.View item) => new Landslide(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLandslide => _tag == 3;

    /// <summary>
    /// Tag 4; the Wind payload is stored unchanged, just as for the other cases.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static NaturalDisasters NewWind(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.View item) => new Wind(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWind => _tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static NaturalDisasters NewThunderstorm(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.View item) => new Thunderstorm(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsThunderstorm => _tag == 5;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static NaturalDisasters NewChemical(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.View item) => new Chemical(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsChemical => _tag == 6;

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static NaturalDisasters NewNaturalGas(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.View item) => new NaturalGas(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNaturalGas => _tag == 7;

    /// <summary>
    /// Last case, tag 8, which is also the largest case number, so a Mudflow value sorts after
    /// every other case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static NaturalDisasters NewMudflow(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.View item) => new Mudflow(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMudflow => _tag == 8;

    /// <summary>
    /// Referenced by the DebuggerDisplay attributes on this class and its cases; it formats the
    /// value with FSharp.Core structured printing, like ToString.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NaturalDisasters, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats with the %+A structured format, which prints the case name together with its
    /// payload.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NaturalDisasters, string>, Unit, string, string, NaturalDisasters>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the default FSharp.Core generic comparer. For example, a Fire value (2) compared with a
    /// Mudflow value (8) gives 2 - 8 = -6 before any payload is looked at.
    /// </summary>
    public int CompareTo(NaturalDisasters obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-null argument that is not a NaturalDisasters makes the cast throw; null becomes a null
    /// case and compares as 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((NaturalDisasters)obj);

    /// <summary>
    /// Passes the caller's comparer through, so the payload comparison in CompareFields uses it
    /// instead of the default.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((NaturalDisasters)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(NaturalDisasters obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Base fallback that treats payloads as equal in order. Each of the nine cases overrides it,
    /// and it is reached only after the tags matched, so the override can cast its argument to its
    /// own class.
    /// </summary>
    internal virtual int CompareFields(NaturalDisasters obj, IComparer comp) => 0;

    /// <summary>
    /// The base default adds 0 to the hash; every case overrides it to mix in its payload's hash.
    /// </summary>
    internal virtual int HashFields(IEqualityComparer comp) => 0;

    /// <summary>
    /// Returns true, so without an override equal tags alone would mean equal values; the cases
    /// override both overloads.
    /// </summary>
    internal virtual bool EqualsFields(NaturalDisasters obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(NaturalDisasters obj) => true;

    /// <summary>
    /// Adds the payload hash, the tag term (tag &lt;&lt; 6) + (tag &gt;&gt; 2) and the constant.
    /// The tag terms are Earthquake 0, Floods 64, Fire 128, Landslide 192, Wind 257, Thunderstorm
    /// 321, Chemical 385, NaturalGas 449 and Mudflow 514. For Wind, 4 &lt;&lt; 6 = 256 and 4
    /// &gt;&gt; 2 = 1.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    /// <summary>
    /// Hashes with the FSharp.Core generic equality comparer as the default.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks null and tag first, so EqualsFields only receives a value whose tag matches its own.
    /// </summary>
    public bool Equals(NaturalDisasters obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is NaturalDisasters other && Equals(other, comp);

    /// <summary>
    /// Uses the same order of checks, but the payloads are compared with FSharp.Core ER equality,
    /// which takes no comparer.
    /// </summary>
    public bool Equals(NaturalDisasters obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    /// <summary>
    /// Any object that is not a NaturalDisasters, including null, gives false without throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is NaturalDisasters other && Equals(other);

    /// <summary>
    /// Case 0 holds the earthquake page view. All nine case classes share this shape: a readonly
    /// payload field, a constructor fixing the tag, an Item property, and overrides that cast the
    /// other value to the same class and delegate to FSharp.Core generic comparison, hashing or
    /// equality on the payload.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Earthquake : NaturalDisasters
    {
        /// <summary>
        /// Readonly and set only by the constructor, so a case value never changes after creation,
        /// which keeps its hash stable in dictionaries and sets.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View item;

        /// <summary>
        /// Passes tag 0 to the base; this number must stay equal to Tags.Earthquake and to the tag
        /// checked by IsEarthquake.
        /// </summary>
        [DebuggerNonUserCode]
        internal Earthquake(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View Item => item;

        internal override int CompareFields(NaturalDisasters obj, IComparer comp)
        {
            // The cast relies on the base having already matched tags; called directly with
            // another case, it would throw InvalidCastException.
            var other = (Earthquake)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View>(comp, item, other.item);
        }

        /// <summary>
        /// Starts from 0, so the shift terms vanish and the result is the constant plus the payload
        /// hash. A payload hash of 5 gives -1640531527 + 5 = -1640531522.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Used by Equals with an explicit comparer; that comparer is handed on to the payload
        /// equality.
        /// </summary>
        internal override bool EqualsFields(NaturalDisasters obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View>(comp, item, ((Earthquake)obj).item);

        /// <summary>
        /// Used by plain Equals; compares the two payloads without a comparer.
        /// </summary>
        internal override bool EqualsFields(NaturalDisasters obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View>(item, ((Earthquake)obj).item);
    }

    /// <summary>
    /// Case 1 wraps the floods page view and works like Earthquake apart from its payload type and
    /// tag.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Floods : NaturalDisasters
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View item;

        /// <summary>
        /// Tag 1 gives this case a hash tag term of 64 and places it right after Earthquake in
        /// ordering.
        /// </summary>
        [DebuggerNonUserCode]
        internal Floods(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View Item => item;

        internal override int CompareFields(NaturalDisasters obj, IComparer comp)
        {
            var other = (Floods)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View>(comp, item, other.item);
        }

        /// <summary>
        /// Same single-field hash; the base then adds its tag term of 64 and the constant once
        /// more.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(NaturalDisasters obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View>(comp, item, ((Floods)obj).item);

        internal override bool EqualsFields(NaturalDisasters obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View>(item, ((Floods)obj).item);
    }

    /// <summary>
    /// Case 2, the fire page. Among the case constructors, only this one passes tag 2, so IsFire
    /// and a cast to Fire agree.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Fire : NaturalDisasters
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.View item;

        [DebuggerNonUserCode]
        internal Fire(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.View item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.View Item => item;

        /// <summary>
        /// Payloads of two Fire values are compared only when both tags are 2; the comparer passed
        /// in is forwarded unchanged.
        /// </summary>
        internal override int CompareFields(NaturalDisasters obj, IComparer comp)
        {
            var other = (Fire)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(NaturalDisasters obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.View>(comp, item, ((Fire)obj).item);

        internal override bool EqualsFields(NaturalDisasters obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.View>(item, ((Fire)obj).item);
    }

    /// <summary>
    /// Case 3, the landslide page; its tag term in the base hash is 3 &lt;&lt; 6 = 192 plus 3
    /// &gt;&gt; 2 = 0.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Landslide : NaturalDisasters
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.View item;

        [DebuggerNonUserCode]
        internal Landslide(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.View item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.View Item => item;

        /// <summary>
        /// Returns the payload comparison result as is; its sign decides the order of two Landslide
        /// values.
        /// </summary>
        internal override int CompareFields(NaturalDisasters obj, IComparer comp)
        {
            var other = (Landslide)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(NaturalDisasters obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.View>(comp, item, ((Landslide)obj).item);

        internal override bool EqualsFields(NaturalDisasters obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.View>(item, ((Landslide)obj).item);
    }

    /// <summary>
    /// Case 4, the wind page, is the first case whose tag &gt;&gt; 2 is not zero, giving a tag term
    /// of 256 + 1 = 257.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Wind : NaturalDisasters
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.View item;

        /// <summary>
        /// Tag 4 must stay in step with Tags.Wind and IsWind.
        /// </summary>
        [DebuggerNonUserCode]
        internal Wind(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.View item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.View Item => item;

        internal override int CompareFields(NaturalDisasters obj, IComparer comp)
        {
            var other = (Wind)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(NaturalDisasters obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.View>(comp, item, ((Wind)obj).item);

        internal override bool EqualsFields(NaturalDisasters obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.View>(item, ((Wind)obj).item);
    }

    /// <summary>
    /// Case 5, the thunderstorm page, has a tag term of 320 + 1 = 321.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Thunderstorm : NaturalDisasters
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.View item;

        [DebuggerNonUserCode]
        internal Thunderstorm(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.View item) : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.View Item => item;

        /// <summary>
        /// Reached only after the base saw tag 5 on both sides, so the cast here matches.
        /// </summary>
        internal override int CompareFields(NaturalDisasters obj, IComparer comp)
        {
            var other = (Thunderstorm)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(NaturalDisasters obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.View>(comp, item, ((Thunderstorm)obj).item);

        internal override bool EqualsFields(NaturalDisasters obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.View>(item, ((Thunderstorm)obj).item);
    }

    /// <summary>
    /// Case 6, the chemical page, has a tag term of 384 + 1 = 385 and sorts between Thunderstorm
    /// and NaturalGas.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Chemical : NaturalDisasters
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.View item;

        [DebuggerNonUserCode]
        internal Chemical(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.View item) : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.View Item => item;

        internal override int CompareFields(NaturalDisasters obj, IComparer comp)
        {
            var other = (Chemical)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Comparer-based equality of the two chemical payloads; reached only when both values
        /// carry tag 6.
        /// </summary>
        internal override bool EqualsFields(NaturalDisasters obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.View>(comp, item, ((Chemical)obj).item);

        internal override bool EqualsFields(NaturalDisasters obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.View>(item, ((Chemical)obj).item);
    }

    /// <summary>
    /// Case 7, the natural gas page, has a tag term of 448 + 1 = 449.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class NaturalGas : NaturalDisasters
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.View item;

        [DebuggerNonUserCode]
        internal NaturalGas(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.View item) : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.View Item => item;

        internal override int CompareFields(NaturalDisasters obj, IComparer comp)
        {
            var other = (NaturalGas)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.View>(comp, item, other.item);
        }

        /// <summary>
        /// Hashes only the payload; the case identity enters later through the base tag term.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(NaturalDisasters obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.View>(comp, item, ((NaturalGas)obj).item);

        internal override bool EqualsFields(NaturalDisasters obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.View>(item, ((NaturalGas)obj).item);
    }

    /// <summary>
    /// Case 8, the mudflow page, is the last case; its tag term of 512 + 2 = 514 is the largest,
    /// and it sorts after all others.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Mudflow : NaturalDisasters
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.View item;

        [DebuggerNonUserCode]
        internal Mudflow(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.View item) : base(8)
        {
            this.item = item;
        }

        /// <summary>
        /// Read-only access to the mudflow view; returns the stored reference, which is null if the
        /// factory was given null.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.View Item => item;

        internal override int CompareFields(NaturalDisasters obj, IComparer comp)
        {
            var other = (Mudflow)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(NaturalDisasters obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.View>(comp, item, ((Mudflow)obj).item);

        /// <summary>
        /// Plain equality on the two mudflow payloads, used by Equals without a comparer.
        /// </summary>
        internal override bool EqualsFields(NaturalDisasters obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.View>(item, ((Mudflow)obj).item);
    }
}
