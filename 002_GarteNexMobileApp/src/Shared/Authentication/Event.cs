/*
 * Carries one command event of a sign-in session as a closed union of six cases, one per command.
 * Each case holds an Identified value over MobileUserSession.Key and a CommandEvent typed by that
 * command's Request, string and Response. The abstract Event keeps the integer tag. Every
 * equality, hash and ordering method checks the tag first and only then calls the virtual
 * CompareFields, HashFields or EqualsFields that the matching nested case overrides. Values come
 * from the static New… factories because the constructors are internal. Callers branch on Tag or
 * an Is… property before reading Item.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;

namespace GarteNex.Mobile.App.Shared.Authentication;

/// <summary>
/// A step of a sign-in command of one session: submitted, completed or crashed.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Names the tag values so callers can switch on Tag. Each constant must stay equal to the
    /// number its case passes to base(...) and to its UnionCase mapping index, because case tests,
    /// ordering and hashing all use these numbers.
    /// </summary>
    public static class Tags
    {
        /// <summary>
        /// The lowest tag, so an AgreeToTermsAndConditionsCommand event sorts before an event of
        /// any other case, whatever the payloads hold.
        /// </summary>
        public const int AgreeToTermsAndConditionsCommand = 0;
        public const int EnterPhoneNumberCommand = 1;
        public const int ClearPhoneNumberCommand = 2;
        public const int RefreshVerificationTokenCommand = 3;
        public const int VerifyCommand = 4;
        /// <summary>
        /// The highest tag, so CloseCommand events sort after every other case.
        /// </summary>
        public const int CloseCommand = 5;
    }

    /// <summary>
    /// The case discriminator, 0 through 5, fixed at construction. It decides the Is… tests, the
    /// first step of ordering and part of the hash.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside this assembly cannot derive from Event and obtains values through
    /// the New… factories.
    /// </summary>
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Read this, or one of the Is… properties, before casting to a nested case to reach Item.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each New… factory wraps its payload in the matching nested case, whose constructor sets the
    /// tag, and returns it typed as Event.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewAgreeToTermsAndConditionsCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>> item) => new AgreeToTermsAndConditionsCommand(item);

    /// <summary>
    /// Each Is… property compares the stored tag with its own case's literal, so for tags 0 to 5
    /// exactly one of them is true.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAgreeToTermsAndConditionsCommand => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewEnterPhoneNumberCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>> item) => new EnterPhoneNumberCommand(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEnterPhoneNumberCommand => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewClearPhoneNumberCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>> item) => new ClearPhoneNumberCommand(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsClearPhoneNumberCommand => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event NewRefreshVerificationTokenCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>> item) => new RefreshVerificationTokenCommand(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRefreshVerificationTokenCommand => _tag == 3;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Event NewVerifyCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>> item) => new VerifyCommand(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsVerifyCommand => _tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Event NewCloseCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>> item) => new CloseCommand(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCloseCommand => _tag == 5;

    /// <summary>
    /// The text the debugger shows through the DebuggerDisplay attribute on Event and on each case.
    /// It uses F# printf structured formatting of the case and its payload.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats the case name and its payload with F# printf's %A structured formatting.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    public int CompareTo(Event obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException for a non-null object that is not an Event; null passes
    /// through and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    /// <summary>
    /// Across cases, ordering reduces to tag subtraction. A VerifyCommand (tag 4) against an
    /// EnterPhoneNumberCommand (tag 1) returns 4 - 1 = 3, and the payloads are never read. With
    /// tags 0 to 5 the difference stays between -5 and 5.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((Event)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Event obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// The default of 0 is only a fallback, since each of the six cases overrides it. Each override
    /// casts obj to its own type, which holds because the tag check has already proved obj is the
    /// same case.
    /// </summary>
    internal virtual int CompareFields(Event obj, IComparer comp) => 0;

    /// <summary>
    /// A payload hash of 0 as fallback; every case overrides it with the hash of its Item.
    /// </summary>
    internal virtual int HashFields(IEqualityComparer comp) => 0;

    /// <summary>
    /// Equals calls this only after the tags match, which is what lets each override cast obj to
    /// its own case.
    /// </summary>
    internal virtual bool EqualsFields(Event obj, IEqualityComparer comp) => true;

    /// <summary>
    /// The counterpart used by Equals(Event), which passes no comparer; every case overrides both
    /// overloads.
    /// </summary>
    internal virtual bool EqualsFields(Event obj) => true;

    /// <summary>
    /// Mixes the payload hash with a tag term. For VerifyCommand (tag 4) the term is (4 &lt;&lt; 6)
    /// + (4 &gt;&gt; 2) = 256 + 1 = 257, so the hash is -1640531527 + HashFields + 257; for tag 0
    /// the term is 0. Equal events have equal tags and payloads, so they hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    /// <summary>
    /// Hashes with FSharp.Core's GenericEqualityComparer when no comparer is supplied.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equal only when obj is non-null, the tags match and the payloads are equal under comp. The
    /// tag test comes first, so EqualsFields is never given another case.
    /// </summary>
    public bool Equals(Event obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    /// <summary>
    /// Null or a non-Event object gives false, not an exception.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    /// <summary>
    /// The same tag-then-payload check as the comparer overload, using the comparer-free
    /// EqualsFields.
    /// </summary>
    public bool Equals(Event obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Event other && Equals(other);

    /// <summary>
    /// The case for tag 0. Its constructor fixes the tag, and its overrides read the payload of
    /// another instance of this same case.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class AgreeToTermsAndConditionsCommand : Event
    {
        /// <summary>
        /// The only payload of this case, readonly and set once by the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>> item;

        /// <summary>
        /// Passes 0 to the base, matching Tags.AgreeToTermsAndConditionsCommand and
        /// IsAgreeToTermsAndConditionsCommand.
        /// </summary>
        [DebuggerNonUserCode]
        internal AgreeToTermsAndConditionsCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>> item) : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// Exposes the payload; the mapping attribute marks it as field 0 of union case 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>> Item => item;

        /// <summary>
        /// The cast is valid because the base CompareTo calls this only after both tags equal 0.
        /// The result is the payload comparison under comp, with its sign unchanged.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (AgreeToTermsAndConditionsCommand)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>>>(comp, item, other.item);
        }

        /// <summary>
        /// Since hash starts at 0 the shift terms vanish, so the result is the payload hash plus
        /// -1640531527. A payload hash of 100 gives -1640531427, which GetHashCode then combines
        /// with the tag term 0.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Compares the two payloads with the caller's comparer; the cast holds because Equals
        /// checked the tags first.
        /// </summary>
        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>>>(comp, item, ((AgreeToTermsAndConditionsCommand)obj).item);

        /// <summary>
        /// Payload equality without a comparer, through FSharp.Core's default generic equality.
        /// </summary>
        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>>>(item, ((AgreeToTermsAndConditionsCommand)obj).item);
    }

    /// <summary>
    /// The case for tag 1, built by NewEnterPhoneNumberCommand. Its overrides mirror those of the
    /// tag-0 case but cast to this type.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class EnterPhoneNumberCommand : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>> item;

        /// <summary>
        /// Passes 1 to the base. Changing it without also changing Tags.EnterPhoneNumberCommand and
        /// IsEnterPhoneNumberCommand would break the case tests and the ordering.
        /// </summary>
        [DebuggerNonUserCode]
        internal EnterPhoneNumberCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>> item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>> Item => item;

        /// <summary>
        /// Reached only when both events have tag 1, so the cast succeeds; two such events order by
        /// their payloads alone.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (EnterPhoneNumberCommand)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>>>(comp, item, other.item);
        }

        /// <summary>
        /// Returns the payload hash plus -1640531527. GetHashCode then adds the tag term (1
        /// &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 + 0 = 64.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Payload equality under the caller's comparer, reached only after both tags are 1.
        /// </summary>
        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>>>(comp, item, ((EnterPhoneNumberCommand)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>>>(item, ((EnterPhoneNumberCommand)obj).item);
    }

    /// <summary>
    /// The case for tag 2, built by NewClearPhoneNumberCommand. It sorts after the
    /// enter-phone-number case and before the refresh case.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class ClearPhoneNumberCommand : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>> item;

        /// <summary>
        /// Passes 2 to the base, in step with Tags.ClearPhoneNumberCommand and
        /// IsClearPhoneNumberCommand.
        /// </summary>
        [DebuggerNonUserCode]
        internal ClearPhoneNumberCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>> item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>> Item => item;

        /// <summary>
        /// The base ordering has already matched the tags, so two events of this case order by
        /// their payloads alone.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (ClearPhoneNumberCommand)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>>>(comp, item, other.item);
        }

        /// <summary>
        /// Returns the payload hash plus -1640531527. GetHashCode adds the tag term (2 &lt;&lt; 6)
        /// + (2 &gt;&gt; 2) = 128 + 0 = 128.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>>>(comp, item, ((ClearPhoneNumberCommand)obj).item);

        /// <summary>
        /// Cast is safe because Equals(Event) has already confirmed that tag 2 matches on both
        /// sides.
        /// </summary>
        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>>>(item, ((ClearPhoneNumberCommand)obj).item);
    }

    /// <summary>
    /// The case for tag 3, built by NewRefreshVerificationTokenCommand.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class RefreshVerificationTokenCommand : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>> item;

        /// <summary>
        /// Passes 3 to the base, matching Tags.RefreshVerificationTokenCommand and
        /// IsRefreshVerificationTokenCommand.
        /// </summary>
        [DebuggerNonUserCode]
        internal RefreshVerificationTokenCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>> item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>> Item => item;

        /// <summary>
        /// Reached only when both events have tag 3. The sign of the payload comparison becomes the
        /// event ordering.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (RefreshVerificationTokenCommand)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>>>(comp, item, other.item);
        }

        /// <summary>
        /// Payload hash plus -1640531527. The tag term GetHashCode adds is (3 &lt;&lt; 6) + (3
        /// &gt;&gt; 2) = 192 + 0 = 192.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Uses the caller's comparer on the payloads of two tag-3 events.
        /// </summary>
        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>>>(comp, item, ((RefreshVerificationTokenCommand)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>>>(item, ((RefreshVerificationTokenCommand)obj).item);
    }

    /// <summary>
    /// The case for tag 4, built by NewVerifyCommand. It sorts after every case except
    /// CloseCommand.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class VerifyCommand : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>> item;

        /// <summary>
        /// Passes 4 to the base, in step with Tags.VerifyCommand and IsVerifyCommand.
        /// </summary>
        [DebuggerNonUserCode]
        internal VerifyCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>> item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>> Item => item;

        /// <summary>
        /// Both events carry tag 4 here, so the cast cannot fail, and their payloads alone decide
        /// the order.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (VerifyCommand)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>>>(comp, item, other.item);
        }

        /// <summary>
        /// Payload hash plus -1640531527. GetHashCode adds the tag term 257, as traced on the base
        /// method.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Compares the payloads under the caller's comparer once the tags have matched.
        /// </summary>
        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>>>(comp, item, ((VerifyCommand)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>>>(item, ((VerifyCommand)obj).item);
    }

    /// <summary>
    /// The case for tag 5, the highest, built by NewCloseCommand.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class CloseCommand : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>> item;

        /// <summary>
        /// Passes 5 to the base, matching Tags.CloseCommand and IsCloseCommand.
        /// </summary>
        [DebuggerNonUserCode]
        internal CloseCommand(Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>> item) : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>> Item => item;

        /// <summary>
        /// Only two tag-5 events reach this, so the cast holds and their payloads decide the order.
        /// </summary>
        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (CloseCommand)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>>>(comp, item, other.item);
        }

        /// <summary>
        /// Payload hash plus -1640531527. GetHashCode adds the tag term (5 &lt;&lt; 6) + (5
        /// &gt;&gt; 2) = 320 + 1 = 321.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Payload equality under the caller's comparer, after Equals has matched tag 5.
        /// </summary>
        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>>>(comp, item, ((CloseCommand)obj).item);

        /// <summary>
        /// The comparer-free payload equality that Equals(Event) uses for this case.
        /// </summary>
        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Identified<GarteNex.Shared.MobileUserSession.Key, CommandEvent<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>>>(item, ((CloseCommand)obj).item);
    }
}
