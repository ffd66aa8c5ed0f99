/*
 * Defines three immutable event records, each stamped with a DateTimeOffset: one with an account
 * string and four message counters, one with a session id and an integer tone, and one with a
 * single message string. Each struct sets its internal readonly fields once in its constructor and
 * exposes them through get-only properties, so copies never diverge. All three share one pattern:
 * ordering compares fields in declaration order with time last, and equality checks the same
 * fields and stops at the first mismatch. Hashing folds the fields in reverse order with a
 * shift-and-add mix. The overloads that take an IComparer or IEqualityComparer apply it to the
 * time field only, while strings always use ordinal rules.
 */
using System;
using Microsoft.FSharp.Core;
using System.Diagnostics.CodeAnalysis;

namespace GarteNex.T.PortSipSession
{

    #region WaitingFaxMessageEvent
    /// <summary>
    /// default(WaitingFaxMessageEvent) is still possible and yields a null account, all counts zero
    /// and DateTimeOffset.MinValue as time, so consumers cannot assume MessageAccount is non-null.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct WaitingFaxMessageEvent : IEquatable<WaitingFaxMessageEvent>, System.Collections.IStructuralEquatable, IComparable<WaitingFaxMessageEvent>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so watch windows show only the properties;
        /// being internal readonly, same-assembly code can read them but nothing can change them
        /// after construction.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string messageAccount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int urgentNewMessageCount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int urgentOldMessageCount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int newMessageCount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int oldMessageCount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;

