/*
 * Immutable event values, each stamped with a DateTimeOffset, that follow F# record conventions
 * through FSharp.Core, so F# code and F# reflection treat them as records. Two of the five also
 * carry one more field: a Level or a Range. Each struct keeps its data in readonly fields behind
 * getter properties. Every equality, hashing and ordering member reads only those fields, so
 * events with equal field values are interchangeable as dictionary keys, set members or sort
 * entries. Ordering compares fields in their declared order, while hashing folds them in reverse
 * order; instances share no state and need no call order beyond construction.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using GarteNex.T.Access;

namespace GarteNex.T.Access
{
    /// <summary>
    /// Event holding a Level and a time. As a readonly struct, default(StatusesAccessEnabledEvent)
    /// skips the constructor and yields default(Level) with a DateTimeOffset equal to
    /// DateTimeOffset.MinValue.
    /// </summary>
    [Serializable]
    [StructAttribute]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct StatusesAccessEnabledEvent : IEquatable<StatusesAccessEnabledEvent>, IStructuralEquatable, IComparable<StatusesAccessEnabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Hidden from the debugger so only the Level property is shown, not the same value twice.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly Level level;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly System.DateTimeOffset time;

        /// <summary>
        /// Index 0 marks Level as the first record field for F# reflection; the indexes must keep
        /// matching the constructor's parameter order, or F# code building records reflectively
        /// would assign values to the wrong fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Level Level
        {
            [DebuggerNonUserCodeAttribute]
            get { return this.level; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public System.DateTimeOffset Time
        {
            [DebuggerNonUserCodeAttribute]
            get { return this.time; }
        }

        /// <summary>
        /// Keeps every field and property of this struct from being trimmed whenever the
        /// constructor survives, so the %+A printer and F# reflection can still find them.
        /// </summary>
        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StatusesAccessEnabledEvent))]
        public StatusesAccessEnabledEvent(Level level, System.DateTimeOffset time)
        {
            this.level = level;
            this.time = time;
        }

        /// <summary>
        /// Renders the event through FSharp.Core's structured %+A formatter, which reads the
        /// members kept alive by the DynamicDependency attribute above.
        /// </summary>
        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StatusesAccessEnabledEvent, string>, Unit, string, string, StatusesAccessEnabledEvent>("%+A")).Invoke(this); }

        /// <summary>
        /// Lexicographic order: Level decides first and time only breaks ties. For two events with
        /// equal levels at 10:00 and 11:00 on the same offset, the level step gives 0 and the time
        /// step gives a negative result, so the earlier event sorts first.
        /// </summary>
        public int CompareTo(StatusesAccessEnabledEvent obj)
        {
            var tmp = obj;
            int num = LanguagePrimitives.GenericComparer.Compare(this.level, tmp.level);
            // Any nonzero level result is returned unchanged, so time is never consulted when
            // levels differ.
            if (num < 0) return num;
            if (num > 0) return num;
            return LanguagePrimitives.GenericComparer.Compare(this.time, tmp.time);
        }

        /// <summary>
        /// Unboxing the argument throws NullReferenceException for null and InvalidCastException
        /// for any other type; it never returns a value for those inputs.
        /// </summary>
        public int CompareTo(object obj) { return CompareTo((StatusesAccessEnabledEvent)obj); }
        /// <summary>
        /// Structural form used by FSharp.Core and collections that pass their own comparer; the
        /// comparer is forwarded to Level's own structural comparison and then to the time
        /// comparison, with the same level-then-time order as the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var obj2 = (StatusesAccessEnabledEvent)obj;
            var tmp = obj2;
            int num = this.level.CompareTo(tmp.level, comp);
            if (num < 0) { return num; }
            if (num > 0) { return num; }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, tmp.time);
        }

        /// <summary>
        /// Folds fields into an accumulator with num = C + h + (num &lt;&lt; 6) + (num &gt;&gt; 2),
        /// time first and then level. Starting from 0, the first step leaves C + h(time). The
        /// second step adds C + h(level) to that value shifted left 6 plus shifted right 2. Equal
        /// events always hash equally because both fields feed the hash, just as both feed Equals.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = ((-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time)) + ((num << 6) + (num >> 2)));
            num = ((-1640531527 + this.level.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
            return num;
        }
        /// <summary>
        /// Uses FSharp.Core's default generic comparer, so hash codes agree with the parameterless
        /// Equals.
        /// </summary>
        public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// Both fields must match under the given comparer; &amp;&amp; stops before the time check
        /// when levels differ.
        /// </summary>
        public bool Equals(StatusesAccessEnabledEvent obj, IEqualityComparer comp) { var tmp = obj; return (this.level.Equals(tmp.level, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, tmp.time)); }
        /// <summary>
        /// Returns false for null or a different type instead of throwing, unlike
        /// CompareTo(object).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is StatusesAccessEnabledEvent)
            {
                var obj2 = (StatusesAccessEnabledEvent)obj;
                return Equals(obj2, comp);
            }
            return false;
        }
        public bool Equals(StatusesAccessEnabledEvent obj)
        {
            var tmp = obj;
            // DateTimeOffset equality compares UTC instants, so the same moment written with
            // different offsets counts as equal here.
            return (this.level.Equals(tmp.level) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, tmp.time));
        }
        public override bool Equals(object obj) { if (obj is StatusesAccessEnabledEvent) { var obj2 = (StatusesAccessEnabledEvent)obj; return Equals(obj2); } return false; }
    }

    /// <summary>
    /// Event holding only a time, so equality, hashing and ordering all reduce to that single
    /// instant.
    /// </summary>
    [Serializable]
    [StructAttribute]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct StatusesAccessDisabledEvent : IEquatable<StatusesAccessDisabledEvent>, IStructuralEquatable, IComparable<StatusesAccessDisabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Hidden so the debugger shows only the Time property.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly System.DateTimeOffset time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public System.DateTimeOffset Time
        {
            [DebuggerNonUserCodeAttribute]
            get { return this.time; }
        }

        /// <summary>
        /// Preserves fields and properties under trimming for the %+A printer and F# reflection.
        /// </summary>
        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StatusesAccessDisabledEvent))]
        public StatusesAccessDisabledEvent(System.DateTimeOffset time)
        {
            this.time = time;
        }

        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StatusesAccessDisabledEvent, string>, Unit, string, string, StatusesAccessDisabledEvent>("%+A")).Invoke(this); }

        /// <summary>
        /// Orders disabled events purely by time, earliest first.
        /// </summary>
        public int CompareTo(StatusesAccessDisabledEvent obj)
        {
            var tmp = obj;
            return LanguagePrimitives.GenericComparer.Compare(this.time, tmp.time);
        }

        /// <summary>
        /// Throws on null or a foreign type for the same unboxing reasons as the other structs.
        /// </summary>
        public int CompareTo(object obj) { return CompareTo((StatusesAccessDisabledEvent)obj); }
        public int CompareTo(object obj, IComparer comp)
        {
            var obj2 = (StatusesAccessDisabledEvent)obj;
            var tmp = obj2;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, tmp.time);
        }

        /// <summary>
        /// A single fold step from 0, so the result is C + h(time); two events at the same instant
        /// hash equally.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = ((-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time)) + ((num << 6) + (num >> 2)));
            return num;
        }
        public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// True only when the two times are equal under the supplied comparer.
        /// </summary>
        public bool Equals(StatusesAccessDisabledEvent obj, IEqualityComparer comp) { var tmp = obj; return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, tmp.time); }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is StatusesAccessDisabledEvent)
            {
                var obj2 = (StatusesAccessDisabledEvent)obj;
                return Equals(obj2, comp);
            }
            return false;
        }
        /// <summary>
        /// No other field exists, so equal instants mean equal events.
        /// </summary>
        public bool Equals(StatusesAccessDisabledEvent obj)
        {
            var tmp = obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, tmp.time);
        }
        public override bool Equals(object obj) { if (obj is StatusesAccessDisabledEvent) { var obj2 = (StatusesAccessDisabledEvent)obj; return Equals(obj2); } return false; }
    }

    /// <summary>
    /// Same shape as the statuses-disabled event but a distinct type, so Equals(object) between the
    /// two returns false even for identical times.
    /// </summary>
    [Serializable]
    [StructAttribute]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ExportAccessEnabledEvent : IEquatable<ExportAccessEnabledEvent>, IStructuralEquatable, IComparable<ExportAccessEnabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Hidden so the debugger shows only the Time property.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly System.DateTimeOffset time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public System.DateTimeOffset Time
        {
            [DebuggerNonUserCodeAttribute]
            get { return this.time; }
        }

        /// <summary>
        /// Preserves members under trimming for printing and F# reflection.
        /// </summary>
        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExportAccessEnabledEvent))]
        public ExportAccessEnabledEvent(System.DateTimeOffset time)
        {
            this.time = time;
        }

        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExportAccessEnabledEvent, string>, Unit, string, string, ExportAccessEnabledEvent>("%+A")).Invoke(this); }

        /// <summary>
        /// Orders purely by time.
        /// </summary>
        public int CompareTo(ExportAccessEnabledEvent obj)
        {
            var tmp = obj;
            return LanguagePrimitives.GenericComparer.Compare(this.time, tmp.time);
        }

        /// <summary>
        /// Throws on null or a foreign type rather than returning a value.
        /// </summary>
        public int CompareTo(object obj) { return CompareTo((ExportAccessEnabledEvent)obj); }
        public int CompareTo(object obj, IComparer comp)
        {
            var obj2 = (ExportAccessEnabledEvent)obj;
            var tmp = obj2;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, tmp.time);
        }

        /// <summary>
        /// One fold step from 0 gives C + h(time).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = ((-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time)) + ((num << 6) + (num >> 2)));
            return num;
        }
        public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        public bool Equals(ExportAccessEnabledEvent obj, IEqualityComparer comp) { var tmp = obj; return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, tmp.time); }
        /// <summary>
        /// Any object that is not this exact struct type yields false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ExportAccessEnabledEvent)
            {
                var obj2 = (ExportAccessEnabledEvent)obj;
                return Equals(obj2, comp);
            }
            return false;
        }
        public bool Equals(ExportAccessEnabledEvent obj)
        {
            var tmp = obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, tmp.time);
        }
        public override bool Equals(object obj) { if (obj is ExportAccessEnabledEvent) { var obj2 = (ExportAccessEnabledEvent)obj; return Equals(obj2); } return false; }
    }

    /// <summary>
    /// Event holding only a time; it shares its layout with the other single-field events but never
    /// compares equal to them through Equals(object).
    /// </summary>
    [Serializable]
    [StructAttribute]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ExportAccessDisabledEvent : IEquatable<ExportAccessDisabledEvent>, IStructuralEquatable, IComparable<ExportAccessDisabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Hidden so the debugger shows only the Time property.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly System.DateTimeOffset time;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public System.DateTimeOffset Time
        {
            [DebuggerNonUserCodeAttribute]
            get { return this.time; }
        }

        /// <summary>
        /// Preserves members under trimming for printing and F# reflection.
        /// </summary>
        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExportAccessDisabledEvent))]
        public ExportAccessDisabledEvent(System.DateTimeOffset time)
        {
            this.time = time;
        }

        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExportAccessDisabledEvent, string>, Unit, string, string, ExportAccessDisabledEvent>("%+A")).Invoke(this); }

        /// <summary>
        /// Orders purely by time.
        /// </summary>
        public int CompareTo(ExportAccessDisabledEvent obj)
        {
            var tmp = obj;
            return LanguagePrimitives.GenericComparer.Compare(this.time, tmp.time);
        }

        /// <summary>
        /// Throws on null or a foreign type.
        /// </summary>
        public int CompareTo(object obj) { return CompareTo((ExportAccessDisabledEvent)obj); }
        public int CompareTo(object obj, IComparer comp)
        {
            var obj2 = (ExportAccessDisabledEvent)obj;
            var tmp = obj2;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, tmp.time);
        }

        /// <summary>
        /// One fold step from 0 gives C + h(time).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = ((-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time)) + ((num << 6) + (num >> 2)));
            return num;
        }
        public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        public bool Equals(ExportAccessDisabledEvent obj, IEqualityComparer comp) { var tmp = obj; return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, tmp.time); }
        /// <summary>
        /// Returns false for null or any other type.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ExportAccessDisabledEvent)
            {
                var obj2 = (ExportAccessDisabledEvent)obj;
                return Equals(obj2, comp);
            }
            return false;
        }
        public bool Equals(ExportAccessDisabledEvent obj)
        {
            var tmp = obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, tmp.time);
        }
        public override bool Equals(object obj) { if (obj is ExportAccessDisabledEvent) { var obj2 = (ExportAccessDisabledEvent)obj; return Equals(obj2); } return false; }
    }

    /// <summary>
    /// Event holding a Range and a time; its members mirror the Level-based event, with Range in
    /// the first position.
    /// </summary>
    [Serializable]
    [StructAttribute]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct MineConversationStatusesAccessUpdatedEvent : IEquatable<MineConversationStatusesAccessUpdatedEvent>, IStructuralEquatable, IComparable<MineConversationStatusesAccessUpdatedEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Hidden so the debugger shows only the Range property.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly Range range;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly System.DateTimeOffset time;

        /// <summary>
        /// Index 0 makes Range the first record field, matching the constructor's first parameter.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Range Range
        {
            [DebuggerNonUserCodeAttribute]
            get { return this.range; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public System.DateTimeOffset Time
        {
            [DebuggerNonUserCodeAttribute]
            get { return this.time; }
        }

        /// <summary>
        /// Preserves members under trimming for printing and F# reflection.
        /// </summary>
        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MineConversationStatusesAccessUpdatedEvent))]
        public MineConversationStatusesAccessUpdatedEvent(Range range, System.DateTimeOffset time)
        {
            this.range = range;
            this.time = time;
        }

        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MineConversationStatusesAccessUpdatedEvent, string>, Unit, string, string, MineConversationStatusesAccessUpdatedEvent>("%+A")).Invoke(this); }

        /// <summary>
        /// Range decides first and time only breaks ties: two updates with equal ranges order by
        /// instant, while differing ranges decide the result regardless of time.
        /// </summary>
        public int CompareTo(MineConversationStatusesAccessUpdatedEvent obj)
        {
            var tmp = obj;
            int num = LanguagePrimitives.GenericComparer.Compare(this.range, tmp.range);
            if (num < 0) return num;
            if (num > 0) return num;
            return LanguagePrimitives.GenericComparer.Compare(this.time, tmp.time);
        }

        public int CompareTo(object obj) { return CompareTo((MineConversationStatusesAccessUpdatedEvent)obj); }
        /// <summary>
        /// Forwards the caller's comparer into Range's structural comparison and then into the time
        /// comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var obj2 = (MineConversationStatusesAccessUpdatedEvent)obj;
            var tmp = obj2;
            int num = this.range.CompareTo(tmp.range, comp);
            if (num < 0) { return num; }
            if (num > 0) { return num; }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, tmp.time);
        }

        /// <summary>
        /// Same two-step fold as the Level event, with time mixed in first and then the range hash,
        /// so both fields contribute and equal events hash equally.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = ((-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time)) + ((num << 6) + (num >> 2)));
            num = ((-1640531527 + this.range.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
            return num;
        }
        public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// Requires equal ranges and equal times under the given comparer; the range check runs
        /// first and short-circuits.
        /// </summary>
        public bool Equals(MineConversationStatusesAccessUpdatedEvent obj, IEqualityComparer comp) { var tmp = obj; return (this.range.Equals(tmp.range, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, tmp.time)); }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is MineConversationStatusesAccessUpdatedEvent)
            {
                var obj2 = (MineConversationStatusesAccessUpdatedEvent)obj;
                return Equals(obj2, comp);
            }
            return false;
        }
        /// <summary>
        /// Both fields must match; time equality compares UTC instants, so differing offsets for
        /// the same moment still match.
        /// </summary>
        public bool Equals(MineConversationStatusesAccessUpdatedEvent obj)
        {
            var tmp = obj;
            return (this.range.Equals(tmp.range) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, tmp.time));
        }
        public override bool Equals(object obj) { if (obj is MineConversationStatusesAccessUpdatedEvent) { var obj2 = (MineConversationStatusesAccessUpdatedEvent)obj; return Equals(obj2); } return false; }
    }
}
