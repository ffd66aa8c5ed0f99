/*
 * Wraps the command of whichever sign-in sub-step is showing (Agreement, PhoneNumberEntry,
 * VerificationCodeEntry or Closed) in a sealed subclass that carries that sub-step's own command.
 * Values are made through the New... factories, which pick the subclass; each subclass passes its
 * fixed case number to the base constructor. The base class does equality, hashing and ordering on
 * that number first and hands ties to the subclass's field hooks, which compare, hash or test the
 * wrapped command. Outside code tells the cases apart by Tag, the Is... properties or a type test
 * on the subclass.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.WhenNotAuthenticated;

/// <summary>
/// A command of the sign-in step on screen.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These numbers must match the literal each subclass passes to base(...) and the Is... checks.
    /// Ordering between cases follows them, so Agreement sorts first and Closed last.
    /// </summary>
    public static class Tags
    {
        public const int Agreement = 0;
        public const int PhoneNumberEntry = 1;
        public const int VerificationCodeEntry = 2;
        public const int Closed = 3;
    }

    /// <summary>
    /// Fixed per subclass at construction. It is the first thing compared and tested for equality,
    /// before any payload.
    /// </summary>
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
    /// Each factory wraps the given sub-step command as is, with no null check, in a new instance,
    /// so two calls give equal but distinct objects.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewAgreement(global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Command item) => new Agreement(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAgreement => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewPhoneNumberEntry(global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.Command item) => new PhoneNumberEntry(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPhoneNumberEntry => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command NewVerificationCodeEntry(global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command item) => new VerificationCodeEntry(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsVerificationCodeEntry => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command NewClosed(global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Command item) => new Closed(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsClosed => _tag == 3;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Passes the F# generic comparer on, which the subclass then uses to compare the wrapped
    /// commands.
    /// </summary>
    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws InvalidCastException for an object of another type; a null casts and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// The base hooks treat the payload as always equal. Every case here overrides all four. The
    /// overrides cast obj to their own subclass, which holds only because callers have already
    /// found the tags equal.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// The case number is mixed in after the payload hash. For Closed (tag 3) the term is (3
    /// &lt;&lt; 6) + (3 &gt;&gt; 2) = 192 + 0, so the case shifts the hash even when two payload
    /// hashes match.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag test comes first, so EqualsFields never sees a value of another case.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// This path sits behind IEquatable and Equals(object). It uses the payload's ER equality
    /// rather than a supplied comparer.
    /// </summary>
    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    /// <summary>
    /// Case 0: carries the agreement sub-step's command in item, read through Item.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Agreement : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Command item;

        [DebuggerNonUserCode]
        internal Agreement(global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Command Item => item;

        /// <summary>
        /// The cast is unchecked here; it holds because CompareTo only calls this after the tags
        /// matched.
        /// </summary>
        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Agreement)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Since hash starts at 0, both shift terms are 0, so the result is the constant plus
            // the wrapped command's hash.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The comparer overload is the one IStructuralEquatable callers reach; the other
        /// EqualsFields backs Equals(Command).
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Command>(comp, item, ((Agreement)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Command>(item, ((Agreement)obj).item);
    }

    /// <summary>
    /// Case 1: carries the phone number step's command, which is either ShowTermsAndConditions or
    /// Submit with the number text.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class PhoneNumberEntry : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.Command item;

        [DebuggerNonUserCode]
        internal PhoneNumberEntry(global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.Command item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (PhoneNumberEntry)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.Command>(comp, item, ((PhoneNumberEntry)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.Command>(item, ((PhoneNumberEntry)obj).item);
    }

    /// <summary>
    /// Case 2: carries the verification code step's command; its hooks mirror those of Agreement.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class VerificationCodeEntry : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command item;

        [DebuggerNonUserCode]
        internal VerificationCodeEntry(global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (VerificationCodeEntry)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command>(comp, item, ((VerificationCodeEntry)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command>(item, ((VerificationCodeEntry)obj).item);
    }

    /// <summary>
    /// Case 3: carries the Closed step's command, whose only case is Reset, so two Closed values
    /// wrapping Reset are equal.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Closed : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Command item;

        [DebuggerNonUserCode]
        internal Closed(global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Command item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Closed)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // A wrapped Reset hashes to 0, so such a Closed value gets the constant alone as its
            // field hash.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Command>(comp, item, ((Closed)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Command>(item, ((Closed)obj).item);
    }
}
