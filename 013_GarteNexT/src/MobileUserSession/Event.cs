/*
 * Represents a session event as a closed set of eight cases, each a nested subclass that holds one
 * payload and passes a fixed integer tag to the base constructor. Outside this assembly, values
 * are made only through the static New* factories, because every constructor is internal; readers
 * branch on Tag or on the subclass type. Equality, hashing and ordering look at the tag first and
 * then defer to the single payload through FSharp.Core's generic structural helpers. Two events
 * are therefore equal only when they are the same case with equal payloads, and events sort by
 * case number before payload.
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
/// What happened to a sign-in session, in the names the fold State.reducer reads. Command.execute
/// emits them, one per accepted command.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event<VerificationToken, Token> : IEquatable<Event<VerificationToken, Token>>, IStructuralEquatable, IComparable<Event<VerificationToken, Token>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each constant must equal both the base(n) its case passes and its UnionCase index; if they
    /// drift apart, Tag misreports the case and the casts in the switches below throw.
    /// </summary>
    public static class Tags
    {
        public const int TermsAndConditionsAgreed = 0;
        public const int PhoneNumberEntered = 1;
        public const int PhoneNumberCleared = 2;
        public const int VerificationTokenRefreshed = 3;
        public const int Verified = 4;
        public const int TokenUpdated = 5;
        public const int TokenRemoved = 6;
        public const int Closed = 7;
    }

    /// <summary>
    /// The case discriminator, written once by the constructor and never changed; every switch
    /// below relies on it matching the runtime subclass.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal so that only this assembly can add values, which keeps the tag set closed at eight.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Lets callers switch on a Tags constant instead of testing the subclass type; hidden from the
    /// debugger because the DebuggerDisplay text already names the case.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Factories return the base type, so callers hold an Event and learn the case only through Tag
    /// or a type test; this case, PhoneNumberCleared and TokenRemoved carry nothing but an
    /// EventMetadata timestamp.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event<VerificationToken, Token> NewTermsAndConditionsAgreed(EventMetadata item) => new TermsAndConditionsAgreed(item);

    /// <summary>
    /// The payload is the PhoneNumberEnteredEvent that EnterPhoneNumberCommand.toPhoneNumberEntered
    /// builds from the number, the drawn token and the metadata's time.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event<VerificationToken, Token> NewPhoneNumberEntered(PhoneNumberEnteredEvent<VerificationToken> item) => new PhoneNumberEntered(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event<VerificationToken, Token> NewPhoneNumberCleared(EventMetadata item) => new PhoneNumberCleared(item);

    /// <summary>
    /// Carries the VerificationCodeRequestedData generic over the same VerificationToken type as
    /// the event itself.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event<VerificationToken, Token> NewVerificationTokenRefreshed(VerificationCodeRequestedData<VerificationToken> item) => new VerificationTokenRefreshed(item);

    /// <summary>
    /// Verified's payload has no type parameter, unlike the token-carrying cases.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Event<VerificationToken, Token> NewVerified(VerifiedEvent item) => new Verified(item);

    /// <summary>
    /// The only case that uses the Token type parameter.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Event<VerificationToken, Token> NewTokenUpdated(TokenUpdatedEvent<Token> item) => new TokenUpdated(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Event<VerificationToken, Token> NewTokenRemoved(EventMetadata item) => new TokenRemoved(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Event<VerificationToken, Token> NewClosed(ClosedEvent item) => new Closed(item);

    /// <summary>
    /// Each case class fixes its tag through base(n) and adds one read-only payload; the pattern is
    /// the same in all eight, so a new case needs a new class, factory, Tags entry and a branch in
    /// each switch.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TermsAndConditionsAgreed : Event<VerificationToken, Token>
    {
        /// <summary>
        /// Held as a field so the switches below can read it directly after the cast.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EventMetadata item;

        /// <summary>
        /// The tag passed here is 0, matching Tags.TermsAndConditionsAgreed and the factory's
        /// UnionCase index.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal TermsAndConditionsAgreed(EventMetadata item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public EventMetadata Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PhoneNumberEntered : Event<VerificationToken, Token>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PhoneNumberEnteredEvent<VerificationToken> item;

        /// <summary>
        /// Passes tag 1, matching Tags.PhoneNumberEntered.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal PhoneNumberEntered(PhoneNumberEnteredEvent<VerificationToken> item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public PhoneNumberEnteredEvent<VerificationToken> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PhoneNumberCleared : Event<VerificationToken, Token>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EventMetadata item;

        /// <summary>
        /// Passes tag 2 even though the payload type equals that of case 0; only the tag tells
        /// these cases apart in comparisons and hashes.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal PhoneNumberCleared(EventMetadata item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public EventMetadata Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class VerificationTokenRefreshed : Event<VerificationToken, Token>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly VerificationCodeRequestedData<VerificationToken> item;

        /// <summary>
        /// Passes tag 3, matching Tags.VerificationTokenRefreshed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal VerificationTokenRefreshed(VerificationCodeRequestedData<VerificationToken> item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public VerificationCodeRequestedData<VerificationToken> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Verified : Event<VerificationToken, Token>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly VerifiedEvent item;

        /// <summary>
        /// Passes tag 4, matching Tags.Verified.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal Verified(VerifiedEvent item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public VerifiedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TokenUpdated : Event<VerificationToken, Token>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TokenUpdatedEvent<Token> item;

        /// <summary>
        /// Passes tag 5, matching Tags.TokenUpdated.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal TokenUpdated(TokenUpdatedEvent<Token> item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public TokenUpdatedEvent<Token> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TokenRemoved : Event<VerificationToken, Token>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EventMetadata item;

        /// <summary>
        /// Passes tag 6; like cases 0 and 2 its payload is only an EventMetadata.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal TokenRemoved(EventMetadata item)
            : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public EventMetadata Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Closed : Event<VerificationToken, Token>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ClosedEvent item;

        /// <summary>
        /// Passes tag 7, the highest, so Closed events sort after all other cases.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event<,>))]
        [DebuggerNonUserCode]
        internal Closed(ClosedEvent item)
            : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public ClosedEvent Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Called through the DebuggerDisplay attribute; the nq flag shows the formatted string without
    /// surrounding quotes.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<VerificationToken, Token>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// %+A prints the case name and its payload structurally.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event<VerificationToken, Token>, string>, Unit, string, string, Event<VerificationToken, Token>>("%+A")).Invoke(this);

    /// <summary>
    /// Goes through the comparer-taking overload with F#'s generic comparer, so typed and untyped
    /// comparisons agree.
    /// </summary>
    public int CompareTo(Event<VerificationToken, Token> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to a null Event and reaches the overload below, which returns 1; an
    /// object of another type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event<VerificationToken, Token>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast throws for a non-Event argument, so callers must pass events of the same type
        // arguments.
        var other = (Event<VerificationToken, Token>)obj;
        if (other is null) return 1;
        // Different cases order by tag alone, for example Verified (4) against PhoneNumberEntered
        // (1) gives 3, so Verified sorts later; tags span 0 to 7, so the subtraction cannot
        // overflow.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        // Past the tag check both values are the same case, so each pair of casts below is certain
        // to succeed.
        switch (_tag)
        {
            case 0:
            {
                var a = (TermsAndConditionsAgreed)this;
                var b = (TermsAndConditionsAgreed)other;
                // Within one case the order is that of the payloads under comp; two
                // TermsAndConditionsAgreed events order by their timestamps.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 1:
            {
                var a = (PhoneNumberEntered)this;
                var b = (PhoneNumberEntered)other;
                // PhoneNumberEntered events order by their PhoneNumberEnteredEvent payloads.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 2:
            {
                var a = (PhoneNumberCleared)this;
                var b = (PhoneNumberCleared)other;
                // Same payload type as case 0, but only reached when both events are
                // PhoneNumberCleared.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 3:
            {
                var a = (VerificationTokenRefreshed)this;
                var b = (VerificationTokenRefreshed)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 4:
            {
                var a = (Verified)this;
                var b = (Verified)other;
                // Verified events order by their VerifiedEvent payloads.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 5:
            {
                var a = (TokenUpdated)this;
                var b = (TokenUpdated)other;
                // TokenUpdated events order by their TokenUpdatedEvent payloads.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 6:
            {
                var a = (TokenRemoved)this;
                var b = (TokenRemoved)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 7:
            {
                var a = (Closed)this;
                var b = (Closed)other;
                // Closed events order by their ClosedEvent payloads.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            default:
                return 0;
        }
    }

    /// <summary>
    /// Seeds num with the tag before mixing, so equal payloads in different cases, such as a
    /// timestamp under tag 0 and under tag 2, still hash differently.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        switch (_tag)
        {
            case 0:
            {
                var a = (TermsAndConditionsAgreed)this;
                num = 0;
                // For tag 0 the shift term is 0, so the hash is -1640531527 plus the payload hash;
                // the addition wraps on overflow.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 1:
            {
                var a = (PhoneNumberEntered)this;
                num = 1;
                // For tag 1 the shift term is (1 << 6) + (1 >> 2) = 64, so the hash is -1640531527
                // + payload hash + 64.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 2:
            {
                var a = (PhoneNumberCleared)this;
                num = 2;
                // For tag 2 the shift term is 128 + 0 = 128.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 3:
            {
                var a = (VerificationTokenRefreshed)this;
                num = 3;
                // For tag 3 the shift term is 192 + 0 = 192.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 4:
            {
                var a = (Verified)this;
                num = 4;
                // For tag 4 the shift term is 256 + 1 = 257.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 5:
            {
                var a = (TokenUpdated)this;
                num = 5;
                // For tag 5 the shift term is 320 + 1 = 321.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 6:
            {
                var a = (TokenRemoved)this;
                num = 6;
                // For tag 6 the shift term is 384 + 1 = 385.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 7:
            {
                var a = (Closed)this;
                num = 7;
                // For tag 7 the shift term is 448 + 1 = 449.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                return _tag;
        }
    }

    /// <summary>
    /// Sealed so no case can change hashing away from the tag-and-payload rule that Equals also
    /// follows.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The null and tag checks run before any cast, so a different case returns false instead of
    /// throwing.
    /// </summary>
    public bool Equals(Event<VerificationToken, Token> obj, IEqualityComparer comp)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                // The caller's comparer decides payload equality, as structural collections
                // require.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((TermsAndConditionsAgreed)this).item, ((TermsAndConditionsAgreed)obj).item);
            case 1:
                // The PhoneNumberEntered payloads are compared with that same comparer.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PhoneNumberEntered)this).item, ((PhoneNumberEntered)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((PhoneNumberCleared)this).item, ((PhoneNumberCleared)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((VerificationTokenRefreshed)this).item, ((VerificationTokenRefreshed)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Verified)this).item, ((Verified)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((TokenUpdated)this).item, ((TokenUpdated)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((TokenRemoved)this).item, ((TokenRemoved)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Closed)this).item, ((Closed)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// A null or a non-Event argument gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Event<VerificationToken, Token> other && Equals(other, comp);

    /// <summary>
    /// Without a comparer, payloads are matched with FSharp.Core's equivalence-relation form of
    /// generic equality, the form that IEquatable and dictionary users rely on.
    /// </summary>
    public bool Equals(Event<VerificationToken, Token> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                // Same null-then-tag guard as the comparer form, so these casts are also certain
                // to succeed.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((TermsAndConditionsAgreed)this).item, ((TermsAndConditionsAgreed)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PhoneNumberEntered)this).item, ((PhoneNumberEntered)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((PhoneNumberCleared)this).item, ((PhoneNumberCleared)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((VerificationTokenRefreshed)this).item, ((VerificationTokenRefreshed)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Verified)this).item, ((Verified)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((TokenUpdated)this).item, ((TokenUpdated)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((TokenRemoved)this).item, ((TokenRemoved)obj).item);
            case 7:
                // Closed events are equal when their ClosedEvent payloads are equal.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Closed)this).item, ((Closed)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed for the same reason as GetHashCode, so both stay consistent across all eight cases.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Event<VerificationToken, Token> other && Equals(other);
}
