/*
 * Wraps a profile page command in a one-case type whose only case, Profile, carries it as Item.
 * The base class stores an integer tag and does tag-first equality, hashing and ordering. Profile
 * overrides the virtual *Fields members to compare and hash its payload through FSharp.Core's
 * generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.WhenProfileNotFilled;

/// <summary>
/// A command of the profile page.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Profile is the only tag in this file, so comparing two of these values always reaches the
    /// payload comparison.
    /// </summary>
    public static class Tags
    {
        public const int Profile = 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Builds the only case; outside the assembly this is how a Command is made, since the
    /// constructors are internal.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewProfile(global::GarteNex.Mobile.App.Pages.Profile.Command item) => new Profile(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProfile => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws InvalidCastException for a non-Command argument, while Equals(object) returns false
    /// for one.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Profile overrides all four, so these defaults are not reached for it.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// With tag 0 the shift terms are (0 &lt;&lt; 6) + (0 &gt;&gt; 2) = 0. The hash is therefore
    /// the constant plus Profile's HashFields, which is itself the constant plus the payload hash,
    /// so the constant is added twice.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checking the tags before EqualsFields keeps the cast in Profile.EqualsFields from failing.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Profile : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Profile.Command item;

        [DebuggerNonUserCode]
        internal Profile(global::GarteNex.Mobile.App.Pages.Profile.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Profile.Command Item => item;

        /// <summary>
        /// The cast holds because CompareTo calls this only when the tags match.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Profile)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.Command>(comp, item, ((Profile)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.Command>(item, ((Profile)obj).item);
    }
}
