/*
 * Represents, as a closed union with one case, the reason the profile page shows something other
 * than its form; that case wraps a WhenPending.View. Values are built through NewWhenPending and
 * told apart by Tag or IsWhenPending. Equality, hashing and ordering look at the case number first
 * and hand over to the case's overridden field methods only when both sides share a case, so the
 * casts inside WhenPending rely on that check having run.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// Shown instead of the form while the profile can't be shown yet.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ErrorView : IEquatable<ErrorView>, IStructuralEquatable, IComparable<ErrorView>, IComparable, IStructuralComparable
{
    public static class Tags
    {
        public const int WhenPending = 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal so that values come only through the case subclasses; the number passed in must
    /// match a constant in Tags, since comparison and equality trust it.
    /// </summary>
    [DebuggerNonUserCode]
    internal ErrorView(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Builds the WhenPending case with tag 0 around the given view.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ErrorView NewWhenPending(global::GarteNex.Mobile.App.WhenPending.View item) => new WhenPending(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhenPending => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ErrorView, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ErrorView, string>, Unit, string, string, ErrorView>("%+A")).Invoke(this);

    public int CompareTo(ErrorView obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-null argument that is not an ErrorView throws InvalidCastException; a null one
    /// compares as greater and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ErrorView)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((ErrorView)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(ErrorView obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Base defaults for a case that does not override them: compare 0, hash 0, always equal.
    /// </summary>
    internal virtual int CompareFields(ErrorView obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(ErrorView obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(ErrorView obj) => true;

    /// <summary>
    /// With tag 0 the shifted part is 0, so the result is -1640531527 plus HashFields; a HashFields
    /// of 5 gives -1640531522.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Tags are matched before the payload, so the case's EqualsFields can cast without failing.
    /// </summary>
    public bool Equals(ErrorView obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ErrorView other && Equals(other, comp);

    public bool Equals(ErrorView obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is ErrorView other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhenPending : ErrorView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.WhenPending.View item;

        [DebuggerNonUserCode]
        internal WhenPending(global::GarteNex.Mobile.App.WhenPending.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.WhenPending.View Item => item;

        /// <summary>
        /// Runs only after the base has matched tags, so the cast to WhenPending holds; the
        /// payloads are compared with the comparer passed in.
        /// </summary>
        internal override int CompareFields(ErrorView obj, IComparer comp)
        {
            var other = (WhenPending)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenPending.View>(comp, item, other.item);
        }

        /// <summary>
        /// Starts from 0, so the shifted terms vanish and the result is -1640531527 plus the
        /// payload hash; the base then mixes in the tag.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenPending.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(ErrorView obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenPending.View>(comp, item, ((WhenPending)obj).item);

        internal override bool EqualsFields(ErrorView obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.WhenPending.View>(item, ((WhenPending)obj).item);
    }
}
