/*
 * Holds the displayed page's view state as a closed sum type with three cases, each wrapping the
 * view type of its own page. An abstract base keeps the case number, and values come only from the
 * static factories because the constructors are internal. Comparison, equality and hashing check
 * the case number first and then defer to per-case hooks that handle the single payload through
 * the F# generic helpers. Two views are equal only when they show the same page and their payloads
 * are structurally equal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Body;

/// <summary>
/// The page shown under the header.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Must agree with the numbers each nested case passes to the base constructor and with the Is
    /// checks; the ordering of views follows these values.
    /// </summary>
    public static class Tags
    {
        public const int Main = 0;
        public const int Profile = 1;
        public const int Recommendations = 2;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so outside code cannot pair a tag with the wrong subclass.
    /// </summary>
    [DebuggerNonUserCode]
    internal View(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static View NewMain(global::GarteNex.Mobile.App.Pages.Main.View item) => new Main(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMain => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static View NewProfile(global::GarteNex.Mobile.App.Pages.Profile.View item) => new Profile(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProfile => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static View NewRecommendations(global::GarteNex.Mobile.App.Pages.Recommendations.View item) => new Recommendations(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRecommendations => _tag == 2;

    /// <summary>
    /// Used by the DebuggerDisplay attribute to render the case and its payload.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Delegates to the comparer overload with the F# generic comparer.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument gives 1; an argument that is not a View throws InvalidCastException at the
    /// cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(View obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Neutral defaults that every nested case overrides; the compare and equality hooks run only
    /// after the tags matched.
    /// </summary>
    internal virtual int CompareFields(View obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(View obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(View obj) => true;

    /// <summary>
    /// Example for Recommendations (tag 2): (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 + 0 = 128, so the
    /// result is -1640531527 + HashFields + 128.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Testing the tags before the payloads keeps the subclass cast in EqualsFields valid.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    /// <summary>
    /// Type pattern: a non-View or null argument yields false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    public bool Equals(View obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is View other && Equals(other);

    /// <summary>
    /// Case 0, wrapping the main page's view.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Main : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Main.View item;

        [DebuggerNonUserCode]
        internal Main(global::GarteNex.Mobile.App.Pages.Main.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Main.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            // Cannot fail because only Main carries tag 0 and CompareTo compared the tags first.
            var other = (Main)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The shift term is (0 << 6) + (0 >> 2) = 0, so only the constant and the payload hash
            // remain.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.View>(comp, item, ((Main)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Main.View>(item, ((Main)obj).item);
    }

    /// <summary>
    /// Case 1, wrapping the profile page's view.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Profile : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Profile.View item;

        [DebuggerNonUserCode]
        internal Profile(global::GarteNex.Mobile.App.Pages.Profile.View item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Profile.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            // This runs only when both tags are 1, so obj is a Profile.
            var other = (Profile)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Compares the payloads with the supplied comparer, which is passed on through nested
        /// structures.
        /// </summary>
        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.View>(comp, item, ((Profile)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.View>(item, ((Profile)obj).item);
    }

    /// <summary>
    /// Case 2, wrapping the recommendations page's view.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Recommendations : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.View item;

        [DebuggerNonUserCode]
        internal Recommendations(global::GarteNex.Mobile.App.Pages.Recommendations.View item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            // Tag 2 maps only to this class, so the cast is guaranteed after the tag check in
            // CompareTo.
            var other = (Recommendations)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The case contribution is the constant plus the payload hash; the tag term is added
            // later in GetHashCode.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.View>(comp, item, ((Recommendations)obj).item);

        /// <summary>
        /// Reached from Equals(View) once the tags are equal, using the payload's default F#
        /// equality.
        /// </summary>
        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.View>(item, ((Recommendations)obj).item);
    }
}
