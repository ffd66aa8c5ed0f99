/*
 * Describes which panel is open over the page as one of eleven cases, each wrapping the view type
 * of a single action. The cases run from a call, SOS or video call to menu panels such as
 * language, chat, survey and settings. An integer tag set by each case's constructor picks the
 * case; callers build values with the New factories and branch on Tag or the Is properties. The
 * base class handles null, the tag and the final hash mixing. Each case supplies the comparison,
 * hash and equality of its own payload once the tags match. All fields are read-only after
 * construction.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions;

/// <summary>
/// The panel open over the page: the progress of a call, an SOS or a video call, or one of the
/// panels of the actions menu, each with its own view.
/// </summary>

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers 0 to 10; each must equal the number its case passes to the base constructor and
    /// the number its Is property tests. Because ordering subtracts tags, this list is also the
    /// sort order: Call sorts first and Settings last. Renumbering therefore changes how sorted
    /// collections of views are arranged.
    /// </summary>
    public static class Tags
    {
        public const int Call = 0;
        public const int Sos = 1;
        public const int VideoCall = 2;
        public const int TermsAndConditions = 3;
        public const int Language = 4;
        public const int Chat = 5;
        public const int AboutUs = 6;
        public const int Instructions = 7;
        public const int ContactUs = 8;
        public const int Survey = 9;
        public const int Settings = 10;
    }

    /// <summary>
    /// Read-only case number; the base methods compare it on both sides directly, without a type
    /// test.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so cases can be declared only inside this assembly; each nested case calls it with
    /// its fixed number.
    /// </summary>
    [DebuggerNonUserCode]
    internal View(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each factory returns a fresh wrapper around the given action view, so two values made from
    /// equal views are equal but not the same object; compare them with Equals, not by reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static View NewCall(global::GarteNex.Mobile.App.Actions.Call.View item) => new Call(item);

    /// <summary>
    /// Reads only the stored tag; the other Is properties below work the same way with their own
    /// numbers.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCall => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static View NewSos(global::GarteNex.Mobile.App.Actions.Sos.View item) => new Sos(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSos => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static View NewVideoCall(global::GarteNex.Mobile.App.Actions.VideoCall.View item) => new VideoCall(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsVideoCall => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static View NewTermsAndConditions(global::GarteNex.Mobile.App.Actions.TermsAndConditions.View item) => new TermsAndConditions(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTermsAndConditions => _tag == 3;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static View NewLanguage(global::GarteNex.Mobile.App.Actions.Language.View item) => new Language(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLanguage => _tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static View NewChat(global::GarteNex.Mobile.App.Actions.Chat.View item) => new Chat(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsChat => _tag == 5;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static View NewAboutUs(global::GarteNex.Mobile.App.Actions.AboutUs.View item) => new AboutUs(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAboutUs => _tag == 6;

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static View NewInstructions(global::GarteNex.Mobile.App.Actions.Instructions.View item) => new Instructions(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsInstructions => _tag == 7;

    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static View NewContactUs(global::GarteNex.Mobile.App.Actions.ContactUs.View item) => new ContactUs(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsContactUs => _tag == 8;

    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    public static View NewSurvey(global::GarteNex.Mobile.App.Actions.Survey.View item) => new Survey(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSurvey => _tag == 9;

    [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
    public static View NewSettings(global::GarteNex.Mobile.App.Actions.Settings.View item) => new Settings(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSettings => _tag == 10;

    /// <summary>
    /// Feeds the DebuggerDisplay attribute on this type and on every case; nq shows the text
    /// without quotes.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Prints the case name and its payload with F# structured formatting, nested views included.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Delegates to the private overload with F#'s generic comparer, which passes it on to the
    /// payload comparison.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to null and returns 1; any non-View argument throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    /// <summary>
    /// The caller's comparer is used only for payloads; the tag difference needs none.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(View obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Fallbacks used only by a case that does not override. All eleven cases here override this
    /// and the three members below, so none of them ties on payload by default.
    /// </summary>
    internal virtual int CompareFields(View obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(View obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(View obj) => true;

    /// <summary>
    /// The tag term (tag&lt;&lt;6)+(tag&gt;&gt;2) is 0 for Call, 64 for Sos and 640 + 2 = 642 for
    /// Settings. It shifts otherwise equal payload hashes apart by case, and the constant is added
    /// once more on top of HashFields.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Matching tags first means each case's EqualsFields receives only an argument of its own case
    /// before it casts.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    /// <summary>
    /// Non-View arguments, null included, give false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Comparer-free path behind IEquatable and Equals(object): same tag check, then the case's own
    /// EqualsFields(View).
    /// </summary>
    public bool Equals(View obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is View other && Equals(other);

    /// <summary>
    /// Case 0, the progress of an ordinary call; it sorts before every other case.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Call : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Call.View item;

        /// <summary>
        /// Passes 0, matching Tags.Call and IsCall, so its tag term in GetHashCode is 0.
        /// </summary>
        [DebuggerNonUserCode]
        internal Call(global::GarteNex.Mobile.App.Actions.Call.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Actions.Call.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (Call)obj;
            // Reached only when the other view is also a Call, since the cast above follows the
            // base's tag check; the payload's own ordering decides.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Call.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // hash is still 0, so the shifted terms vanish and this reduces to the constant plus
            // the payload hash.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Call.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Call.View>(comp, item, ((Call)obj).item);

        /// <summary>
        /// Comparer-free payload equality, used once Equals(View) has matched tag 0 on both sides.
        /// </summary>
        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Call.View>(item, ((Call)obj).item);
    }

    /// <summary>
    /// Case 1, the progress of an SOS; it sorts after Call and before VideoCall.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Sos : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Sos.View item;

        /// <summary>
        /// Passes 1; GetHashCode then adds a tag term of (1&lt;&lt;6)+(1&gt;&gt;2) = 64 + 0 = 64.
        /// </summary>
        [DebuggerNonUserCode]
        internal Sos(global::GarteNex.Mobile.App.Actions.Sos.View item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Actions.Sos.View Item => item;

        /// <summary>
        /// Against a Call the base returns 1 - 0 = 1 without reaching here; only two Sos views get
        /// this far.
        /// </summary>
        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (Sos)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Sos.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Sos.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Payload equality with the caller's comparer, after the base has matched tag 1.
        /// </summary>
        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Sos.View>(comp, item, ((Sos)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Sos.View>(item, ((Sos)obj).item);
    }

    /// <summary>
    /// Case 2, wrapping the video-call union, which is itself split into Calling and InCall cases.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class VideoCall : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.VideoCall.View item;

        /// <summary>
        /// Passes 2; tag term (2&lt;&lt;6)+(2&gt;&gt;2) = 128 + 0 = 128.
        /// </summary>
        [DebuggerNonUserCode]
        internal VideoCall(global::GarteNex.Mobile.App.Actions.VideoCall.View item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Actions.VideoCall.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (VideoCall)obj;
            // Defers to the video-call union, which compares its own tags first, so within this
            // case a view still calling sorts before one in call.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.View>(comp, item, ((VideoCall)obj).item);

        /// <summary>
        /// Comparer-free equality, reached only after both tags were 2.
        /// </summary>
        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.View>(item, ((VideoCall)obj).item);
    }

    /// <summary>
    /// Case 3 and the first of the actions-menu panels; numbers from here to 10 follow the order of
    /// the Tags list.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class TermsAndConditions : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.TermsAndConditions.View item;

        /// <summary>
        /// Passes 3; tag term (3&lt;&lt;6)+(3&gt;&gt;2) = 192 + 0 = 192.
        /// </summary>
        [DebuggerNonUserCode]
        internal TermsAndConditions(global::GarteNex.Mobile.App.Actions.TermsAndConditions.View item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Actions.TermsAndConditions.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            // Against Language (4) the base returns 3 - 4 = -1, so this is only reached for two
            // terms views.
            var other = (TermsAndConditions)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.TermsAndConditions.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Constant plus payload hash, as the shift term is 0 on the first step.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.TermsAndConditions.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.TermsAndConditions.View>(comp, item, ((TermsAndConditions)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.TermsAndConditions.View>(item, ((TermsAndConditions)obj).item);
    }

    /// <summary>
    /// Case 4, wrapping the view of the language panel.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Language : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Language.View item;

        /// <summary>
        /// Passes 4; tag term (4&lt;&lt;6)+(4&gt;&gt;2) = 256 + 1 = 257, the first case where the
        /// right shift adds to the hash.
        /// </summary>
        [DebuggerNonUserCode]
        internal Language(global::GarteNex.Mobile.App.Actions.Language.View item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public global::GarteNex.Mobile.App.Actions.Language.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (Language)obj;
            // Ordering inside this case comes entirely from the language view's own comparison.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Language.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Language.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The comparer given to Equals is passed straight to the language view.
        /// </summary>
        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Language.View>(comp, item, ((Language)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Language.View>(item, ((Language)obj).item);
    }

    /// <summary>
    /// Case 5, wrapping the view of the chat panel.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Chat : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Chat.View item;

        /// <summary>
        /// Passes 5; tag term (5&lt;&lt;6)+(5&gt;&gt;2) = 320 + 1 = 321.
        /// </summary>
        [DebuggerNonUserCode]
        internal Chat(global::GarteNex.Mobile.App.Actions.Chat.View item) : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public global::GarteNex.Mobile.App.Actions.Chat.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            // Against Sos (1) the base has already returned 5 - 1 = 4; only the sign of such
            // results carries meaning, not the size.
            var other = (Chat)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.View>(comp, item, ((Chat)obj).item);

        /// <summary>
        /// Comparer-free equality of the chat views once both tags were 5.
        /// </summary>
        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.View>(item, ((Chat)obj).item);
    }

    /// <summary>
    /// Case 6, wrapping the view of the about-us panel.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class AboutUs : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.AboutUs.View item;

        /// <summary>
        /// Passes 6; tag term (6&lt;&lt;6)+(6&gt;&gt;2) = 384 + 1 = 385.
        /// </summary>
        [DebuggerNonUserCode]
        internal AboutUs(global::GarteNex.Mobile.App.Actions.AboutUs.View item) : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public global::GarteNex.Mobile.App.Actions.AboutUs.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (AboutUs)obj;
            // Two about-us views order by their payload; against any other case the tag difference
            // has already decided.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.AboutUs.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Constant plus the about-us view's hash; the base adds the constant and 385 on top.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.AboutUs.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.AboutUs.View>(comp, item, ((AboutUs)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.AboutUs.View>(item, ((AboutUs)obj).item);
    }

    /// <summary>
    /// Case 7, wrapping the view of the instructions panel.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Instructions : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Instructions.View item;

        /// <summary>
        /// Passes 7; tag term (7&lt;&lt;6)+(7&gt;&gt;2) = 448 + 1 = 449.
        /// </summary>
        [DebuggerNonUserCode]
        internal Instructions(global::GarteNex.Mobile.App.Actions.Instructions.View item) : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public global::GarteNex.Mobile.App.Actions.Instructions.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            // The cast follows the base's tag check, and only this case sets tag 7, so obj is an
            // Instructions here when called from CompareTo.
            var other = (Instructions)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Instructions.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Instructions.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Equality of the two instructions views under the caller's comparer.
        /// </summary>
        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Instructions.View>(comp, item, ((Instructions)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Instructions.View>(item, ((Instructions)obj).item);
    }

    /// <summary>
    /// Case 8, wrapping the view of the contact-us panel.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class ContactUs : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.ContactUs.View item;

        /// <summary>
        /// Passes 8; tag term (8&lt;&lt;6)+(8&gt;&gt;2) = 512 + 2 = 514.
        /// </summary>
        [DebuggerNonUserCode]
        internal ContactUs(global::GarteNex.Mobile.App.Actions.ContactUs.View item) : base(8)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public global::GarteNex.Mobile.App.Actions.ContactUs.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (ContactUs)obj;
            // Compared against Call the base returns 8 - 0 = 8, so a contact-us view sorts after a
            // call; this line runs only for two contact-us views.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.ContactUs.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.ContactUs.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.ContactUs.View>(comp, item, ((ContactUs)obj).item);

        /// <summary>
        /// Comparer-free equality, reached only after both tags were 8.
        /// </summary>
        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.ContactUs.View>(item, ((ContactUs)obj).item);
    }

    /// <summary>
    /// Case 9, wrapping the view of the survey panel.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Survey : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Survey.View item;

        /// <summary>
        /// Passes 9; tag term (9&lt;&lt;6)+(9&gt;&gt;2) = 576 + 2 = 578.
        /// </summary>
        [DebuggerNonUserCode]
        internal Survey(global::GarteNex.Mobile.App.Actions.Survey.View item) : base(9)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public global::GarteNex.Mobile.App.Actions.Survey.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (Survey)obj;
            // The survey view's own ordering decides between two survey panels.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Survey.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Constant plus the survey view's hash; the shift term is 0 on this single step.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Survey.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The caller's comparer reaches the survey view unchanged.
        /// </summary>
        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Survey.View>(comp, item, ((Survey)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Survey.View>(item, ((Survey)obj).item);
    }

    /// <summary>
    /// Case 10, the last tag, so a settings view sorts after every other case.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Settings : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Settings.View item;

        /// <summary>
        /// Passes 10; tag term (10&lt;&lt;6)+(10&gt;&gt;2) = 640 + 2 = 642.
        /// </summary>
        [DebuggerNonUserCode]
        internal Settings(global::GarteNex.Mobile.App.Actions.Settings.View item) : base(10)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        public global::GarteNex.Mobile.App.Actions.Settings.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (Settings)obj;
            // Against Call the base returns 10 - 0 = 10; only two settings views compare their
            // payloads here.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Settings.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Constant plus the settings view's hash; GetHashCode then adds the constant and 642.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Settings.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Settings.View>(comp, item, ((Settings)obj).item);

        /// <summary>
        /// Comparer-free equality of the two settings views, the last case's counterpart of the
        /// overloads above.
        /// </summary>
        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Settings.View>(item, ((Settings)obj).item);
    }

}
