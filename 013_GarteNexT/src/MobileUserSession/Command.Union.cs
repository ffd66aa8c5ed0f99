/*
 * Represents a session command as one of eight cases tagged 0 to 7. Three of them carry a payload:
 * an enter-phone-number command, a verify command over VerificationToken, and an update-token
 * command over Token. The other five carry nothing. Each fieldless case is created once per closed
 * generic type and handed out by both its NewX and get_X methods, while each payload case gets a
 * fresh wrapper per call. Equality, ordering and hashing dispatch on the tag. Different tags
 * decide at once, two fieldless values of one tag are equal and hash to the tag, and payload cases
 * defer to F#'s generic operations on the single wrapped value.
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
/// What a user asks of a sign-in session. Command.execute checks each against the session's state
/// and answers with the event it causes or an ExecutionError.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command<VerificationToken, Token> : IEquatable<Command<VerificationToken, Token>>, IStructuralEquatable, IComparable<Command<VerificationToken, Token>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Ordering follows these numbers, so sorting puts AgreeToTermsAndConditions first and Close
    /// last. Renumbering also needs the literal labels in CompareTo, GetHashCode and Equals, and
    /// each constructor's base argument, changed to match.
    /// </summary>
    public static class Tags
    {
        public const int AgreeToTermsAndConditions = 0;
        public const int EnterPhoneNumber = 1;
        public const int ClearPhoneNumber = 2;
        public const int RefreshVerificationToken = 3;
        public const int Verify = 4;
        public const int UpdateToken = 5;
        public const int RemoveToken = 6;
        public const int Close = 7;
    }

    /// <summary>
    /// Written only by the constructor. Every switch below casts this to the subclass this value
    /// names, so it must agree with the class that set it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Keeps the fields, nested case classes and properties of the open generic type from being
    /// trimmed while this constructor is kept, so reflection still sees all eight cases.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
    [DebuggerNonUserCode]
    internal Command(int _tag)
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
    /// A static readonly field, so each closed type such as Command&lt;A, B&gt; builds its own
    /// instance once during type initialization. Two AgreeToTermsAndConditions values taken from
    /// the factories of one closed type are then the same object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Command<VerificationToken, Token> _unique_AgreeToTermsAndConditions = new AgreeToTermsAndConditions();

    /// <summary>
    /// Returns the cached instance instead of allocating. Case index 0 in the attribute matches the
    /// tag the constructor passes.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command<VerificationToken, Token> NewAgreeToTermsAndConditions() => _unique_AgreeToTermsAndConditions;

    // F# reflection, and so the JSON converter, reads a case without fields through get_<Case>.
    public static Command<VerificationToken, Token> get_AgreeToTermsAndConditions() => _unique_AgreeToTermsAndConditions;

    /// <summary>
    /// Payload cases allocate a new wrapper on each call. Two EnterPhoneNumber values are therefore
    /// distinct objects, yet Equals treats them as equal when their items compare equal.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command<VerificationToken, Token> NewEnterPhoneNumber(EnterPhoneNumberCommand item) => new EnterPhoneNumber(item);

    /// <summary>
    /// Same caching as AgreeToTermsAndConditions; tag 2 has no payload.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Command<VerificationToken, Token> _unique_ClearPhoneNumber = new ClearPhoneNumber();

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command<VerificationToken, Token> NewClearPhoneNumber() => _unique_ClearPhoneNumber;

    /// <summary>
    /// Hands out the same cached instance as NewClearPhoneNumber.
    /// </summary>
    public static Command<VerificationToken, Token> get_ClearPhoneNumber() => _unique_ClearPhoneNumber;

    /// <summary>
    /// Cached per closed type like the other fieldless cases; tag 3.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Command<VerificationToken, Token> _unique_RefreshVerificationToken = new RefreshVerificationToken();

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command<VerificationToken, Token> NewRefreshVerificationToken() => _unique_RefreshVerificationToken;

    public static Command<VerificationToken, Token> get_RefreshVerificationToken() => _unique_RefreshVerificationToken;

    /// <summary>
    /// Index 4 is the case index F# reflection reads, matching the tag set by the Verify
    /// constructor.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Command<VerificationToken, Token> NewVerify(VerifyCommand<VerificationToken> item) => new Verify(item);

    /// <summary>
    /// Index 5, matching the UpdateToken constructor's tag. The payload is typed by Token, not by
    /// VerificationToken.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Command<VerificationToken, Token> NewUpdateToken(UpdateTokenCommand<Token> item) => new UpdateToken(item);

    /// <summary>
    /// Cached instance for tag 6, shared by NewRemoveToken and get_RemoveToken.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Command<VerificationToken, Token> _unique_RemoveToken = new RemoveToken();

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Command<VerificationToken, Token> NewRemoveToken() => _unique_RemoveToken;

    public static Command<VerificationToken, Token> get_RemoveToken() => _unique_RemoveToken;

    /// <summary>
    /// Cached instance for tag 7, the highest tag, so Close sorts after every other command.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Command<VerificationToken, Token> _unique_Close = new Close();

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Command<VerificationToken, Token> NewClose() => _unique_Close;

    public static Command<VerificationToken, Token> get_Close() => _unique_Close;

    /// <summary>
    /// Has no field, so Tag carries all its information. That is why the comparison, hash and
    /// equality switches have no branch for tag 0 and fall to their default.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AgreeToTermsAndConditions : Command<VerificationToken, Token>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal AgreeToTermsAndConditions()
            : base(0)
        {
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class EnterPhoneNumber : Command<VerificationToken, Token>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EnterPhoneNumberCommand item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal EnterPhoneNumber(EnterPhoneNumberCommand item)
            : base(1)
        {
            this.item = item;
        }

        /// <summary>
        /// Marks Item as field 0 of case 1, so F# reflection and the JSON converter can read the
        /// payload by position.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public EnterPhoneNumberCommand Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ClearPhoneNumber : Command<VerificationToken, Token>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal ClearPhoneNumber()
            : base(2)
        {
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RefreshVerificationToken : Command<VerificationToken, Token>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal RefreshVerificationToken()
            : base(3)
        {
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Verify : Command<VerificationToken, Token>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly VerifyCommand<VerificationToken> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal Verify(VerifyCommand<VerificationToken> item)
            : base(4)
        {
            this.item = item;
        }

        /// <summary>
        /// Field 0 of case 4; the index must follow the tag if cases are reordered.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public VerifyCommand<VerificationToken> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class UpdateToken : Command<VerificationToken, Token>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly UpdateTokenCommand<Token> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal UpdateToken(UpdateTokenCommand<Token> item)
            : base(5)
        {
            this.item = item;
        }

        /// <summary>
        /// Field 0 of case 5, matching the tag the UpdateToken constructor passes.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public UpdateTokenCommand<Token> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RemoveToken : Command<VerificationToken, Token>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal RemoveToken()
            : base(6)
        {
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Close : Command<VerificationToken, Token>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal Close()
            : base(7)
        {
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on this class and its cases, using F#'s structured %A
    /// printing.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command<VerificationToken, Token>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Renders the case name and any payload with %A, like the debugger view but with a different
    /// format string.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command<VerificationToken, Token>, string>, Unit, string, string, Command<VerificationToken, Token>>("%+A")).Invoke(this);

    /// <summary>
    /// Passes F#'s generic comparer, so typed, untyped and comparer-taking calls all end in the
    /// three-argument overload.
    /// </summary>
    public int CompareTo(Command<VerificationToken, Token> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-null object that is not a Command of the same type arguments makes the cast throw. A
    /// null passes through and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command<VerificationToken, Token>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Command<VerificationToken, Token>)obj;
        if (other is null) return 1;
        // Different cases order by tag. For example, Verify (4) against EnterPhoneNumber (1) gives
        // 4 - 1 = 3, so Verify sorts after. The widest gap is 7, so the subtraction cannot
        // overflow.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            // Only the three payload cases need a branch; each compares its wrapped value with the
            // caller's comparer.
            case 1:
            {
                var a = (EnterPhoneNumber)this;
                var b = (EnterPhoneNumber)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 4:
            {
                var a = (Verify)this;
                var b = (Verify)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 5:
            {
                var a = (UpdateToken)this;
                var b = (UpdateToken)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Tags 0, 2, 3, 6 and 7 land here when both sides share the tag. They have no fields,
            // so they compare equal.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Only payload cases mix a field hash with their tag; fieldless cases need nothing but the
    /// tag.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        switch (_tag)
        {
            case 1:
            {
                var a = (EnterPhoneNumber)this;
                num = 1;
                // Tag 1 adds (1 << 6) + (1 >> 2) = 64 + 0 = 64 to the item hash and -1640531527.
                // The int additions wrap under C#'s default unchecked arithmetic.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 4:
            {
                var a = (Verify)this;
                num = 4;
                // Tag 4 adds (4 << 6) + (4 >> 2) = 256 + 1 = 257.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 5:
            {
                var a = (UpdateToken)this;
                num = 5;
                // Tag 5 adds (5 << 6) + (5 >> 2) = 320 + 1 = 321.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // Fieldless cases hash to their tag, so Close hashes to 7 and ClearPhoneNumber to
                // 2. This matches Equals, which treats two values of one fieldless tag as equal.
                return _tag;
        }
    }

    /// <summary>
    /// Sealed so no case class can override it; uses F#'s generic equality comparer on the payload.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Command<VerificationToken, Token> obj, IEqualityComparer comp)
    {
        // A null or a tag mismatch returns false before any cast, so the casts of obj below only
        // see the same case class as this.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((EnterPhoneNumber)this).item, ((EnterPhoneNumber)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Verify)this).item, ((Verify)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((UpdateToken)this).item, ((UpdateToken)obj).item);
            // Reached by the five fieldless tags once both sides share a tag; with no fields to
            // compare, they are equal.
            default:
                return true;
        }
    }

    /// <summary>
    /// A null or a value of another type gives false, whereas CompareTo(object) would throw on the
    /// cast.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Command<VerificationToken, Token> other && Equals(other, comp);

    /// <summary>
    /// Same tag check as the comparer overload, but each payload goes to the ER equality intrinsic,
    /// which takes no comparer.
    /// </summary>
    public bool Equals(Command<VerificationToken, Token> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((EnterPhoneNumber)this).item, ((EnterPhoneNumber)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Verify)this).item, ((Verify)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((UpdateToken)this).item, ((UpdateToken)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed; runs a type test, then the typed Equals, so null and foreign types give false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Command<VerificationToken, Token> other && Equals(other);
}
