/*
 * Wraps a command from either the map or the action buttons into one main-page command, tagged 0
 * for Map and 1 for Actions. Each case is a nested sealed subclass holding its inner command as
 * Item, created through NewMap or NewActions. The abstract base does the tag-level work of
 * equality, hashing and ordering and calls the virtual field hooks only once the tags agree, which
 * lets each subclass cast its argument to its own type. The inner commands then decide the final
 * comparison and hash through FSharp.Core's generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Main;

/// <summary>
/// What the main page sends: a command of the map or of the action buttons.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag values of the two cases; the subclass constructors pass these same numbers to the base.
    /// </summary>
    public static class Tags
    {
        public const int Map = 0;
        public const int Actions = 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Only subclasses in this assembly can call this; the two nested cases pass tags 0 and 1.
    /// </summary>
    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each call allocates a new Map case, and two such values are equal when their inner commands
    /// are, not by reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewMap(global::GarteNex.Mobile.App.Pages.Main.Map.Command item) => new Map(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMap => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewActions(global::GarteNex.Mobile.App.Pages.Main.Actions.Command item) => new Actions(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsActions => _tag == 1;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Falls back to the generic comparer; the object overloads cast first, so an argument that is
    /// not a Command throws InvalidCastException.
    /// </summary>
    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Default hooks for a case without data: no ordering difference, hash 0 and always equal; both
    /// nested cases override all four.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// Mixes the tag into the payload hash: for an Actions case (1 &lt;&lt; 6) + (1 &gt;&gt; 2) =
    /// 64, so the result is -1640531527 + HashFields + 64, while a Map case adds 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag check runs before EqualsFields, which is what lets each override cast obj to its own
    /// case without a type test.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    /// <summary>
    /// Case 0, carrying a command from the map.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Map : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Main.Map.Command item;

        [DebuggerNonUserCode]
        internal Map(global::GarteNex.Mobile.App.Pages.Main.Map.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Main.Map.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // The cast holds here because CompareTo calls this only when both tags are 0.
            var other = (Map)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Map.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Starts from 0, so this is -1640531527 plus the inner command's hash; GetHashCode
            // then mixes in the tag.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Map.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Casts without a check, since Equals reaches this only after the tags match.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Map.Command>(comp, item, ((Map)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Map.Command>(item, ((Map)obj).item);
    }

    /// <summary>
    /// Case 1, carrying a press of one of the action buttons.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Actions : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Main.Actions.Command item;

        [DebuggerNonUserCode]
        internal Actions(global::GarteNex.Mobile.App.Pages.Main.Actions.Command item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Pages.Main.Actions.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Actions)obj;
            int result;
            // Defers to the inner action command, so within this case Call sorts before Chat, Chat
            // before Sos, and Sos before MakeVideoCall.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Actions.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The inner command hashes to its tag, so here the result is -1640531527 plus 0 to 3.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Actions.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Casts without a check, since Equals calls this only when both tags are 1.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Actions.Command>(comp, item, ((Actions)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Main.Actions.Command>(item, ((Actions)obj).item);
    }
}
