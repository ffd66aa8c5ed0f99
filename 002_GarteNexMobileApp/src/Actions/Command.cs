/*
 * Gathers the commands of ten app panels into one union; each case wraps the Command type of its
 * own panel namespace, such as Chat or Sos. The base class stores the case number in _tag, which
 * each case's constructor sets once. Is* properties, CompareTo, GetHashCode and Equals read the
 * tag first. They hand the payload to the case's CompareFields, HashFields or EqualsFields only
 * when both tags match. Order between different cases follows the numbers in Tags, so Call sorts
 * before every other case and Survey after all of them.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions;

/// <summary>
/// A command from the open panel, tagged with the panel it comes from.
/// </summary>

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers run from Call = 0 to Survey = 9. Each must match the value its case passes to
    /// base, the index in its CompilationMapping and its Is* test, or dispatch and ordering
    /// disagree.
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
    }

    /// <summary>
    /// Never changes after construction; the cases shown set values 0 to 9.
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
    /// Outside the assembly, the factory methods are the way to build a Command, since every
    /// constructor is internal. Each factory passes its item on to the matching case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewCall(global::GarteNex.Mobile.App.Actions.Call.Command item) => new Call(item);

    /// <summary>
    /// Like every Is* property, this compares _tag with a literal rather than testing the subclass
    /// type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCall => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewSos(global::GarteNex.Mobile.App.Actions.Sos.Command item) => new Sos(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSos => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command NewVideoCall(global::GarteNex.Mobile.App.Actions.VideoCall.Command item) => new VideoCall(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsVideoCall => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command NewTermsAndConditions(global::GarteNex.Mobile.App.Actions.TermsAndConditions.Command item) => new TermsAndConditions(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTermsAndConditions => _tag == 3;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Command NewLanguage(global::GarteNex.Mobile.App.Actions.Language.Command item) => new Language(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLanguage => _tag == 4;

    /// <summary>
    /// Chat case, tag 5, which wraps the chat panel's own Command type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Command NewChat(global::GarteNex.Mobile.App.Actions.Chat.Command item) => new Chat(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsChat => _tag == 5;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Command NewAboutUs(global::GarteNex.Mobile.App.Actions.AboutUs.Command item) => new AboutUs(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAboutUs => _tag == 6;

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Command NewInstructions(global::GarteNex.Mobile.App.Actions.Instructions.Command item) => new Instructions(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsInstructions => _tag == 7;

    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static Command NewContactUs(global::GarteNex.Mobile.App.Actions.ContactUs.Command item) => new ContactUs(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsContactUs => _tag == 8;

    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    public static Command NewSurvey(global::GarteNex.Mobile.App.Actions.Survey.Command item) => new Survey(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSurvey => _tag == 9;

    /// <summary>
    /// Debugger text uses the F# %+0.8A format and ToString uses %+A. Both print the case together
    /// with its payload.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Compares with F# generic comparison; a null argument gives 1.
    /// </summary>
    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An argument that is not a Command throws InvalidCastException from the cast, while null
    /// yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Reached only after CompareTo found equal tags. Differing tags decide by subtraction there;
    /// for example, Call (0) against Survey (9) gives -9, and with tags 0 to 9 the difference
    /// cannot overflow. This default of 0 applies only to a case without an override.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    /// <summary>
    /// Default payload hash of 0; every case shown overrides it.
    /// </summary>
    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// Tag mix (tag &lt;&lt; 6) + (tag &gt;&gt; 2). For Chat, tag 5 gives 320 + 1 = 321, and for
    /// Survey, tag 9 gives 576 + 2 = 578, so equal payload hashes in different cases still produce
    /// different totals.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag is checked before EqualsFields, so each override's cast meets its own case type.
    /// </summary>
    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// Comparer-free overload; each case applies F# ER equality to its payload here.
    /// </summary>
    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    /// <summary>
    /// Case 0, wrapping the call panel's command. Its tag mix is (0 &lt;&lt; 6) + (0 &gt;&gt; 2) =
    /// 0, so its hash is the two constants plus the payload hash.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Call : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Call.Command item;

        /// <summary>
        /// base(0) ties this case to Tags.Call and IsCall.
        /// </summary>
        [DebuggerNonUserCode]
        internal Call(global::GarteNex.Mobile.App.Actions.Call.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Actions.Call.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // The cast relies on CompareTo matching tags first. Among the cases shown, only Call
            // uses tag 0.
            var other = (Call)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Call.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // hash is 0 on entry, so the shift terms add nothing and the result is -1640531527
            // plus the item's hash.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Call.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The cast runs only after Equals confirmed tag 0 on both sides.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Call.Command>(comp, item, ((Call)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Call.Command>(item, ((Call)obj).item);
    }

    /// <summary>
    /// Case 1, wrapping the Sos panel's command. Its tag mix is 64 + 0 = 64, because 1 &gt;&gt; 2
    /// is 0.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Sos : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Sos.Command item;

        /// <summary>
        /// base(1) must stay equal to Tags.Sos, since IsSos and the ordering read the tag.
        /// </summary>
        [DebuggerNonUserCode]
        internal Sos(global::GarteNex.Mobile.App.Actions.Sos.Command item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Actions.Sos.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // By tag, Sos sorts after Call and before every other case. Here only the payloads
            // decide.
            var other = (Sos)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Sos.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The same single-field fold as every case: 0 shifted stays 0, so the result is
            // -1640531527 plus the item's hash.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Sos.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Uses the supplied comparer; the overload below uses ER equality.
        /// </summary>
        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Sos.Command>(comp, item, ((Sos)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Sos.Command>(item, ((Sos)obj).item);
    }

    /// <summary>
    /// Case 2, wrapping the VideoCall panel's command. Its tag mix is 128 + 0 = 128.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class VideoCall : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.VideoCall.Command item;

        /// <summary>
        /// base(2) keeps this case in step with Tags.VideoCall and IsVideoCall.
        /// </summary>
        [DebuggerNonUserCode]
        internal VideoCall(global::GarteNex.Mobile.App.Actions.VideoCall.Command item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Actions.VideoCall.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // The cast holds once CompareTo has seen tag 2 on both sides.
            var other = (VideoCall)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // For an item hash h, the result is -1640531527 + h. GetHashCode then adds the
            // constant again and the tag mix of 128.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.Command>(comp, item, ((VideoCall)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.Command>(item, ((VideoCall)obj).item);
    }

    /// <summary>
    /// Case 3, wrapping the terms-and-conditions panel's command. Its tag mix is 192 + 0 = 192,
    /// since 3 &gt;&gt; 2 is 0.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class TermsAndConditions : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.TermsAndConditions.Command item;

        /// <summary>
        /// base(3) keeps this case in step with Tags.TermsAndConditions.
        /// </summary>
        [DebuggerNonUserCode]
        internal TermsAndConditions(global::GarteNex.Mobile.App.Actions.TermsAndConditions.Command item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Actions.TermsAndConditions.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // Only the payload decides here; the tag has already placed this case after VideoCall
            // and before Language.
            var other = (TermsAndConditions)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.TermsAndConditions.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.TermsAndConditions.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.TermsAndConditions.Command>(comp, item, ((TermsAndConditions)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.TermsAndConditions.Command>(item, ((TermsAndConditions)obj).item);
    }

    /// <summary>
    /// Case 4, the first tag where tag &gt;&gt; 2 is not zero: the mix is 256 + 1 = 257.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Language : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Language.Command item;

        /// <summary>
        /// base(4) keeps this case in step with Tags.Language and IsLanguage.
        /// </summary>
        [DebuggerNonUserCode]
        internal Language(global::GarteNex.Mobile.App.Actions.Language.Command item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public global::GarteNex.Mobile.App.Actions.Language.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // The cast holds after CompareTo matched tag 4 on both sides.
            var other = (Language)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Language.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Language.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Language.Command>(comp, item, ((Language)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Language.Command>(item, ((Language)obj).item);
    }

    /// <summary>
    /// Case 5, wrapping the chat panel's command. Its tag mix is 320 + 1 = 321.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Chat : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Chat.Command item;

        /// <summary>
        /// base(5) keeps this case in step with Tags.Chat and IsChat.
        /// </summary>
        [DebuggerNonUserCode]
        internal Chat(global::GarteNex.Mobile.App.Actions.Chat.Command item) : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public global::GarteNex.Mobile.App.Actions.Chat.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // Chat payloads are ordered by F# generic comparison of the chat command itself.
            var other = (Chat)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // If the item hashes to 10, this gives -1640531527 + 10 = -1640531517. GetHashCode
            // then adds -1640531527 and 321 to that value.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Command>(comp, item, ((Chat)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Command>(item, ((Chat)obj).item);
    }

    /// <summary>
    /// Case 6, wrapping the AboutUs panel's command. Its tag mix is 384 + 1 = 385.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class AboutUs : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.AboutUs.Command item;

        /// <summary>
        /// base(6) keeps this case in step with Tags.AboutUs and IsAboutUs.
        /// </summary>
        [DebuggerNonUserCode]
        internal AboutUs(global::GarteNex.Mobile.App.Actions.AboutUs.Command item) : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public global::GarteNex.Mobile.App.Actions.AboutUs.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (AboutUs)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.AboutUs.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.AboutUs.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.AboutUs.Command>(comp, item, ((AboutUs)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.AboutUs.Command>(item, ((AboutUs)obj).item);
    }

    /// <summary>
    /// Case 7, wrapping the Instructions panel's command. Its tag mix is 448 + 1 = 449.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Instructions : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Instructions.Command item;

        /// <summary>
        /// base(7) keeps this case in step with Tags.Instructions and IsInstructions.
        /// </summary>
        [DebuggerNonUserCode]
        internal Instructions(global::GarteNex.Mobile.App.Actions.Instructions.Command item) : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public global::GarteNex.Mobile.App.Actions.Instructions.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Instructions)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Instructions.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Instructions.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Instructions.Command>(comp, item, ((Instructions)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Instructions.Command>(item, ((Instructions)obj).item);
    }

    /// <summary>
    /// Case 8, wrapping the ContactUs panel's command. Its tag mix is 512 + 2 = 514.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class ContactUs : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.ContactUs.Command item;

        /// <summary>
        /// base(8) keeps this case in step with Tags.ContactUs and IsContactUs.
        /// </summary>
        [DebuggerNonUserCode]
        internal ContactUs(global::GarteNex.Mobile.App.Actions.ContactUs.Command item) : base(8)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public global::GarteNex.Mobile.App.Actions.ContactUs.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (ContactUs)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.ContactUs.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.ContactUs.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.ContactUs.Command>(comp, item, ((ContactUs)obj).item);

        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.ContactUs.Command>(item, ((ContactUs)obj).item);
    }

    /// <summary>
    /// Case 9, the highest tag, so any Survey compares greater than every other case. Its tag mix
    /// is 576 + 2 = 578.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Survey : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Survey.Command item;

        /// <summary>
        /// base(9) keeps this case in step with Tags.Survey and IsSurvey.
        /// </summary>
        [DebuggerNonUserCode]
        internal Survey(global::GarteNex.Mobile.App.Actions.Survey.Command item) : base(9)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public global::GarteNex.Mobile.App.Actions.Survey.Command Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            // The cast holds because CompareTo matched tag 9 on both sides before calling this.
            var other = (Survey)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Survey.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Survey.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Survey.Command>(comp, item, ((Survey)obj).item);

        /// <summary>
        /// Equates the survey command payloads with F# ER equality, after Equals has checked the
        /// tags.
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Survey.Command>(item, ((Survey)obj).item);
    }

}
