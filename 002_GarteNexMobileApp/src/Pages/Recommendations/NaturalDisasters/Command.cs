/*
 * Models the natural disasters topic's command as a union of nine cases, one per disaster page,
 * each wrapping that page's own command. The abstract base stores the case number in _tag; each
 * New* factory builds a nested sealed subclass that passes its fixed number to the base
 * constructor, and each Is* property tests that number. Equality, hashing and ordering check the
 * tag first and only then call the virtual *Fields methods, which each subclass overrides for its
 * payload. Those overrides cast the other operand to their own class, so they rely on the tag
 * check having matched the classes first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters;

/// <summary>
/// What the natural disasters topic sends: a command of the page shown.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers 0 to 8 in declaration order; each must equal the number its nested class passes
    /// to base and the index in its CompilationMapping attributes, or the Is* tests and the casts
    /// in the *Fields overrides would no longer line up with the class.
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
        public const int Mudflow = 8;
    }

    /// <summary>
    /// Case number fixed per subclass at construction; read by Tag, the Is* properties, the hash
    /// and every comparison.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal on an abstract class, so values are built through the nested case classes, which
    /// the New* factories create.
    /// </summary>
    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Stores the payload as given, without checks; a null item is kept as null.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewEarthquake(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.Command item) => new Earthquake(item);

    /// <summary>
    /// A tag test rather than a type test; it matches the object being an Earthquake because, of
    /// the nested classes, only Earthquake passes 0 to the base.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarthquake => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewFloods(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.Command item) => new Floods(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFloods => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command NewFire(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.Command item) => new Fire(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFire => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command NewLandslide(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.Command item) => new Landslide(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLandslide => _tag == 3;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Command NewWind(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.Command item) => new Wind(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWind => _tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Command NewThunderstorm(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.Command item) => new Thunderstorm(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsThunderstorm => _tag == 5;

    /// <summary>
    /// Chemical.Command shown in this document declares only a private constructor and no member
    /// that creates one, so callers outside it cannot build the item with new.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Command NewChemical(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.Command item) => new Chemical(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsChemical => _tag == 6;

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Command NewNaturalGas(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.Command item) => new NaturalGas(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNaturalGas => _tag == 7;

    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static Command NewMudflow(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.Command item) => new Mudflow(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMudflow => _tag == 8;

    /// <summary>
    /// Text for the debugger window through the DebuggerDisplay attribute above, using F#'s
    /// structured printer with the %+0.8A format.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses F#'s %+A structured printer, which shows the case and its payload.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Supplies F#'s generic comparer, which is passed on to the payload comparison in
    /// CompareFields.
    /// </summary>
    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast comes first: a non-Command argument throws InvalidCastException, while null becomes
    /// a null Command and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Fallbacks for a case without payload: order 0, hash 0, always equal. Every nested class in
    /// this file overrides all four, so with these nine cases they are not reached.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// Mixes the tag into the payload hash: the tag term is (_tag &lt;&lt; 6) + (_tag &gt;&gt; 2),
    /// e.g. Wind (4) gives 256 + 1 = 257 and Fire (2) gives 128 + 0 = 128; that term is added to
    /// HashFields and the constant. Earthquake's tag term is 0, so its hash depends on the payload
    /// alone.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    /// <summary>
    /// Uses F#'s generic equality comparer, which HashFields then applies to the payload.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag check short-circuits first, so EqualsFields only sees an object of the same nested
    /// class and its cast holds.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// Same order as above, but the payload is compared with its own ER equality instead of a
    /// supplied comparer.
    /// </summary>
    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    /// <summary>
    /// A null or non-Command argument gives false; otherwise the typed Equals checks tag, then
    /// payload.
    /// </summary>
    public override bool Equals(object obj) => obj is Command other && Equals(other);

    /// <summary>
    /// Case 0, wrapping an Earthquake page command; each override below casts the other operand to
    /// Earthquake, which the base tag check makes safe.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Earthquake : Command
    {
        /// <summary>
        /// Payload, readonly once the constructor sets it; exposed through Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.Command item;

        /// <summary>
        /// Passes 0 to the base, matching Tags.Earthquake and the CompilationMapping index on
        /// NewEarthquake.
        /// </summary>
        [DebuggerNonUserCode]
        internal Earthquake(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.Command Item => item;

        /// <summary>
        /// Reached only when both tags are 0, so the cast holds; the order is then the payloads'
        /// order under the supplied comparer.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Earthquake)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // Starting at 0 makes the (hash << 6) + (hash >> 2) term below add nothing, so the
            // result is the constant plus the payload's hash.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Used by structural equality with an outside comparer; the next overload serves the plain
        /// Equals path.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.Command>(comp, item, ((Earthquake)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.Command>(item, ((Earthquake)obj).item);
    }

    /// <summary>
    /// Case 1, wrapping a Floods page command; its tag term in the base hash is (1 &lt;&lt; 6) + (1
    /// &gt;&gt; 2) = 64 + 0 = 64.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Floods : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.Command item;

        /// <summary>
        /// base(1) must match Tags.Floods and the CompilationMapping index 1 on NewFloods and Item.
        /// </summary>
        [DebuggerNonUserCode]
        internal Floods(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.Command item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.Command Item => item;

        /// <summary>
        /// The cast to Floods holds because the base compares tags first and, of the nested
        /// classes, only Floods passes 1.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Floods)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // One field, so one mixing step; with hash at 0 the shift term vanishes, leaving the
            // constant plus the payload hash.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.Command>(comp, item, ((Floods)obj).item);

        /// <summary>
        /// Compares payloads with F#'s ER equality; called from Equals(Command) only after the tags
        /// have matched.
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.Command>(item, ((Floods)obj).item);
    }

    /// <summary>
    /// Case 2 for the fire page; against a Wind command it sorts first, since 2 − 4 = −2 settles
    /// the order before the payloads are looked at.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Fire : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.Command item;

        /// <summary>
        /// Passes 2 to the base, the value of Tags.Fire and the index IsFire tests.
        /// </summary>
        [DebuggerNonUserCode]
        internal Fire(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.Command item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.Command Item => item;

        /// <summary>
        /// Called only for two Fire values, so both payloads have the same type and the supplied
        /// comparer decides.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Fire)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // The shift term of the initial 0 is 0; the base then adds its tag term 128 on top of
            // this value.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.Command>(comp, item, ((Fire)obj).item);

        /// <summary>
        /// ER equality on the payloads; the comparer-free path used by Equals(Command).
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.Command>(item, ((Fire)obj).item);
    }

    /// <summary>
    /// Case 3, wrapping a Landslide page command; base tag term (3 &lt;&lt; 6) + (3 &gt;&gt; 2) =
    /// 192 + 0 = 192.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Landslide : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.Command item;

        /// <summary>
        /// Passes 3 to the base, matching Tags.Landslide; a mismatch would make IsLandslide and the
        /// casts disagree.
        /// </summary>
        [DebuggerNonUserCode]
        internal Landslide(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.Command item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.Command Item => item;

        /// <summary>
        /// Reached after the base has seen equal tags, so the other operand is a Landslide and only
        /// the payloads are ordered.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Landslide)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // Single-field hash: the payload hash plus the constant, since the shift term of 0 is
            // 0.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Payload equality under the caller's comparer; used by the structural Equals overload.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.Command>(comp, item, ((Landslide)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.Command>(item, ((Landslide)obj).item);
    }

    /// <summary>
    /// Case 4 for the wind page; base tag term (4 &lt;&lt; 6) + (4 &gt;&gt; 2) = 256 + 1 = 257.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Wind : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.Command item;

        /// <summary>
        /// Passes 4, matching Tags.Wind and the CompilationMapping index on NewWind and Item.
        /// </summary>
        [DebuggerNonUserCode]
        internal Wind(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.Command item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.Command Item => item;

        /// <summary>
        /// Both operands are Wind here because the base returned early on differing tags.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Wind)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // Payload hash plus the constant; the initial 0 contributes nothing through the
            // shifts.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.Command>(comp, item, ((Wind)obj).item);

        /// <summary>
        /// ER equality on the two payloads, reached only after the tags matched.
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.Command>(item, ((Wind)obj).item);
    }

    /// <summary>
    /// Case 5, wrapping a Thunderstorm page command; base tag term (5 &lt;&lt; 6) + (5 &gt;&gt; 2)
    /// = 320 + 1 = 321.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Thunderstorm : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.Command item;

        /// <summary>
        /// Passes 5 to the base, the value of Tags.Thunderstorm and of the IsThunderstorm test.
        /// </summary>
        [DebuggerNonUserCode]
        internal Thunderstorm(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.Command item) : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.Command Item => item;

        /// <summary>
        /// Tags already equal, so the cast holds and the supplied comparer orders the payloads.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Thunderstorm)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // With hash starting at 0 the result is the constant plus the payload's hash.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.Command>(comp, item, ((Thunderstorm)obj).item);

        /// <summary>
        /// Comparer-free payload equality, used by Equals(Command) once the tags agree.
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.Command>(item, ((Thunderstorm)obj).item);
    }

    /// <summary>
    /// Case 6 for the chemical hazard page; base tag term (6 &lt;&lt; 6) + (6 &gt;&gt; 2) = 384 + 1
    /// = 385. Its payload type declares only a private constructor.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Chemical : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.Command item;

        /// <summary>
        /// Passes 6, matching Tags.Chemical and the CompilationMapping index on NewChemical.
        /// </summary>
        [DebuggerNonUserCode]
        internal Chemical(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.Command item) : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.Command Item => item;

        /// <summary>
        /// Both operands are Chemical after the base tag check, so only the payloads are ordered.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Chemical)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // Shift term of 0 is 0, so this is the constant plus the payload's hash under the
            // comparer.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Payload equality under the caller's comparer, after the base has matched tags.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.Command>(comp, item, ((Chemical)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.Command>(item, ((Chemical)obj).item);
    }

    /// <summary>
    /// Case 7, wrapping a natural gas page command; base tag term (7 &lt;&lt; 6) + (7 &gt;&gt; 2) =
    /// 448 + 1 = 449.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class NaturalGas : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.Command item;

        /// <summary>
        /// Passes 7 to the base, matching Tags.NaturalGas and the IsNaturalGas test.
        /// </summary>
        [DebuggerNonUserCode]
        internal NaturalGas(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.Command item) : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.Command Item => item;

        /// <summary>
        /// The other operand is a NaturalGas because the base only calls this on equal tags.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (NaturalGas)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // Single mixing step from 0: the constant plus the payload hash.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.Command>(comp, item, ((NaturalGas)obj).item);

        /// <summary>
        /// ER equality on the payloads, called from Equals(Command) once the tags agree.
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.Command>(item, ((NaturalGas)obj).item);
    }

    /// <summary>
    /// Case 8, the highest tag, so a Mudflow command sorts after every other case; base tag term (8
    /// &lt;&lt; 6) + (8 &gt;&gt; 2) = 512 + 2 = 514.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Mudflow : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.Command item;

        /// <summary>
        /// Passes 8, matching Tags.Mudflow and the CompilationMapping index on NewMudflow and Item.
        /// </summary>
        [DebuggerNonUserCode]
        internal Mudflow(global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.Command item) : base(8)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.Command Item => item;

        /// <summary>
        /// Reached only for two Mudflow values; the supplied comparer orders their payloads.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Mudflow)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // Starting from 0, the shifts add nothing, leaving the constant plus the payload hash.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Payload equality under the caller's comparer, used by the structural Equals overload.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.Command>(comp, item, ((Mudflow)obj).item);

        /// <summary>
        /// ER equality on the payloads, the comparer-free path taken by Equals(Command) after the
        /// tag check.
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.Command>(item, ((Mudflow)obj).item);
    }
}
