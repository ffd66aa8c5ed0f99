/*
 * Lists the tab bar's actions as a union with six cases. Navigate carries a NavigationItem, while
 * OpenAboutUs, OpenInstructions, OpenContactUs, OpenSurvey and SignOut carry no data and each
 * exist as one shared instance. The base class checks null and tag first, then defers to the
 * virtual *Fields methods, and only Navigate overrides them. The cases without data keep the
 * defaults, so two values of the same such case are always equal, hash alike and compare as 0.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.TabBar.Navigation;

/// <summary>
/// A tab was clicked, or an entry of its More menu, which opens a panel over the page.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These values are the tags each case passes to the base constructor, from Navigate at 0 to
    /// SignOut at 5. Cases order by these numbers.
    /// </summary>
    public static class Tags
    {
        public const int Navigate = 0;
        public const int OpenAboutUs = 1;
        public const int OpenInstructions = 2;
        public const int OpenContactUs = 3;
        public const int OpenSurvey = 4;
        public const int SignOut = 5;
    }

    /// <summary>
    /// Set once by each subclass constructor and never changed. Every check in the base class reads
    /// it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so code outside this assembly gets values only through
    /// NewNavigate and the static properties.
    /// </summary>
    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Allocates a new Navigate on each call. Two calls with the same item give equal, distinct
    /// objects.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewNavigate(global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem item) => new Navigate(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNavigate => _tag == 0;

    /// <summary>
    /// Built once when the type initializes, so every OpenAboutUs value is this object.
    /// </summary>
    internal static readonly Command _unique_OpenAboutUs = new _OpenAboutUs();

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command OpenAboutUs => _unique_OpenAboutUs;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOpenAboutUs => _tag == 1;

    internal static readonly Command _unique_OpenInstructions = new _OpenInstructions();

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command OpenInstructions => _unique_OpenInstructions;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOpenInstructions => _tag == 2;

    internal static readonly Command _unique_OpenContactUs = new _OpenContactUs();

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command OpenContactUs => _unique_OpenContactUs;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOpenContactUs => _tag == 3;

    internal static readonly Command _unique_OpenSurvey = new _OpenSurvey();

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Command OpenSurvey => _unique_OpenSurvey;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOpenSurvey => _tag == 4;

    /// <summary>
    /// SignOut is the highest tag, so it sorts after every other case.
    /// </summary>
    internal static readonly Command _unique_SignOut = new _SignOut();

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Command SignOut => _unique_SignOut;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSignOut => _tag == 5;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Default for the five cases without data: the tags already matched, so nothing else can
    /// differ.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// For OpenSurvey, tag 4 gives (4 &lt;&lt; 6) + (4 &gt;&gt; 2) = 257, so the hash is
    /// -1640531527 + 257 = -1640531270. For Navigate, tag 0 contributes nothing, and the result is
    /// -1640531527 plus HashFields.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag check runs before EqualsFields, so the Navigate override only receives another
    /// Navigate.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Navigate : Command
    {
        /// <summary>
        /// Navigate is the only case that carries data, and this is that data.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem item;

        [DebuggerNonUserCode]
        internal Navigate(global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // The cast to Navigate succeeds because the base CompareTo calls this only when the
            // tags match.
            var other = (Navigate)obj;
            int result;
            // Two Navigate commands order by their items' tags, for example Main before Profile.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The NavigationItem hash is its tag, so Profile gives -1640531527 + 2 = -1640531525
            // here. The outer GetHashCode adds -1640531527 again, and the sum wraps to 1013904244.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Two Navigate commands are equal exactly when their items have the same tag.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem>(comp, item, ((Navigate)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.TabBar.NavigationItem>(item, ((Navigate)obj).item);
    }

    /// <summary>
    /// These case classes have only internal constructors and are each instantiated once above, so
    /// value equality and reference equality agree for them.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _OpenAboutUs : Command
    {
        /// <summary>
        /// Passes tag 1 and overrides nothing, so all base defaults apply.
        /// </summary>
        [DebuggerNonUserCode]
        internal _OpenAboutUs() : base(1)
        {
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _OpenInstructions : Command
    {
        [DebuggerNonUserCode]
        internal _OpenInstructions() : base(2)
        {
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _OpenContactUs : Command
    {
        [DebuggerNonUserCode]
        internal _OpenContactUs() : base(3)
        {
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _OpenSurvey : Command
    {
        [DebuggerNonUserCode]
        internal _OpenSurvey() : base(4)
        {
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _SignOut : Command
    {
        /// <summary>
        /// Passes tag 5 and overrides nothing, so any two SignOut values compare as 0.
        /// </summary>
        [DebuggerNonUserCode]
        internal _SignOut() : base(5)
        {
        }
    }
}