        /// <summary>
        /// The Field index records this property's position in the record; indexes 0 to 5 match the
        /// constructor parameter order and the order CompareTo checks.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string MessageAccount
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.messageAccount;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int UrgentNewMessageCount
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.urgentNewMessageCount;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int UrgentOldMessageCount
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.urgentOldMessageCount;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int NewMessageCount
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.newMessageCount;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int OldMessageCount
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.oldMessageCount;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public DateTimeOffset Time
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.time;
            }
        }

        /// <summary>
        /// Stores each argument as given with no validation, so negative counts or a null or empty
        /// account are accepted. DynamicDependency keeps all fields and properties from being
        /// trimmed, which the reflection-based %+A formatting in ToString relies on.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WaitingFaxMessageEvent))]
        public WaitingFaxMessageEvent(string messageAccount, int urgentNewMessageCount, int urgentOldMessageCount, int newMessageCount, int oldMessageCount, DateTimeOffset time)
        {
            this.messageAccount = messageAccount;
            this.urgentNewMessageCount = urgentNewMessageCount;
            this.urgentOldMessageCount = urgentOldMessageCount;
            this.newMessageCount = newMessageCount;
            this.oldMessageCount = oldMessageCount;
            this.time = time;
        }

        /// <summary>
        /// F# structured formatting: %+A prints each field name with its value, and the exact
        /// layout is decided by FSharp.Core.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WaitingFaxMessageEvent, string>>(new PrintfFormat<FSharpFunc<WaitingFaxMessageEvent, string>, Unit, string, string, WaitingFaxMessageEvent>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Lexicographic: account, then urgent new, urgent old, new and old counts, then time; the
        /// first field that differs decides and later fields are never read. Example: equal
        /// accounts with urgent new counts 3 and 5 give -1 without reading the rest.
        /// </summary>
        public int CompareTo(WaitingFaxMessageEvent obj)
        {
            WaitingFaxMessageEvent other = obj;
            int i;
            // Ordinal comparison is culture-independent and case-sensitive; a null account sorts
            // before any non-null one and two nulls tie. The result can be any negative or
            // positive number, not just -1 or 1, so callers must test only its sign.
            i = string.CompareOrdinal(this.messageAccount, other.messageAccount);
            if (i < 0)
            {
                return i;
            }
            else if (i > 0)
            {
                return i;
            }
            else
            {
                int j;
                int j6 = this.urgentNewMessageCount;
                int k6 = other.urgentNewMessageCount;
                // Each boolean term is 0 or 1, so the result is exactly -1, 0 or 1 and cannot
                // overflow like j6 - k6. Example: j6 = int.MinValue, k6 = 1 gives 0 - 1 = -1,
                // where plain subtraction would wrap to a large positive value.
                j = ((j6 > k6) ? 1 : 0) - ((j6 < k6) ? 1 : 0);
                if (j < 0)
                {
                    return j;
                }
                else if (j > 0)
                {
                    return j;
                }
                else
                {
                    int j7 = this.urgentOldMessageCount;
                    int k7 = other.urgentOldMessageCount;
                    j = ((j7 > k7) ? 1 : 0) - ((j7 < k7) ? 1 : 0);
                    if (j < 0)
                    {
                        return j;
                    }
                    else if (j > 0)
                    {
                        return j;
                    }
                    else
                    {
                        int j8 = this.newMessageCount;
                        int k8 = other.newMessageCount;
                        j = ((j8 > k8) ? 1 : 0) - ((j8 < k8) ? 1 : 0);
                        if (j < 0)
                        {
                            return j;
                        }
                        else if (j > 0)
                        {
                            return j;
                        }
                        else
                        {
                            int j9 = this.oldMessageCount;
                            int k9 = other.oldMessageCount;
                            j = ((j9 > k9) ? 1 : 0) - ((j9 < k9) ? 1 : 0);
                            if (j < 0)
                            {
                                return j;
                            }
                            else if (j > 0)
                            {
                                return j;
                            }
                            else
                            {
                                // Reached only when the account and all four counts tie.
                                // DateTimeOffset ordering compares the UTC instant, so 10:00
                                // +02:00 and 08:00 +00:00 compare equal here.
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, other.time);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unboxes the argument, so null or a boxed value of another type throws instead of
        /// returning a result.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((WaitingFaxMessageEvent)obj);
        }

        /// <summary>
        /// Same field order as the generic CompareTo; comp decides only the time, while the account
        /// stays ordinal and the counts numeric whatever comp does.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            WaitingFaxMessageEvent other = (WaitingFaxMessageEvent)obj;
            int j;
            j = string.CompareOrdinal(this.messageAccount, other.messageAccount);
            if (j < 0)
            {
                return j;
            }
            else if (j > 0)
            {
                return j;
            }
            else
            {
                int k;
                int j6 = this.urgentNewMessageCount;
                int kA = other.urgentNewMessageCount;
                k = ((j6 > kA) ? 1 : 0) - ((j6 < kA) ? 1 : 0);
                if (k < 0)
                {
                    return k;
                }
                else if (k > 0)
                {
                    return k;
                }
                else
                {
                    int j2 = this.urgentOldMessageCount;
                    int kB = other.urgentOldMessageCount;
                    k = ((j2 > kB) ? 1 : 0) - ((j2 < kB) ? 1 : 0);
                    if (k < 0)
                    {
                        return k;
                    }
                    else if (k > 0)
                    {
                        return k;
                    }
                    else
                    {
                        int j3 = this.newMessageCount;
                        int kC = other.newMessageCount;
                        k = ((j3 > kC) ? 1 : 0) - ((j3 < kC) ? 1 : 0);
                        if (k < 0)
                        {
                            return k;
                        }
                        else if (k > 0)
                        {
                            return k;
                        }
                        else
                        {
                            int j4 = this.oldMessageCount;
                            int kD = other.oldMessageCount;
                            k = ((j4 > kD) ? 1 : 0) - ((j4 < kD) ? 1 : 0);
                            if (k < 0)
                            {
                                return k;
                            }
                            else if (k > 0)
                            {
                                return k;
                            }
                            else
                            {
                                // With LanguagePrimitives.GenericComparer as comp, the result
                                // matches CompareTo(WaitingFaxMessageEvent).
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Folds the six fields into one int, from time back to the account, each step adding a
        /// fixed constant, the field's hash and (j &lt;&lt; 6) + (j &gt;&gt; 2), so equal values in
        /// different fields enter the mix at different stages.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            int j = 0;
            // With j = 0 both shift terms are 0, so this step is just the constant plus the time's
            // hash; in a later step with, say, j = 4 the mix adds (4 << 6) + (4 >> 2) = 256 + 1 =
            // 257.
            j = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((j << 6) + (j >> 2)));
            j = -1640531527 + (this.oldMessageCount + ((j << 6) + (j >> 2)));
            j = -1640531527 + (this.newMessageCount + ((j << 6) + (j >> 2)));
            j = -1640531527 + (this.urgentOldMessageCount + ((j << 6) + (j >> 2)));
            j = -1640531527 + (this.urgentNewMessageCount + ((j << 6) + (j >> 2)));
            // A null account contributes 0. string.GetHashCode is randomized per process on modern
            // .NET, so these hash codes change between runs and must not be stored or sent
            // elsewhere.
            j = -1640531527 + ((this.messageAccount is null ? 0 : this.messageAccount.GetHashCode()) + ((j << 6) + (j >> 2)));
            return j;
        }

        /// <summary>
        /// Uses the F# generic equality comparer so the hash agrees with
        /// Equals(WaitingFaxMessageEvent), keeping dictionary and set lookups consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false at the first mismatch in declaration order; the account uses ordinal,
        /// case-sensitive string equality in which two nulls are equal.
        /// </summary>
        public bool Equals(WaitingFaxMessageEvent obj, System.Collections.IEqualityComparer comp)
        {
            WaitingFaxMessageEvent other = obj;
            if (string.Equals(this.messageAccount, other.messageAccount))
            {
                if (this.urgentNewMessageCount == other.urgentNewMessageCount)
                {
                    if (this.urgentOldMessageCount == other.urgentOldMessageCount)
                    {
                        if (this.newMessageCount == other.newMessageCount)
                        {
                            if (this.oldMessageCount == other.oldMessageCount)
                            {
                                // DateTimeOffset equality is by instant, so two events at the same
                                // moment recorded with different offsets are equal although their
                                // Time values print differently.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Anything that is not a boxed WaitingFaxMessageEvent, including null, is reported unequal
        /// rather than raising an error.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            object obj2 = obj;
            if (obj2 is WaitingFaxMessageEvent)
            {
                WaitingFaxMessageEvent other = (WaitingFaxMessageEvent)obj;
                return Equals(other, comp);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// EqualityComparer&lt;WaitingFaxMessageEvent&gt;.Default calls this IEquatable overload,
        /// so Dictionary and HashSet keys compare here without boxing; the time uses F#
        /// equivalence-relation equality.
        /// </summary>
        public bool Equals(WaitingFaxMessageEvent obj)
        {
            WaitingFaxMessageEvent other = obj;
            if (string.Equals(this.messageAccount, other.messageAccount))
            {
                if (this.urgentNewMessageCount == other.urgentNewMessageCount)
                {
                    if (this.urgentOldMessageCount == other.urgentOldMessageCount)
                    {
                        if (this.newMessageCount == other.newMessageCount)
                        {
                            if (this.oldMessageCount == other.oldMessageCount)
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, other.time);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The type test runs first, so null or another type returns false, unlike
        /// CompareTo(object), which throws for those inputs.
        /// </summary>
        public override bool Equals(object obj)
        {
            object obj2 = obj;
            if (obj2 is WaitingFaxMessageEvent)
            {
                WaitingFaxMessageEvent other = (WaitingFaxMessageEvent)obj;
                return Equals(other);
            }
            else
            {
                return false;
            }
        }
    }
    #endregion

    #region RecvDtmfToneEvent
    /// <summary>
    /// Tone is a plain int: nothing here limits its range or maps it to a key character.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct RecvDtmfToneEvent : IEquatable<RecvDtmfToneEvent>, System.Collections.IStructuralEquatable, IComparable<RecvDtmfToneEvent>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// All three fields are value types, so this event has no null state; default gives session
        /// 0, tone 0 and DateTimeOffset.MinValue.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int sessionId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int tone;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int SessionId
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.sessionId;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int Tone
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.tone;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public DateTimeOffset Time
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.time;
            }
        }

        /// <summary>
        /// Values are stored unchanged; a session id of 0 or a negative tone is accepted.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecvDtmfToneEvent))]
        public RecvDtmfToneEvent(int sessionId, int tone, DateTimeOffset time)
        {
            this.sessionId = sessionId;
            this.tone = tone;
            this.time = time;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RecvDtmfToneEvent, string>>(new PrintfFormat<FSharpFunc<RecvDtmfToneEvent, string>, Unit, string, string, RecvDtmfToneEvent>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by session id first, then tone, then time, so within one session tones are not
        /// sorted chronologically. Example: session 1 tone 9 at 10:00 sorts after session 1 tone 2
        /// at 10:05.
        /// </summary>
        public int CompareTo(RecvDtmfToneEvent obj)
        {
            RecvDtmfToneEvent other = obj;
            int i;
            int j = this.sessionId;
            int k = other.sessionId;
            i = ((j > k) ? 1 : 0) - ((j < k) ? 1 : 0);
            if (i < 0)
            {
                return i;
            }
            else if (i > 0)
            {
                return i;
            }
            else
            {
                int j2;
                int k2 = this.tone;
                int l = other.tone;
                j2 = ((k2 > l) ? 1 : 0) - ((k2 < l) ? 1 : 0);
                if (j2 < 0)
                {
                    return j2;
                }
                else if (j2 > 0)
                {
                    return j2;
                }
                else
                {
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, other.time);
                }
            }
        }

        /// <summary>
        /// Unboxing cast: null or another boxed type throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((RecvDtmfToneEvent)obj);
        }

        /// <summary>
        /// Only the time goes through comp; session id and tone are compared numerically whatever
        /// comp does.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            RecvDtmfToneEvent other = (RecvDtmfToneEvent)obj;
            int j;
            int j2 = this.sessionId;
            int k = other.sessionId;
            j = ((j2 > k) ? 1 : 0) - ((j2 < k) ? 1 : 0);
            if (j < 0)
            {
                return j;
            }
            else if (j > 0)
            {
                return j;
            }
            else
            {
                int k2;
                int l = this.tone;
                int m = other.tone;
                k2 = ((l > m) ? 1 : 0) - ((l < m) ? 1 : 0);
                if (k2 < 0)
                {
                    return k2;
                }
                else if (k2 > 0)
                {
                    return k2;
                }
                else
                {
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
                }
            }
        }

        /// <summary>
        /// Mixes time, then tone, then session id; with no reference fields no null checks are
        /// needed, and equal events hash alike because DateTimeOffset's hash follows its
        /// instant-based equality.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            int i = 0;
            i = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((i << 6) + (i >> 2)));
            i = -1640531527 + (this.tone + ((i << 6) + (i >> 2)));
            i = -1640531527 + (this.sessionId + ((i << 6) + (i >> 2)));
            return i;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Stops at session id, then tone; comp is consulted only when both match.
        /// </summary>
        public bool Equals(RecvDtmfToneEvent obj, System.Collections.IEqualityComparer comp)
        {
            RecvDtmfToneEvent other = obj;
            if (this.sessionId == other.sessionId)
            {
                if (this.tone == other.tone)
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Null or any other type gives false instead of throwing.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            object obj2 = obj;
            if (obj2 is RecvDtmfToneEvent)
            {
                RecvDtmfToneEvent other = (RecvDtmfToneEvent)obj;
                return Equals(other, comp);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This is the overload EqualityComparer&lt;RecvDtmfToneEvent&gt;.Default reaches, so
        /// hashed collections use it without boxing.
        /// </summary>
        public bool Equals(RecvDtmfToneEvent obj)
        {
            RecvDtmfToneEvent other = obj;
            if (this.sessionId == other.sessionId)
            {
                if (this.tone == other.tone)
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, other.time);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The type test before the unboxing cast makes null or a foreign type return false.
        /// </summary>
        public override bool Equals(object obj)
        {
            object obj2 = obj;
            if (obj2 is RecvDtmfToneEvent)
            {
                RecvDtmfToneEvent other = (RecvDtmfToneEvent)obj;
                return Equals(other);
            }
            else
            {
                return false;
            }
        }
    }
    #endregion

    #region RecvOptionsEvent
    /// <summary>
    /// The message text is kept as one string and is not parsed here.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct RecvOptionsEvent : IEquatable<RecvOptionsEvent>, System.Collections.IStructuralEquatable, IComparable<RecvOptionsEvent>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Can be null, through default(RecvOptionsEvent) or a null constructor argument; every
        /// member below handles that without throwing.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string optionsMessage;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string OptionsMessage
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.optionsMessage;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTimeOffset Time
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.time;
            }
        }

        /// <summary>
        /// No trimming or normalization, so texts that differ only in whitespace or letter case
        /// stay distinct for equality, ordering and hashing.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecvOptionsEvent))]
        public RecvOptionsEvent(string optionsMessage, DateTimeOffset time)
        {
            this.optionsMessage = optionsMessage;
            this.time = time;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RecvOptionsEvent, string>>(new PrintfFormat<FSharpFunc<RecvOptionsEvent, string>, Unit, string, string, RecvOptionsEvent>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Text decides first, ordinally, so time only breaks ties between identical texts and a
        /// sorted list is not chronological. Example: text "B" at 09:00 sorts after text "A" at
        /// 10:00.
        /// </summary>
        public int CompareTo(RecvOptionsEvent obj)
        {
            RecvOptionsEvent other = obj;
            int i;
            i = string.CompareOrdinal(this.optionsMessage, other.optionsMessage);
            if (i < 0)
            {
                return i;
            }
            else if (i > 0)
            {
                return i;
            }
            else
            {
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, other.time);
            }
        }

        /// <summary>
        /// A null argument or another boxed type makes the unboxing cast throw.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((RecvOptionsEvent)obj);
        }

        /// <summary>
        /// comp decides only the time; the text comparison stays ordinal.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            RecvOptionsEvent other = (RecvOptionsEvent)obj;
            int i;
            i = string.CompareOrdinal(this.optionsMessage, other.optionsMessage);
            if (i < 0)
            {
                return i;
            }
            else if (i > 0)
            {
                return i;
            }
            else
            {
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
            }
        }

        /// <summary>
        /// Hashing reads the whole string on each call, so the cost grows with message length, and
        /// the per-process string hash makes the value differ between runs.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            int i = 0;
            i = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((i << 6) + (i >> 2)));
            i = -1640531527 + ((this.optionsMessage is null ? 0 : this.optionsMessage.GetHashCode()) + ((i << 6) + (i >> 2)));
            return i;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The text must match exactly, ordinal and case-sensitive, before comp is asked about the
        /// time.
        /// </summary>
        public bool Equals(RecvOptionsEvent obj, System.Collections.IEqualityComparer comp)
        {
            RecvOptionsEvent other = obj;
            if (string.Equals(this.optionsMessage, other.optionsMessage))
            {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, other.time);
            }
            else
            {
                return false;
            }
        }

        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            object obj2 = obj;
            if (obj2 is RecvOptionsEvent)
            {
                RecvOptionsEvent other = (RecvOptionsEvent)obj;
                return Equals(other, comp);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same text at the same instant means equal, so a HashSet of these events keeps only one
        /// of such repeats.
        /// </summary>
        public bool Equals(RecvOptionsEvent obj)
        {
            RecvOptionsEvent other = obj;
            if (string.Equals(this.optionsMessage, other.optionsMessage))
            {
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, other.time);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Null or another type gives false; only a boxed RecvOptionsEvent reaches the typed
        /// overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            object obj2 = obj;
            if (obj2 is RecvOptionsEvent)
            {
                RecvOptionsEvent other = (RecvOptionsEvent)obj;
                return Equals(other);
            }
            else
            {
                return false;
            }
        }
    }
    #endregion
}
