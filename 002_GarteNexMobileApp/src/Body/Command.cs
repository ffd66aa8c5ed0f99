/*
 * Holds a command for exactly one of three pages as a closed sum type: an abstract base stores an
 * integer case number, and three sealed nested cases each wrap the command type of their page.
 * Since the constructors are internal, callers create values only through the static factories and
 * inspect them through Tag or the Is properties. Equality, hashing and ordering are structural.
 * The base checks case numbers first and then calls virtual field hooks, which each case overrides
 * to compare, hash or test its single payload with the F# generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Body;

/// <summary>
/// A command of the page shown, by page.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These numbers must match the values the nested cases pass to the base constructor and the
    /// values the Is properties test; changing one without the others breaks both case checks and
    /// ordering.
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
    /// Internal, so only the nested cases create instances and each tag stays paired with its own
    /// subclass.
    /// </summary>
    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewMain(global::GarteNex.Mobile.App.Pages.Main.Command item) => new Main(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMain => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewProfile(global::GarteNex.Mobile.App.Pages.Profile.Command item) => new Profile(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProfile => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command NewRecommendations(global::GarteNex.Mobile.App.Pages.Recommendations.Command item) => new Recommendations(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRecommendations => _tag == 2;

    /// <summary>
    /// Feeds the DebuggerDisplay attribute, so the debugger shows the case and payload instead of
    /// the type name.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer, so the payloads are ordered by their own structural rules.
    /// </summary>
    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to null and sorts this value after it; an object of any other type
    /// throws InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Neutral defaults, overridden by each nested case; CompareFields and EqualsFields are only
    /// reached once the tags are known to be equal.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// Mixes the case number into the payload hash. For Profile (tag 1) the tag term is (1 &lt;&lt;
    /// 6) + (1 &gt;&gt; 2) = 64, so the result is -1640531527 + HashFields + 64. Equal values share
    /// both tag and payload, so they hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag test runs first, so the cast inside EqualsFields only ever sees the same nested
    /// class.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    /// <summary>
    /// A non-Command argument, null included, gives false rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// Takes the EqualsFields overload without a comparer, so the payloads use their default F#
    /// equality.
    /// </summary>
    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    /// <summary>
    /// Case 0, wrapping a main-page command.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Main : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Main.Command item;

        [DebuggerNonUserCode]
        internal Main(global::GarteNex.Mobile.App.Pages.Main.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Main.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // This cast cannot fail: CompareTo calls it only when both tags are 0, and only Main
            // uses tag 0.
            var other = (Main)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Because hash starts at 0, the shift term is 0 and the result is -1640531527 plus the
            // payload hash. GetHashCode then adds the tag term.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Command>(comp, item, ((Main)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Command>(item, ((Main)obj).item);
    }

    /// <summary>
    /// Case 1, wrapping a profile-page command.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Profile : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Profile.Command item;

        [DebuggerNonUserCode]
        internal Profile(global::GarteNex.Mobile.App.Pages.Profile.Command item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Profile.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // This is reached only after the tags matched as 1, so obj is always a Profile.
            var other = (Profile)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The shift term is zero here as well; the payload hash plus the constant is the
            // entire case contribution.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.Command>(comp, item, ((Profile)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.Command>(item, ((Profile)obj).item);
    }

    /// <summary>
    /// Case 2, wrapping a recommendations-page command. It sorts after both other cases because the
    /// tag difference decides first.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Recommendations : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Recommendations.Command item;

        [DebuggerNonUserCode]
        internal Recommendations(global::GarteNex.Mobile.App.Pages.Recommendations.Command item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Pages.Recommendations.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // Safe only because tag 2 belongs to this class alone and CompareTo checked the tags
            // first.
            var other = (Recommendations)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.Command>(comp, item, ((Recommendations)obj).item);

        /// <summary>
        /// Called from Equals(Command) after the tag test, so the cast to Recommendations always
        /// succeeds.
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Recommendations.Command>(item, ((Recommendations)obj).item);
    }
}
