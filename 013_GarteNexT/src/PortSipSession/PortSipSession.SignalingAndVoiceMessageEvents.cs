/*
 * Defines three immutable value records for events: a received signaling message, a sent signaling
 * message, and a waiting voice-message notice. Each one carries a DateTimeOffset time. Each struct
 * has F#-style structural equality, ordering and hashing. Comparison walks the fields in
 * declaration order, and the first nonzero result decides. Hashing folds the fields in reverse
 * order through a shift-and-add mixing step. ToString uses the F# "%+A" printer, so text output
 * comes from FSharp.Core rather than from this code.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession {
    /// <summary>
    /// Holds a session id, the signaling text and a time. All fields are readonly and are set only
    /// by the constructor. A default instance has sessionId 0, null signaling and
    /// default(DateTimeOffset).
    /// </summary>
    [Serializable]
    public readonly struct ReceivedSignalingEvent : IEquatable<ReceivedSignalingEvent>, IStructuralEquatable, IComparable<ReceivedSignalingEvent>, IComparable, IStructuralComparable {
        /// <summary>
        /// Field order sets comparison priority: sessionId first, then signaling, then time.
        /// </summary>
        internal readonly int sessionId;
        /// <summary>
        /// May be null. Comparison treats null as lower than any non-null string, equality treats
        /// two nulls as equal, and hashing uses 0 for null.
        /// </summary>
        internal readonly string signaling;
        internal readonly DateTimeOffset time;
        /// <summary>
        /// SessionId の値を返します。
        /// </summary>
        public int SessionId {
            [DebuggerNonUserCode]
            get {
                return sessionId;
            }
        }
        /// <summary>
        /// Signaling の値を返します。
        /// </summary>
        public string Signaling {
            [DebuggerNonUserCode]
            get {
                return signaling;
            }
        }
        /// <summary>
        /// Time の値を返します。
        /// </summary>
        public DateTimeOffset Time {
            [DebuggerNonUserCode]
            get {
                return time;
            }
        }
        /// <summary>
        /// Keeps every field and property of this type from being removed by trimming, so
        /// reflection-based code such as the "%+A" printer in ToString can still read them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ReceivedSignalingEvent))]
        public ReceivedSignalingEvent(int sessionId, string signaling, DateTimeOffset time) {
            this.sessionId = sessionId;
            this.signaling = signaling;
            this.time = time;
        }
        /// <summary>
        /// The output layout is decided by FSharp.Core's structured printer, so callers should not
        /// parse it.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReceivedSignalingEvent, string>, Unit, string, string, ReceivedSignalingEvent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Lexicographic order: sessionId, then an ordinal (code-unit, culture-free) string
        /// compare, then time. Example: (1,"B",t) sorts before (2,"A",t) because 1&lt;2 decides
        /// before signaling is read. Only the sign of the result is meaningful.
        /// </summary>
        public int CompareTo(ReceivedSignalingEvent obj) {
            ref readonly ReceivedSignalingEvent obj2 = ref obj;
            int num = sessionId.CompareTo(obj2.sessionId);
            // A nonzero result for this field is returned at once; only a tie falls through to the
            // next field.
            if (num < 0)
                return num;
            if (num > 0)
                return num;
            int num2 = string.CompareOrdinal(signaling, obj2.signaling);
            if (num2 < 0)
                return num2;
            if (num2 > 0)
                return num2;
            // DateTimeOffset compares by UTC instant, so 10:00+00:00 and 19:00+09:00 tie.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, time, obj2.time);
        }
        /// <summary>
        /// Unboxes without a type check. A null argument or one of another type throws instead of
        /// returning a value.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((ReceivedSignalingEvent)obj);
        }
        /// <summary>
        /// Uses the same field order as the typed CompareTo, but the supplied comparer is applied
        /// only to time. sessionId and signaling are compared directly and ignore comp.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            ReceivedSignalingEvent obj2 = (ReceivedSignalingEvent)obj;
            ref readonly ReceivedSignalingEvent obj3 = ref obj2;
            int num = sessionId.CompareTo(obj3.sessionId);
            if (num < 0)
                return num;
            if (num > 0)
                return num;
            int num2 = string.CompareOrdinal(signaling, obj3.signaling);
            if (num2 < 0)
                return num2;
            if (num2 > 0)
                return num2;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, obj3.time);
        }
        /// <summary>
        /// Folds fields in reverse declaration order: time, signaling, sessionId. Each step
        /// computes num = -1640531527 + (fieldHash + (num&lt;&lt;6) + (num&gt;&gt;2)) in unchecked
        /// int arithmetic, so overflow wraps. On the first step num is 0, which gives -1640531527 +
        /// timeHash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
            // Uses string.GetHashCode rather than comp, so a custom comparer changes only the time
            // contribution.
            num = -1640531527 + ((signaling == null ? 0 : signaling.GetHashCode()) + ((num << 6) + (num >> 2)));
            // The int sessionId is added directly as its own hash.
            num = -1640531527 + (sessionId + ((num << 6) + (num >> 2)));
            return num;
        }
        /// <summary>
        /// Uses F#'s generic equality comparer, so this hash agrees with the parameterless Equals.
        /// </summary>
        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Requires all three fields to match. The &amp;&amp; chain short-circuits, so time is
        /// checked only after sessionId and the ordinal string match succeed.
        /// </summary>
        public bool Equals(ReceivedSignalingEvent obj, IEqualityComparer comp) {
            ref readonly ReceivedSignalingEvent obj2 = ref obj;
            return (sessionId == obj2.sessionId && string.Equals(signaling, obj2.signaling)) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj2.time);
        }
        /// <summary>
        /// Returns false for null or any other type and never throws, unlike CompareTo(object).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            object obj2 = obj;
            if (obj2 is ReceivedSignalingEvent obj3)
                return Equals(obj3, comp);
            return false;
        }
        /// <summary>
        /// Unlike the overload above, time is checked with F#'s built-in equality rather than a
        /// supplied comparer. DateTimeOffset equality compares UTC instants, so the same moment
        /// written with different offsets counts as equal.
        /// </summary>
        public bool Equals(ReceivedSignalingEvent obj) {
            ref readonly ReceivedSignalingEvent obj2 = ref obj;
            return (sessionId == obj2.sessionId && string.Equals(signaling, obj2.signaling)) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj2.time);
        }
        /// <summary>
        /// Used by object.Equals and by hash-based collections. It goes through the type test, then
        /// the typed overload.
        /// </summary>
        public override bool Equals(object obj) {
            object obj2 = (object)obj;
            if (obj2 is ReceivedSignalingEvent obj3)
                return Equals(obj3);
            return false;
        }
    }

    /// <summary>
    /// Has the same shape and rules as ReceivedSignalingEvent but is a separate type. A sending and
    /// a received event with identical fields are never equal, because Equals(object) tests the
    /// exact type.
    /// </summary>
    [Serializable]
    public readonly struct SendingSignalingEvent : IEquatable<SendingSignalingEvent>, IStructuralEquatable, IComparable<SendingSignalingEvent>, IComparable, IStructuralComparable {
        /// <summary>
        /// Comparison priority follows this order: sessionId, signaling, time.
        /// </summary>
        internal readonly int sessionId;
        internal readonly string signaling;
        internal readonly DateTimeOffset time;
        /// <summary>
        /// SessionId の値を返します。
        /// </summary>
        public int SessionId {
            [DebuggerNonUserCode]
            get {
                return sessionId;
            }
        }
        /// <summary>
        /// Signaling の値を返します。
        /// </summary>
        public string Signaling {
            [DebuggerNonUserCode]
            get {
                return signaling;
            }
        }
        /// <summary>
        /// Time の値を返します。
        /// </summary>
        public DateTimeOffset Time {
            [DebuggerNonUserCode]
            get {
                return time;
            }
        }
        /// <summary>
        /// Keeps the fields and properties available to reflection after trimming, which the
        /// ToString printer depends on.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(SendingSignalingEvent))]
        public SendingSignalingEvent(int sessionId, string signaling, DateTimeOffset time) {
            this.sessionId = sessionId;
            this.signaling = signaling;
            this.time = time;
        }
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SendingSignalingEvent, string>, Unit, string, string, SendingSignalingEvent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Ties fall through sessionId, then ordinal signaling, then time. The first nonzero result
        /// is returned.
        /// </summary>
        public int CompareTo(SendingSignalingEvent obj) {
            ref readonly SendingSignalingEvent obj2 = ref obj;
            int num = sessionId.CompareTo(obj2.sessionId);
            if (num < 0)
                return num;
            if (num > 0)
                return num;
            int num2 = string.CompareOrdinal(signaling, obj2.signaling);
            if (num2 < 0)
                return num2;
            if (num2 > 0)
                return num2;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, time, obj2.time);
        }
        /// <summary>
        /// Unboxing cast: null or a different type, including ReceivedSignalingEvent, throws.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((SendingSignalingEvent)obj);
        }
        /// <summary>
        /// The supplied comparer affects only the time field.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            SendingSignalingEvent obj2 = (SendingSignalingEvent)obj;
            ref readonly SendingSignalingEvent obj3 = ref obj2;
            int num = sessionId.CompareTo(obj3.sessionId);
            if (num < 0)
                return num;
            if (num > 0)
                return num;
            int num2 = string.CompareOrdinal(signaling, obj3.signaling);
            if (num2 < 0)
                return num2;
            if (num2 > 0)
                return num2;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, obj3.time);
        }
        /// <summary>
        /// Mixes time, then signaling, then sessionId, using the same step as the received event.
        /// Equal field values therefore give the same hash across the two types.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((signaling == null ? 0 : signaling.GetHashCode()) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (sessionId + ((num << 6) + (num >> 2)));
            return num;
        }
        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Short-circuits on sessionId, then string, then time through comp.
        /// </summary>
        public bool Equals(SendingSignalingEvent obj, IEqualityComparer comp) {
            ref readonly SendingSignalingEvent obj2 = ref obj;
            return (sessionId == obj2.sessionId && string.Equals(signaling, obj2.signaling)) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj2.time);
        }
        /// <summary>
        /// Returns false rather than throwing for null or other types.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            object obj2 = obj;
            if (obj2 is SendingSignalingEvent obj3)
                return Equals(obj3, comp);
            return false;
        }
        /// <summary>
        /// Time uses F#'s built-in equality, which compares DateTimeOffset by UTC instant.
        /// </summary>
        public bool Equals(SendingSignalingEvent obj) {
            ref readonly SendingSignalingEvent obj2 = ref obj;
            return (sessionId == obj2.sessionId && string.Equals(signaling, obj2.signaling)) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj2.time);
        }
        public override bool Equals(object obj) {
            object obj2 = (object)obj;
            if (obj2 is SendingSignalingEvent obj3)
                return Equals(obj3);
            return false;
        }
    }

    /// <summary>
    /// Holds a message account with four message counts and a time. The counts are plain ints with
    /// no range checks, so negative or inconsistent values are stored as given.
    /// </summary>
    [Serializable]
    public readonly struct WaitingVoiceMessageEvent : IEquatable<WaitingVoiceMessageEvent>, IStructuralEquatable, IComparable<WaitingVoiceMessageEvent>, IComparable, IStructuralComparable {
        /// <summary>
        /// Sets comparison priority: account, urgent new, urgent old, new, old, then time.
        /// </summary>
        internal readonly string messageAccount;
        internal readonly int urgentNewMessageCount;
        internal readonly int urgentOldMessageCount;
        internal readonly int newMessageCount;
        internal readonly int oldMessageCount;
        internal readonly DateTimeOffset time;
        /// <summary>
        /// MessageAccount の値を返します。
        /// </summary>
        public string MessageAccount {
            [DebuggerNonUserCode]
            get {
                return messageAccount;
            }
        }
        /// <summary>
        /// UrgentNewMessageCount の値を返します。
        /// </summary>
        public int UrgentNewMessageCount {
            [DebuggerNonUserCode]
            get {
                return urgentNewMessageCount;
            }
        }
        /// <summary>
        /// UrgentOldMessageCount の値を返します。
        /// </summary>
        public int UrgentOldMessageCount {
            [DebuggerNonUserCode]
            get {
                return urgentOldMessageCount;
            }
        }
        /// <summary>
        /// NewMessageCount の値を返します。
        /// </summary>
        public int NewMessageCount {
            [DebuggerNonUserCode]
            get {
                return newMessageCount;
            }
        }
        /// <summary>
        /// OldMessageCount の値を返します。
        /// </summary>
        public int OldMessageCount {
            [DebuggerNonUserCode]
            get {
                return oldMessageCount;
            }
        }
        /// <summary>
        /// Time の値を返します。
        /// </summary>
        public DateTimeOffset Time {
            [DebuggerNonUserCode]
            get {
                return time;
            }
        }
        /// <summary>
        /// Copies the arguments as-is, with no validation or null check on messageAccount.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(WaitingVoiceMessageEvent))]
        public WaitingVoiceMessageEvent(string messageAccount, int urgentNewMessageCount, int urgentOldMessageCount, int newMessageCount, int oldMessageCount, DateTimeOffset time) {
            this.messageAccount = messageAccount;
            this.urgentNewMessageCount = urgentNewMessageCount;
            this.urgentOldMessageCount = urgentOldMessageCount;
            this.newMessageCount = newMessageCount;
            this.oldMessageCount = oldMessageCount;
            this.time = time;
        }
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WaitingVoiceMessageEvent, string>, Unit, string, string, WaitingVoiceMessageEvent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Example: ("a",0,0,5,0) against ("a",0,0,3,9). Account and urgent counts tie, and 5&gt;3
        /// returns positive, so the old counts are never read. The ordinal account compare puts "Z"
        /// before "a", since uppercase code units are lower.
        /// </summary>
        public int CompareTo(WaitingVoiceMessageEvent obj) {
            ref readonly WaitingVoiceMessageEvent obj2 = ref obj;
            int num = string.CompareOrdinal(messageAccount, obj2.messageAccount);
            if (num < 0)
                return num;
            if (num > 0)
                return num;
            int num2 = urgentNewMessageCount.CompareTo(obj2.urgentNewMessageCount);
            if (num2 < 0)
                return num2;
            if (num2 > 0)
                return num2;
            int num3 = urgentOldMessageCount.CompareTo(obj2.urgentOldMessageCount);
            if (num3 < 0)
                return num3;
            if (num3 > 0)
                return num3;
            int num4 = newMessageCount.CompareTo(obj2.newMessageCount);
            if (num4 < 0)
                return num4;
            if (num4 > 0)
                return num4;
            int num5 = oldMessageCount.CompareTo(obj2.oldMessageCount);
            if (num5 < 0)
                return num5;
            if (num5 > 0)
                return num5;
            // Time breaks ties only when the account and all four counts are equal.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, time, obj2.time);
        }
        /// <summary>
        /// Unboxes directly, so null or another type throws.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((WaitingVoiceMessageEvent)obj);
        }
        /// <summary>
        /// Same six-field order as the typed CompareTo. The comparer is used only for time.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            WaitingVoiceMessageEvent obj2 = (WaitingVoiceMessageEvent)obj;
            ref readonly WaitingVoiceMessageEvent obj3 = ref obj2;
            int num = string.CompareOrdinal(messageAccount, obj3.messageAccount);
            if (num < 0)
                return num;
            if (num > 0)
                return num;
            int num2 = urgentNewMessageCount.CompareTo(obj3.urgentNewMessageCount);
            if (num2 < 0)
                return num2;
            if (num2 > 0)
                return num2;
            int num3 = urgentOldMessageCount.CompareTo(obj3.urgentOldMessageCount);
            if (num3 < 0)
                return num3;
            if (num3 > 0)
                return num3;
            int num4 = newMessageCount.CompareTo(obj3.newMessageCount);
            if (num4 < 0)
                return num4;
            if (num4 > 0)
                return num4;
            int num5 = oldMessageCount.CompareTo(obj3.oldMessageCount);
            if (num5 < 0)
                return num5;
            if (num5 > 0)
                return num5;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, obj3.time);
        }
        /// <summary>
        /// Six mixing steps in reverse field order: time, old, new, urgent old, urgent new,
        /// account. Each step feeds the previous num through the shifts, so changing the order
        /// changes every hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (oldMessageCount + ((num << 6) + (num >> 2)));
            num = -1640531527 + (newMessageCount + ((num << 6) + (num >> 2)));
            num = -1640531527 + (urgentOldMessageCount + ((num << 6) + (num >> 2)));
            num = -1640531527 + (urgentNewMessageCount + ((num << 6) + (num >> 2)));
            // A null account adds 0; otherwise string.GetHashCode is used, not comp.
            num = -1640531527 + ((messageAccount == null ? 0 : messageAccount.GetHashCode()) + ((num << 6) + (num >> 2)));
            return num;
        }
        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Checks the account first with ordinal, null-safe string.Equals, then each count, then
        /// time through comp. It stops at the first mismatch.
        /// </summary>
        public bool Equals(WaitingVoiceMessageEvent obj, IEqualityComparer comp) {
            ref readonly WaitingVoiceMessageEvent obj2 = ref obj;
            return ((((string.Equals(messageAccount, obj2.messageAccount) && urgentNewMessageCount == obj2.urgentNewMessageCount) && urgentOldMessageCount == obj2.urgentOldMessageCount) && newMessageCount == obj2.newMessageCount) && oldMessageCount == obj2.oldMessageCount) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj2.time);
        }
        /// <summary>
        /// Returns false for a non-matching type instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            object obj2 = obj;
            if (obj2 is WaitingVoiceMessageEvent obj3)
                return Equals(obj3, comp);
            return false;
        }
        /// <summary>
        /// Time is checked last with F#'s built-in equality, so equal UTC instants match even when
        /// their offsets differ.
        /// </summary>
        public bool Equals(WaitingVoiceMessageEvent obj) {
            ref readonly WaitingVoiceMessageEvent obj2 = ref obj;
            return ((((string.Equals(messageAccount, obj2.messageAccount) && urgentNewMessageCount == obj2.urgentNewMessageCount) && urgentOldMessageCount == obj2.urgentOldMessageCount) && newMessageCount == obj2.newMessageCount) && oldMessageCount == obj2.oldMessageCount) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj2.time);
        }
        /// <summary>
        /// Entry point for object equality and collections. It type-tests, then defers to the typed
        /// overload.
        /// </summary>
        public override bool Equals(object obj) {
            object obj2 = (object)obj;
            if (obj2 is WaitingVoiceMessageEvent obj3)
                return Equals(obj3);
            return false;
        }
    }
}
