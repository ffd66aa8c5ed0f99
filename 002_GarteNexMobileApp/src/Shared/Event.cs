/*
 * Wraps every application event in one of eight cases. Seven of them are nested subclasses, each
 * holding one event of a sub-area such as chat or geolocation; Cleared carries nothing and is a
 * single shared instance. Each case fixes its case number through the base constructor. Equality,
 * hashing and ordering check that number first and only then call virtual field hooks, which the
 * payload cases override to hand their item to F# generic equality, hash or comparison. The Chat
 * case carries the Chat.Event that Chat.StateModule.reducer folds into the chat state.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// What happened, by the part of the state it changes.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each number must match the base(...) argument of its case class. These numbers also decide
    /// cross-case ordering: Chat (4) compared with Pages (6) gives -2 whatever the payloads are.
    /// </summary>
    public static class Tags
    {
        public const int T = 0;
        public const int P = 1;
        public const int Authentication = 2;
        public const int MainPage = 3;
        public const int Chat = 4;
        public const int Geolocation = 5;
        public const int Pages = 6;
        public const int Cleared = 7;
    }

    /// <summary>
    /// Set once by the constructor. The downcasts in the field hooks are valid only because this
    /// matches the subclass.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so other assemblies cannot add a case.
    /// </summary>
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Allocates a new T per call. Equal payloads give values that are equal by Equals but not by
    /// reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event NewT(global::GarteNex.Mobile.App.Shared.T.Event item) => new T(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsT => _tag == 0;

    /// <summary>
    /// Fresh P per call, tagged 1.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event NewP(global::GarteNex.Mobile.App.Shared.P.Event item) => new P(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsP => _tag == 1;

    /// <summary>
    /// Fresh Authentication per call, tagged 2.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Event NewAuthentication(global::GarteNex.Mobile.App.Shared.Authentication.Event item) => new Authentication(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAuthentication => _tag == 2;

    /// <summary>
    /// Fresh MainPage per call, tagged 3.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Event NewMainPage(global::GarteNex.Mobile.App.Shared.MainPage.Event item) => new MainPage(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMainPage => _tag == 3;

    /// <summary>
    /// Fresh Chat per call, tagged 4, wrapping the chat event type the chat reducer switches on.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Event NewChat(global::GarteNex.Mobile.App.Shared.Chat.Event item) => new Chat(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsChat => _tag == 4;

    /// <summary>
    /// Fresh Geolocation per call, tagged 5.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Event NewGeolocation(global::GarteNex.Mobile.App.Shared.Geolocation.Event item) => new Geolocation(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGeolocation => _tag == 5;

    /// <summary>
    /// Fresh Pages per call, tagged 6.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Event NewPages(global::GarteNex.Mobile.App.Shared.Pages.Event item) => new Pages(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPages => _tag == 6;

    /// <summary>
    /// The only Cleared instance created here. Because it has no payload, one object serves every
    /// use.
    /// </summary>
    internal static readonly Event _unique_Cleared = new _Cleared();

    /// <summary>
    /// Returns the same object each time, so a reference check identifies Cleared as well as
    /// IsCleared does.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Event Cleared => _unique_Cleared;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCleared => _tag == 7;

    /// <summary>
    /// Renders the value for the DebuggerDisplay attribute through F# structured %A printing.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses F# %A printing, so the case name and its nested payload appear in the text.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Event, string>, Unit, string, string, Event>("%+A")).Invoke(this);

    /// <summary>
    /// F# generic comparer is passed so payloads compare structurally.
    /// </summary>
    public int CompareTo(Event obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Null casts to null and compares as 1. A non-null object of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event)obj);

    /// <summary>
    /// The supplied comparer is forwarded to the payload comparison, unlike the typed overload,
    /// which always uses the generic one.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((Event)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Event obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Base result for a case without fields. Only Cleared relies on it, so two Cleared values
    /// compare as 0.
    /// </summary>
    internal virtual int CompareFields(Event obj, IComparer comp) => 0;

    /// <summary>
    /// Cleared has no payload, so this 0 is its whole field hash.
    /// </summary>
    internal virtual int HashFields(IEqualityComparer comp) => 0;

    /// <summary>
    /// Cleared keeps this, so any two Cleared values are equal once their numbers match.
    /// </summary>
    internal virtual bool EqualsFields(Event obj, IEqualityComparer comp) => true;

    /// <summary>
    /// Same as above for the comparer-free path.
    /// </summary>
    internal virtual bool EqualsFields(Event obj) => true;

    /// <summary>
    /// Adds a case term of (tag &lt;&lt; 6) + (tag &gt;&gt; 2) to the field hash. For Cleared (7)
    /// that is 448 + 1 = 449, giving -1640531527 + 449 = -1640531078.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    /// <summary>
    /// Passes F# generic equality comparer into the payload hash.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Matching case numbers are checked before EqualsFields, which keeps the downcast inside it
    /// valid.
    /// </summary>
    public bool Equals(Event obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    /// <summary>
    /// Null or a non-Event object is unequal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Event other && Equals(other, comp);

    /// <summary>
    /// Backs IEquatable and reaches the payload through the comparer-free hook.
    /// </summary>
    public bool Equals(Event obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    /// <summary>
    /// Routes any Event argument to the typed overload; anything else is unequal.
    /// </summary>
    public override bool Equals(object obj) => obj is Event other && Equals(other);

    /// <summary>
    /// Case 0. Its case term in the hash is 0, so only the payload hash varies.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class T : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.T.Event item;

        [DebuggerNonUserCode]
        internal T(global::GarteNex.Mobile.App.Shared.T.Event item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Shared.T.Event Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            // Safe to cast because the base comparison reaches this only when both case numbers
            // are 0.
            var other = (T)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.Event>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // Starting from 0, the shift term is 0, so the result is -1640531527 plus the payload
            // hash.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.Event>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.Event>(comp, item, ((T)obj).item);

        /// <summary>
        /// Uses F# ER equality directly, with no comparer passed in.
        /// </summary>
        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.T.Event>(item, ((T)obj).item);
    }

    /// <summary>
    /// Case 1, with a case hash term of (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class P : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.P.Event item;

        [DebuggerNonUserCode]
        internal P(global::GarteNex.Mobile.App.Shared.P.Event item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Shared.P.Event Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (P)obj;
            int result;
            // Compares the payloads only; the base has already ruled out different cases.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.P.Event>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // A payload hash of 5 gives -1640531522 before the base adds 64.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.P.Event>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.P.Event>(comp, item, ((P)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.P.Event>(item, ((P)obj).item);
    }

    /// <summary>
    /// Case 2, with a case term of (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 added in GetHashCode.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Authentication : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.Authentication.Event item;

        [DebuggerNonUserCode]
        internal Authentication(global::GarteNex.Mobile.App.Shared.Authentication.Event item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Shared.Authentication.Event Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (Authentication)obj;
            int result;
            // Reached only when both values are Authentication, so the cast holds.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Authentication.Event>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Authentication.Event>(comp, item) + ((hash << 6) + (hash >> 2)));
            // Returns the payload hash offset by -1640531527; the base then mixes in 128.
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Authentication.Event>(comp, item, ((Authentication)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.Authentication.Event>(item, ((Authentication)obj).item);
    }

    /// <summary>
    /// Case 3, with a case term of 192 + 0 = 192.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class MainPage : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.MainPage.Event item;

        [DebuggerNonUserCode]
        internal MainPage(global::GarteNex.Mobile.App.Shared.MainPage.Event item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.Shared.MainPage.Event Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (MainPage)obj;
            int result;
            // Payload comparison using whichever comparer the caller supplied.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.Event>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The shift term is 0 here because hash is still 0 when it is read.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.Event>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.Event>(comp, item, ((MainPage)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.Event>(item, ((MainPage)obj).item);
    }

    /// <summary>
    /// Case 4, with a case term of 256 + 1 = 257. Its item is the event Chat.StateModule.reducer
    /// uses to update the send, location and address commands.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Chat : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.Chat.Event item;

        [DebuggerNonUserCode]
        internal Chat(global::GarteNex.Mobile.App.Shared.Chat.Event item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public global::GarteNex.Mobile.App.Shared.Chat.Event Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (Chat)obj;
            int result;
            // Both sides are Chat at this point, because the case numbers matched first.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Chat.Event>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The payload hash passes through unchanged apart from the -1640531527 offset.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Chat.Event>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Chat.Event>(comp, item, ((Chat)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.Chat.Event>(item, ((Chat)obj).item);
    }

    /// <summary>
    /// Case 5, with a case term of 320 + 1 = 321.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Geolocation : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.Geolocation.Event item;

        [DebuggerNonUserCode]
        internal Geolocation(global::GarteNex.Mobile.App.Shared.Geolocation.Event item) : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public global::GarteNex.Mobile.App.Shared.Geolocation.Event Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (Geolocation)obj;
            int result;
            // The cast holds for the same reason as in the other cases: the base matched the case
            // numbers first.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Geolocation.Event>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Geolocation.Event>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Geolocation.Event>(comp, item, ((Geolocation)obj).item);

        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.Geolocation.Event>(item, ((Geolocation)obj).item);
    }

    /// <summary>
    /// Case 6, with a case term of 384 + 1 = 385. It sorts after every other payload case and
    /// before Cleared.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Pages : Event
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.Pages.Event item;

        [DebuggerNonUserCode]
        internal Pages(global::GarteNex.Mobile.App.Shared.Pages.Event item) : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public global::GarteNex.Mobile.App.Shared.Pages.Event Item => item;

        internal override int CompareFields(Event obj, IComparer comp)
        {
            var other = (Pages)obj;
            int result;
            // Payloads are compared only when both values are Pages.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.Event>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // A payload hash of 0 would give exactly -1640531527 here.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.Event>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Event obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.Event>(comp, item, ((Pages)obj).item);

        /// <summary>
        /// Comparer-free payload equality, used by the IEquatable path.
        /// </summary>
        internal override bool EqualsFields(Event obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.Event>(item, ((Pages)obj).item);
    }

    /// <summary>
    /// Case 7, with no payload and no overrides. The base hooks make every Cleared value equal,
    /// compare as 0 and hash to -1640531078.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _Cleared : Event
    {
        /// <summary>
        /// Internal and called only by the shared _unique_Cleared field in the shown code.
        /// </summary>
        [DebuggerNonUserCode]
        internal _Cleared() : base(7)
        {
        }
    }
}
