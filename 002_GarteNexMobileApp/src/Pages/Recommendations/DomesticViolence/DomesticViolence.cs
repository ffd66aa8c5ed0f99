/*
 * Holds the page currently shown as one of six cases. Each case is a sealed nested class around a
 * single View payload from that sub-page's namespace, with a case number from 0 to 5 in _tag. The
 * case names and numbers line up one for one with the six cases of the Command type in this
 * namespace. The base class handles case tests, structural equality, hashing and ordering by
 * comparing case numbers first, and calls each case's payload overrides only when the numbers
 * match. Those overrides cast to their own class and depend on that order. Printing uses F# %A
 * structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence;

/// <summary>
/// The domestic violence page shown.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class DomesticViolence : IEquatable<DomesticViolence>, IStructuralEquatable, IComparable<DomesticViolence>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Constants for switching on Tag. Each must equal the number its nested class passes to the
    /// base constructor, and they match the Command type's Tags numbering one for one.
    /// </summary>
    public static class Tags
    {
        /// <summary>
        /// 0 is the lowest number, so this page sorts first.
        /// </summary>
        public const int WhatIsDomesticViolence = 0;
        public const int DomesticViolenceVariations = 1;
        public const int WhatToDo = 2;
        public const int Violator = 3;
        public const int PublicServices = 4;
        /// <summary>
        /// 5 is the highest number, so this page sorts last.
        /// </summary>
        public const int HotLine = 5;
    }

    /// <summary>
    /// Set once by the constructor; every equality, hash and ordering check reads it before
    /// touching a payload. It is hidden from the debugger's member list.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Called by the nested page classes with their own fixed number.
    /// </summary>
    [DebuggerNonUserCode]
    internal DomesticViolence(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Same value as _tag, for callers that switch over the Tags constants.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Pages are built from outside through these factories because the case constructors are
    /// internal.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static DomesticViolence NewWhatIsDomesticViolence(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.View item) => new WhatIsDomesticViolence(item);

    /// <summary>
    /// Checks only the stored number, which matches the WhatIsDomesticViolence class because its
    /// constructor passes 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatIsDomesticViolence => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static DomesticViolence NewDomesticViolenceVariations(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.View item) => new DomesticViolenceVariations(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDomesticViolenceVariations => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static DomesticViolence NewWhatToDo(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.View item) => new WhatToDo(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatToDo => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static DomesticViolence NewViolator(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.View item) => new Violator(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsViolator => _tag == 3;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static DomesticViolence NewPublicServices(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.View item) => new PublicServices(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPublicServices => _tag == 4;

    /// <summary>
    /// Adding a page means a new constant, a new factory and Is test, and a nested class overriding
    /// all four payload methods.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static DomesticViolence NewHotLine(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.View item) => new HotLine(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsHotLine => _tag == 5;

    /// <summary>
    /// Target of the DebuggerDisplay attribute; it formats through F# %A with a fresh format object
    /// on each call.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DomesticViolence, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Shows the case and its View payload as the F# %A formatter prints them.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DomesticViolence, string>, Unit, string, string, DomesticViolence>("%+A")).Invoke(this);

    /// <summary>
    /// Uses F# generic comparison for the payloads.
    /// </summary>
    public int CompareTo(DomesticViolence obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument gives 1, so a page sorts after null; a non-DomesticViolence argument throws
    /// InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((DomesticViolence)obj);

    /// <summary>
    /// Passes the caller's comparer down to the payload comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((DomesticViolence)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(DomesticViolence obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Worked example: PublicServices (4) against WhatIsDomesticViolence (0) returns 4 - 0 = 4
    /// without reaching this method. Tags in 0..5 keep the difference within -5..5.
    /// </summary>
    internal virtual int CompareFields(DomesticViolence obj, IComparer comp) => 0;

    /// <summary>
    /// Base fallback; each page class overrides it with its View's hash.
    /// </summary>
    internal virtual int HashFields(IEqualityComparer comp) => 0;

    /// <summary>
    /// Returning true means equal tags alone would decide equality if a case lacked an override.
    /// </summary>
    internal virtual bool EqualsFields(DomesticViolence obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(DomesticViolence obj) => true;

    /// <summary>
    /// For tag 5, (5 &lt;&lt; 6) + (5 &gt;&gt; 2) = 320 + 1 = 321 is added with the payload hash to
    /// the fixed constant. The sum wraps on overflow in an unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    /// <summary>
    /// The default hash routes the payload through the F# generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag test comes first and &amp;&amp; stops on a mismatch, so from here EqualsFields is
    /// not called with an object of another case.
    /// </summary>
    public bool Equals(DomesticViolence obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    /// <summary>
    /// Returns false for null or for any object that is not a DomesticViolence.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is DomesticViolence other && Equals(other, comp);

    /// <summary>
    /// The payload check uses F# equivalence-relation equality rather than a supplied comparer.
    /// </summary>
    public bool Equals(DomesticViolence obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is DomesticViolence other && Equals(other);

    /// <summary>
    /// Page 0, carrying the WhatIsDomesticViolence sub-page's View.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhatIsDomesticViolence : DomesticViolence
    {
        /// <summary>
        /// Readonly reference to the View; it cannot be reassigned after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.View item;

        /// <summary>
        /// Passes 0, matching Tags.WhatIsDomesticViolence.
        /// </summary>
        [DebuggerNonUserCode]
        internal WhatIsDomesticViolence(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.View Item => item;

        /// <summary>
        /// Reached from the base CompareTo only after the tags matched, so the cast succeeds; the
        /// result is the comparer's verdict on the two Views.
        /// </summary>
        internal override int CompareFields(DomesticViolence obj, IComparer comp)
        {
            var other = (WhatIsDomesticViolence)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.View>(comp, item, other.item);
        }

        /// <summary>
        /// hash starts at 0, so (0 &lt;&lt; 6) + (0 &gt;&gt; 2) is 0 and the result is the constant
        /// plus the View's hash.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The cast holds because the base Equals matched the tags before calling this.
        /// </summary>
        internal override bool EqualsFields(DomesticViolence obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.View>(comp, item, ((WhatIsDomesticViolence)obj).item);

        internal override bool EqualsFields(DomesticViolence obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.View>(item, ((WhatIsDomesticViolence)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class DomesticViolenceVariations : DomesticViolence
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.View item;

        /// <summary>
        /// Passes 1; this page sorts between pages 0 and 2 whatever the Views hold.
        /// </summary>
        [DebuggerNonUserCode]
        internal DomesticViolenceVariations(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.View item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.View Item => item;

        /// <summary>
        /// Within page 1, order is entirely the result of the View comparison.
        /// </summary>
        internal override int CompareFields(DomesticViolence obj, IComparer comp)
        {
            var other = (DomesticViolenceVariations)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(DomesticViolence obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.View>(comp, item, ((DomesticViolenceVariations)obj).item);

        internal override bool EqualsFields(DomesticViolence obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.View>(item, ((DomesticViolenceVariations)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhatToDo : DomesticViolence
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.View item;

        /// <summary>
        /// Passes 2, matching Tags.WhatToDo and IsWhatToDo.
        /// </summary>
        [DebuggerNonUserCode]
        internal WhatToDo(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.View item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.View Item => item;

        internal override int CompareFields(DomesticViolence obj, IComparer comp)
        {
            var other = (WhatToDo)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.View>(comp, item, other.item);
        }

        /// <summary>
        /// For this page the base adds (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 to the value returned
        /// here.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(DomesticViolence obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.View>(comp, item, ((WhatToDo)obj).item);

        internal override bool EqualsFields(DomesticViolence obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.View>(item, ((WhatToDo)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Violator : DomesticViolence
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.View item;

        /// <summary>
        /// Passes 3; compared with pages 0 to 2 it is greater before its View is looked at.
        /// </summary>
        [DebuggerNonUserCode]
        internal Violator(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.View item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.View Item => item;

        internal override int CompareFields(DomesticViolence obj, IComparer comp)
        {
            var other = (Violator)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The two EqualsFields overloads compare the same View, one with the caller's comparer and
        /// one with F# equivalence-relation equality, and must stay in step.
        /// </summary>
        internal override bool EqualsFields(DomesticViolence obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.View>(comp, item, ((Violator)obj).item);

        internal override bool EqualsFields(DomesticViolence obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.View>(item, ((Violator)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class PublicServices : DomesticViolence
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.View item;

        /// <summary>
        /// Passes 4, matching Tags.PublicServices.
        /// </summary>
        [DebuggerNonUserCode]
        internal PublicServices(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.View item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.View Item => item;

        /// <summary>
        /// The cast to PublicServices relies on the tag check in the base CompareTo.
        /// </summary>
        internal override int CompareFields(DomesticViolence obj, IComparer comp)
        {
            var other = (PublicServices)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(DomesticViolence obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.View>(comp, item, ((PublicServices)obj).item);

        internal override bool EqualsFields(DomesticViolence obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.View>(item, ((PublicServices)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class HotLine : DomesticViolence
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.View item;

        /// <summary>
        /// Passes 5, the highest number, so this page sorts after all the others.
        /// </summary>
        [DebuggerNonUserCode]
        internal HotLine(global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.View item) : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.View Item => item;

        internal override int CompareFields(DomesticViolence obj, IComparer comp)
        {
            var other = (HotLine)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.View>(comp, item, other.item);
        }

        /// <summary>
        /// Same shape as the other cases: the constant plus the View hash here, with the tag mixed
        /// in by the base.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(DomesticViolence obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.View>(comp, item, ((HotLine)obj).item);

        /// <summary>
        /// Comparer-free equality used by the typed Equals for two HotLine pages.
        /// </summary>
        internal override bool EqualsFields(DomesticViolence obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.View>(item, ((HotLine)obj).item);
    }
}
