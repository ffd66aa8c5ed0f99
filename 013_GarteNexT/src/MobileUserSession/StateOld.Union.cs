/*
 * Represents session stages with a single type parameter. It has the same five cases and tag
 * numbers as State, but its Active and Closed cases hold ActiveStateOld and ClosedStateOld. Its
 * layout matches State: an integer tag in the abstract base, one nested subclass per case,
 * internal constructors that fix each tag, and a shared instance for the fieldless first case.
 * Every comparison, hash and equality check switches on the tag, then casts both sides to the
 * subclass that tag names. Keep tags and subclasses in step.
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
/// The session stages as sessions stored before the notification token was kept; StateOld.fromState
/// converts to it.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class StateOld<VerificationToken> : IEquatable<StateOld<VerificationToken>>, IStructuralEquatable, IComparable<StateOld<VerificationToken>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag numbers, equal to those of State. The case constructors pass the same numbers to the
    /// base, the switches test for them, and CompareTo uses them to order the cases.
    /// </summary>
    public static class Tags
    {
        public const int TermsAndConditionsAgreement = 0;
        public const int PhoneNumberEntry = 1;
        public const int Verification = 2;
        public const int Active = 3;
        public const int Closed = 4;
    }

    /// <summary>
    /// Written only by the base constructor. It decides which subclass a value is for every switch
    /// below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Keeps the fields, nested case types and properties of StateOld&lt;&gt; from being trimmed
    /// away, because %A printing reaches them by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StateOld<>))]
    [DebuggerNonUserCode]
    internal StateOld(int _tag)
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
    /// The one instance of the fieldless case for each VerificationToken type argument. Every
    /// TermsAndConditionsAgreement read returns this same object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly StateOld<VerificationToken> _unique_TermsAndConditionsAgreement = new _TermsAndConditionsAgreement();

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static StateOld<VerificationToken> TermsAndConditionsAgreement
    {
        [DebuggerNonUserCode] get => _unique_TermsAndConditionsAgreement;
    }

    /// <summary>
    /// Builds a tag 1 case around the entry state, without checking it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static StateOld<VerificationToken> NewPhoneNumberEntry(PhoneNumberEntryState item) => new PhoneNumberEntry(item);

    /// <summary>
    /// Builds a tag 2 case around the verification state.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static StateOld<VerificationToken> NewVerification(VerificationState<VerificationToken> item) => new Verification(item);

    /// <summary>
    /// Builds a tag 3 case around an ActiveStateOld.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static StateOld<VerificationToken> NewActive(ActiveStateOld<VerificationToken> item) => new Active(item);

    /// <summary>
    /// Builds a tag 4 case around a ClosedStateOld.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static StateOld<VerificationToken> NewClosed(ClosedStateOld<VerificationToken> item) => new Closed(item);

    /// <summary>
    /// Has no fields and only the shared instance above, so tag 0 needs no item comparison.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _TermsAndConditionsAgreement : StateOld<VerificationToken>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StateOld<>))]
        [DebuggerNonUserCode]
        internal _TermsAndConditionsAgreement()
            : base(0)
        {
        }
    }

    /// <summary>
    /// Tag 1 case, holding the PhoneNumberEntryState given at construction.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PhoneNumberEntry : StateOld<VerificationToken>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PhoneNumberEntryState item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StateOld<>))]
        [DebuggerNonUserCode]
        internal PhoneNumberEntry(PhoneNumberEntryState item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public PhoneNumberEntryState Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Tag 2 case, holding a VerificationState over the same type argument.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Verification : StateOld<VerificationToken>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly VerificationState<VerificationToken> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StateOld<>))]
        [DebuggerNonUserCode]
        internal Verification(VerificationState<VerificationToken> item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public VerificationState<VerificationToken> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Tag 3 case, whose Item is an ActiveStateOld rather than the two-parameter active state of
    /// State.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Active : StateOld<VerificationToken>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ActiveStateOld<VerificationToken> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StateOld<>))]
        [DebuggerNonUserCode]
        internal Active(ActiveStateOld<VerificationToken> item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public ActiveStateOld<VerificationToken> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Tag 4 case, whose Item is a ClosedStateOld.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Closed : StateOld<VerificationToken>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ClosedStateOld<VerificationToken> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StateOld<>))]
        [DebuggerNonUserCode]
        internal Closed(ClosedStateOld<VerificationToken> item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public ClosedStateOld<VerificationToken> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Feeds the DebuggerDisplay attributes. The nq there shows the text without quotes.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StateOld<VerificationToken>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats the whole case value through the structured %+A printing of F# core.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StateOld<VerificationToken>, string>, Unit, string, string, StateOld<VerificationToken>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the value and compares it through the comparer overload with the generic comparer of
    /// F# core.
    /// </summary>
    public int CompareTo(StateOld<VerificationToken> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casting a null obj yields a null StateOld, which then compares as greater. Any other type
    /// throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((StateOld<VerificationToken>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (StateOld<VerificationToken>)obj;
        if (other is null) return 1;
        // Values of different cases are ordered by tag difference only, which lies in -4..4.
        // Example: Closed (4) against PhoneNumberEntry (1) returns 3, without looking at either
        // item.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        // The tags are equal past this point, so both casts in each branch are to the right
        // subclass.
        switch (_tag)
        {
            case 1:
            {
                var a = (PhoneNumberEntry)this;
                var b = (PhoneNumberEntry)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 2:
            {
                var a = (Verification)this;
                var b = (Verification)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 3:
            {
                var a = (Active)this;
                var b = (Active)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 4:
            {
                var a = (Closed)this;
                var b = (Closed)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Only tag 0 arrives here. Having no fields, two such values compare as 0.
            default:
                return 0;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        // Each case starts num at its tag and then mixes in the item's hash. Worked: tags 1, 2, 3
        // and 4 add shift terms of 64, 128, 192 and 256 + 1 = 257, on top of the constant and the
        // item's hash.
        switch (_tag)
        {
            case 1:
            {
                var a = (PhoneNumberEntry)this;
                num = 1;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 2:
            {
                var a = (Verification)this;
                num = 2;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 3:
            {
                var a = (Active)this;
                num = 3;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 4:
            {
                var a = (Closed)this;
                num = 4;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // Tag 0 has no item, so its hash is the tag itself, 0.
                return _tag;
        }
    }

    /// <summary>
    /// Sealed. It uses the generic equality comparer of F# core.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(StateOld<VerificationToken> obj, IEqualityComparer comp)
    {
        // A null or a different case fails before any cast, so the casts below cannot meet the
        // wrong subclass.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PhoneNumberEntry)this).item, ((PhoneNumberEntry)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Verification)this).item, ((Verification)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Active)this).item, ((Active)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Closed)this).item, ((Closed)obj).item);
            default:
                // Two tag 0 values are equal once their tags match, since there is nothing else to
                // compare.
                return true;
        }
    }

    /// <summary>
    /// False for null or another type.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is StateOld<VerificationToken> other && Equals(other, comp);

    /// <summary>
    /// Needs no comparer. It applies the equivalence-relation equality of F# core to the two items
    /// of a matching case.
    /// </summary>
    public bool Equals(StateOld<VerificationToken> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PhoneNumberEntry)this).item, ((PhoneNumberEntry)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Verification)this).item, ((Verification)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Active)this).item, ((Active)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Closed)this).item, ((Closed)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed. False for null or another type; otherwise the typed Equals decides.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is StateOld<VerificationToken> other && Equals(other);
}
