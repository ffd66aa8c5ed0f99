/*
 * Represents the three actions of the code entry screen as a closed set of cases, each told apart
 * by an integer tag from 0 to 2. Clear and Refresh carry no data and are served by one shared
 * instance each, while Submit is a nested subclass that carries a verification token. Equality,
 * hashing and ordering all look at the tag first and then call virtual field methods, which only
 * Submit overrides, so a Submit's token decides between two Submits.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;

/// <summary>
/// Clear the phone number, ask for a new code, or send the code.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The tag numbers follow the case order, and CompareTo subtracts them, so Clear sorts before
    /// Refresh and Refresh before Submit.
    /// </summary>
    public static class Tags
    {
        public const int Clear = 0;
        public const int Refresh = 1;
        public const int Submit = 2;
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
    /// Clear has no payload, so one instance serves every use, but Equals still compares by tag
    /// rather than by reference.
    /// </summary>
    internal static readonly Command _unique_Clear = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command Clear => _unique_Clear;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsClear => _tag == 0;

    internal static readonly Command _unique_Refresh = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command Refresh => _unique_Refresh;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRefresh => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command NewSubmit(global::GarteNex.Shared.MobileUserSession.VerificationToken item) => new Submit(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSubmit => _tag == 2;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null obj casts to null and yields 1, and a non-Command obj throws InvalidCastException at
    /// the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// The base versions return neutral results (0, 0, true) because a case without payload has
    /// nothing past its tag; callers reach them only after the tags match.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// The tag is mixed in after the field hash; for example, Clear adds 0 to the constant, while
    /// Refresh adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so the two hashes differ.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// With a null obj this returns false before reading the tag, and EqualsFields runs only when
    /// the tags match.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Submit : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Shared.MobileUserSession.VerificationToken item;

        [DebuggerNonUserCode]
        internal Submit(global::GarteNex.Shared.MobileUserSession.VerificationToken item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Shared.MobileUserSession.VerificationToken Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // The cast holds because the base CompareTo calls this only when both tags are 2.
            var other = (Submit)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Shared.MobileUserSession.VerificationToken>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Because hash starts at 0 the shift terms add nothing, so the result is the constant
            // plus the token's hash under comp.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Shared.MobileUserSession.VerificationToken>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Shared.MobileUserSession.VerificationToken>(comp, item, ((Submit)obj).item);

        /// <summary>
        /// Used by the comparer-free Equals; it applies the generic structural equality to the two
        /// tokens.
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Shared.MobileUserSession.VerificationToken>(item, ((Submit)obj).item);
    }
}
