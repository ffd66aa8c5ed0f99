/*
 * Holds one of three stage records (phone-number entry, verification, or an old-form active state)
 * under an integer tag, and gives the wrapper F#-style structural equality, ordering, hashing and
 * printing. Code outside the assembly builds values through the three NewX factories, because each
 * case class has an internal constructor that fixes its tag at 0, 1 or 2. That tag then drives
 * every switch below. Comparison, equality and hashing look at the tag first and only then hand
 * the single wrapped record to F#'s generic comparison, equality or hash, so the wrapped types
 * decide how deep the check goes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// The stage an old-format session was in when it closed.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ClosedStatePreviousOld<VerificationToken> : IEquatable<ClosedStatePreviousOld<VerificationToken>>, IStructuralEquatable, IComparable<ClosedStatePreviousOld<VerificationToken>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Public names for the values of Tag. These must stay equal to the number each case passes to
    /// the base constructor and to the literal case labels in CompareTo, GetHashCode and Equals,
    /// which use bare numbers rather than these constants.
    /// </summary>
    public static class Tags
    {
        public const int PhoneNumberEntry = 0;
        public const int Verification = 1;
        public const int Active = 2;
    }

    /// <summary>
    /// Set once by the constructor and never changed. The switches trust it to pick the subclass
    /// they cast this to, so a tag that did not match its class would make those casts throw.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Tells the .NET trimmer to keep the fields, nested case classes and properties of the open
    /// generic type whenever this constructor is kept, so reflection-based readers can still find
    /// the cases and their Item properties.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClosedStatePreviousOld<>))]
    [DebuggerNonUserCode]
    internal ClosedStatePreviousOld(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// The number in CompilationMapping is the case index F# reflection reads. It must match the
    /// tag the case constructor passes, here 0.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ClosedStatePreviousOld<VerificationToken> NewPhoneNumberEntry(PhoneNumberEntryState item) => new PhoneNumberEntry(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ClosedStatePreviousOld<VerificationToken> NewVerification(VerificationState<VerificationToken> item) => new Verification(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ClosedStatePreviousOld<VerificationToken> NewActive(ActiveStateOld<VerificationToken> item) => new Active(item);

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PhoneNumberEntry : ClosedStatePreviousOld<VerificationToken>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PhoneNumberEntryState item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClosedStatePreviousOld<>))]
        [DebuggerNonUserCode]
        internal PhoneNumberEntry(PhoneNumberEntryState item)
            : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// Marks Item as field 0 of case 0, so F# reflection can read the payload by position.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public PhoneNumberEntryState Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Verification : ClosedStatePreviousOld<VerificationToken>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly VerificationState<VerificationToken> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClosedStatePreviousOld<>))]
        [DebuggerNonUserCode]
        internal Verification(VerificationState<VerificationToken> item)
            : base(1)
        {
            this.item = item;
        }

        /// <summary>
        /// Field 0 of case 1, matching the tag 1 passed by the Verification constructor.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public VerificationState<VerificationToken> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Active : ClosedStatePreviousOld<VerificationToken>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ActiveStateOld<VerificationToken> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClosedStatePreviousOld<>))]
        [DebuggerNonUserCode]
        internal Active(ActiveStateOld<VerificationToken> item)
            : base(2)
        {
            this.item = item;
        }

        /// <summary>
        /// Field 0 of case 2, matching the tag 2 passed by the Active constructor.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public ActiveStateOld<VerificationToken> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Feeds the DebuggerDisplay attribute on this class and its cases, rendering the value with
    /// F#'s structured %A printing.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClosedStatePreviousOld<VerificationToken>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses the same %A printing as the debugger view, with a different format string.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClosedStatePreviousOld<VerificationToken>, string>, Unit, string, string, ClosedStatePreviousOld<VerificationToken>>("%+A")).Invoke(this);

    /// <summary>
    /// Supplies F#'s generic comparer, so every public CompareTo ends in the three-argument
    /// overload below.
    /// </summary>
    public int CompareTo(ClosedStatePreviousOld<VerificationToken> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-null argument of another type makes the cast throw InvalidCastException. A null passes
    /// the cast and reaches the null check, which returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ClosedStatePreviousOld<VerificationToken>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ClosedStatePreviousOld<VerificationToken>)obj;
        if (other is null) return 1;
        // Different cases order by tag alone. For example, Active (2) against PhoneNumberEntry (0)
        // gives 2 - 0 = 2, so Active sorts after. With tags from 0 to 2, the subtraction cannot
        // overflow.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            // Same case: the result is just the comparison of the one wrapped record, using the
            // caller's comparer.
            case 0:
            {
                var a = (PhoneNumberEntry)this;
                var b = (PhoneNumberEntry)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 1:
            {
                var a = (Verification)this;
                var b = (Verification)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 2:
            {
                var a = (Active)this;
                var b = (Active)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            default:
                return 0;
        }
    }

    /// <summary>
    /// Mixes the tag into the payload's hash, so equal payloads held by different cases usually
    /// hash apart.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        switch (_tag)
        {
            case 0:
            {
                var a = (PhoneNumberEntry)this;
                num = 0;
                // For tag 0 the mixing term (0 << 6) + (0 >> 2) is 0, so the result is the item
                // hash plus -1640531527. The int additions wrap rather than throw, because C#
                // arithmetic is unchecked by default.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 1:
            {
                var a = (Verification)this;
                num = 1;
                // Tag 1 adds (1 << 6) + (1 >> 2) = 64 + 0 = 64 on top of the item hash.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 2:
            {
                var a = (Active)this;
                num = 2;
                // Tag 2 adds (2 << 6) + (2 >> 2) = 128 + 0 = 128.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                return _tag;
        }
    }

    /// <summary>
    /// Sealed, so no case class can replace it; it hashes through F#'s generic equality comparer.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null or a different tag returns false before any cast, so the casts of obj below only run
    /// on the same case class as this.
    /// </summary>
    public bool Equals(ClosedStatePreviousOld<VerificationToken> obj, IEqualityComparer comp)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PhoneNumberEntry)this).item, ((PhoneNumberEntry)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Verification)this).item, ((Verification)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Active)this).item, ((Active)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// A null or a value of another type gives false instead of throwing, unlike CompareTo(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is ClosedStatePreviousOld<VerificationToken> other && Equals(other, comp);

    /// <summary>
    /// Same tag check as the comparer overload, but each payload goes to the ER equality intrinsic,
    /// which takes no comparer.
    /// </summary>
    public bool Equals(ClosedStatePreviousOld<VerificationToken> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PhoneNumberEntry)this).item, ((PhoneNumberEntry)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Verification)this).item, ((Verification)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Active)this).item, ((Active)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed like GetHashCode; funnels any object through the typed Equals after a type test.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is ClosedStatePreviousOld<VerificationToken> other && Equals(other);
}
