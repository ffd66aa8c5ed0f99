/*
 * Defines four immutable event records for invite and dialog notifications, each a readonly struct
 * that carries its payload plus a DateTimeOffset timestamp as its last field. Each struct
 * implements value semantics by hand: Equals and GetHashCode cover every field, and CompareTo
 * orders lexicographically in declaration order, ending with the time. The typed and object
 * overloads delegate to one another, and the IStructural overloads pass a caller-supplied comparer
 * only into the time step, while string fields always use ordinal comparison and string.Equals.
 * ToString formats the whole record through F# printf with the %+A pattern.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// Pairs a session id with a timestamp; equality, hashing and ordering all use both fields, with
/// the session id checked first.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct InviteConnectedEvent
    : IEquatable<InviteConnectedEvent>, IStructuralEquatable, IComparable<InviteConnectedEvent>, IComparable,
        IStructuralComparable
{
    /// <summary>
    /// Backing field for SessionId and the primary ordering key in both CompareTo overloads.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int sessionId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    /// <summary>
    /// Tells the trimmer to keep this type's public and non-public fields and properties whenever
    /// the constructor is kept, so reflection over them still works in a trimmed build.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
        (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties),
        typeof(InviteConnectedEvent))]
    public InviteConnectedEvent(int sessionId, DateTimeOffset time)
    {
        this.sessionId = sessionId;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int SessionId
    {
        [DebuggerNonUserCode]
        get { return this.sessionId; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode]
        get { return this.time; }
    }

    /// <summary>
    /// The %+A pattern prints the record with its field names and values, so the text changes
    /// whenever a field is added or renamed.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<
            FSharpFunc<InviteConnectedEvent, string>, Unit, string, string, InviteConnectedEvent>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Compares sessionId first and consults the time only when the ids are equal, giving a total
    /// order with id as the major key.
    /// </summary>
    public int CompareTo(InviteConnectedEvent obj)
    {
        ref var other = ref obj;
        int result;
        var left = this.sessionId;
        var right = other.sessionId;
        // Yields -1, 0 or 1 without subtracting the ints, so extreme ids cannot overflow; for
        // example, left 3 and right 7 gives 0 - 1 = -1, and equal ids give 0 and fall through to
        // the time.
        result = (left > right ? 1 : 0) - (left < right ? 1 : 0);
        if (result < 0)
            return result;

        if (result > 0)
            return result;

        // The tiebreak uses F#'s default GenericComparer, which is the same as the IComparer
        // overload when that overload is given GenericComparer.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            LanguagePrimitives.GenericComparer, this.time, other.time);
    }

    /// <summary>
    /// Unboxes without a type check, so another type throws InvalidCastException and null throws
    /// NullReferenceException, unlike Equals(object), which returns false.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((InviteConnectedEvent)obj);
    }

    /// <summary>
    /// Same id-then-time order as the typed overload, but the caller's comparer decides only the
    /// time step; the id is always compared as a plain int.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var otherValue = (InviteConnectedEvent)obj;
        ref var other = ref otherValue;
        int result;
        var left = this.sessionId;
        var right = other.sessionId;
        result = (left > right ? 1 : 0) - (left < right ? 1 : 0);
        if (result < 0)
            return result;

        if (result > 0)
            return result;

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, other.time);
    }

    /// <summary>
    /// Folds the fields into a running hash in reverse declaration order, time first and then
    /// sessionId, each step computing constant + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt;
    /// 2)). Starting from 0, the first step is just constant + timeHash. Equal records give equal
    /// hashes because Equals compares exactly these two fields.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + ((int)LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time) +
            ((hash <<
                6) +
             (hash >> 2)));
        return (-1640531527 + (this.sessionId + ((hash << 6) + (hash >> 2))));
    }

    /// <summary>
    /// Uses the same generic equality comparer that the parameterless Equals path matches, keeping
    /// Dictionary and HashSet lookups consistent.
    /// </summary>
    public override int GetHashCode()
    {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The &amp;&amp; short-circuits, so the time is compared, through the supplied comparer, only
    /// when the ids already match.
    /// </summary>
    public bool Equals(InviteConnectedEvent obj, IEqualityComparer comp)
    {
        ref var other = ref obj;
        return this.sessionId == other.sessionId && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
            this.time, other.time);
    }

    /// <summary>
    /// A type test guards the unboxing, so null or any other type returns false instead of
    /// throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is InviteConnectedEvent)
        {
            var other = (InviteConnectedEvent)obj;
            return this.Equals(other, comp);
        }

        return false;
    }

    /// <summary>
    /// Compares the time with F#'s ER generic equality and no external comparer; this is the
    /// overload IEquatable callers and collections reach.
    /// </summary>
    public bool Equals(InviteConnectedEvent obj)
    {
        ref var other = ref obj;
        return this.sessionId == other.sessionId &&
               LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, other.time);
    }

    public override bool Equals(object obj)
    {
        if (obj is InviteConnectedEvent)
        {
            var other = (InviteConnectedEvent)obj;
            return this.Equals(other);
        }

        return false;
    }
}

/// <summary>
/// Pairs a forward target string with a timestamp; the string comes first in every comparison and
/// equality check.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct InviteBeginingForwardEvent : IEquatable<InviteBeginingForwardEvent>, IStructuralEquatable,
    IComparable<InviteBeginingForwardEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Can be null, for instance in default(InviteBeginingForwardEvent); comparison, equality and
    /// hashing all accept a null value here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string forwardTo;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
        (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties),
        typeof(InviteBeginingForwardEvent))]
    public InviteBeginingForwardEvent(string forwardTo, DateTimeOffset time)
    {
        this.forwardTo = forwardTo;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string ForwardTo
    {
        [DebuggerNonUserCode]
        get { return this.forwardTo; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode]
        get { return this.time; }
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<
            FSharpFunc<InviteBeginingForwardEvent, string>, Unit, string, string, InviteBeginingForwardEvent>("%+A"))
            .Invoke(this);
    }

    /// <summary>
    /// Ordinal comparison is culture-independent and case-sensitive; null sorts before any string,
    /// and two nulls count as equal, so the time then decides. For example, "a" against "b" returns
    /// a negative value before the time is read.
    /// </summary>
    public int CompareTo(InviteBeginingForwardEvent obj)
    {
        ref var other = ref obj;
        int result;
        result = string.CompareOrdinal(this.forwardTo, other.forwardTo);
        if (result < 0)
            return result;

        if (result > 0)
            return result;

        // Reached only when both forward targets are ordinally equal, including the case where
        // both are null.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            LanguagePrimitives.GenericComparer, this.time, other.time);
    }

    public int CompareTo(object obj)
    {
        return this.CompareTo((InviteBeginingForwardEvent)obj);
    }

    /// <summary>
    /// Same ordering as the typed overload; the supplied comparer affects only the time and never
    /// the string, which stays ordinal.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var otherValue = (InviteBeginingForwardEvent)obj;
        ref var other = ref otherValue;
        int result;
        result = string.CompareOrdinal(this.forwardTo, other.forwardTo);
        if (result < 0)
            return result;

        if (result > 0)
            return result;

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, other.time);
    }

    /// <summary>
    /// Folds time first, then forwardTo, using the same mixing step as the other structs; a null
    /// forwardTo contributes 0. The string hash always comes from string.GetHashCode, never from
    /// comp, and on modern .NET it can differ between processes, so these hashes hold only within
    /// one run.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + ((int)LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time) +
                              ((hash << 6) + (hash >> 2)));
        return -1640531527 + ((this.forwardTo == null ? 0 : this.forwardTo.GetHashCode()) + ((hash << 6) + (hash >> 2)));
    }

    public override int GetHashCode()
    {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(InviteBeginingForwardEvent obj, IEqualityComparer comp)
    {
        ref var other = ref obj;
        // Static string.Equals is ordinal and null-safe: two nulls are equal, and null never
        // equals a non-null string.
        return string.Equals(this.forwardTo, other.forwardTo) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(
            comp, this.time, other.time);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // The is test guards the unboxing cast, so null or a foreign type returns false without
        // throwing.
        return obj is InviteBeginingForwardEvent && this.Equals((InviteBeginingForwardEvent)obj, comp);
    }

    public bool Equals(InviteBeginingForwardEvent obj)
    {
        ref var other = ref obj;
        return string.Equals(this.forwardTo, other.forwardTo) &&
               LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, other.time);
    }

    public override bool Equals(object obj)
    {
        return obj is InviteBeginingForwardEvent && this.Equals((InviteBeginingForwardEvent)obj);
    }
}

/// <summary>
/// Same shape as InviteConnectedEvent, but as a separate type its values never equal or compare
/// against that struct's values, even with identical fields.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct InviteClosedEvent : IEquatable<InviteClosedEvent>, IStructuralEquatable,
    IComparable<InviteClosedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Primary ordering key; CompareTo reaches time only when two ids are equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int sessionId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
        (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties),
        typeof(InviteClosedEvent))]
    public InviteClosedEvent(int sessionId, DateTimeOffset time)
    {
        this.sessionId = sessionId;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int SessionId
    {
        [DebuggerNonUserCode]
        get { return this.sessionId; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode]
        get { return this.time; }
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<
            FSharpFunc<InviteClosedEvent, string>, Unit, string, string, InviteClosedEvent>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by sessionId, then by time, with the same overflow-free sign computation, for example
    /// 10 against 2 gives 1 - 0 = 1.
    /// </summary>
    public int CompareTo(InviteClosedEvent obj)
    {
        ref var other = ref obj;
        int result;
        var left = this.sessionId;
        var right = other.sessionId;
        result = (left > right ? 1 : 0) - (left < right ? 1 : 0);
        if (result < 0)
            return result;

        if (result > 0)
            return result;

        // Tiebreak through F#'s default GenericComparer for identical session ids.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            LanguagePrimitives.GenericComparer, this.time, other.time);
    }

    public int CompareTo(object obj)
    {
        return this.CompareTo((InviteClosedEvent)obj);
    }

    /// <summary>
    /// Throws on null or a wrong type because of the direct unboxing cast; only the time step uses
    /// comp.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var otherValue = (InviteClosedEvent)obj;
        ref var other = ref otherValue;
        int result;
        var left = this.sessionId;
        var right = other.sessionId;
        result = (left > right ? 1 : 0) - (left < right ? 1 : 0);
        if (result < 0)
            return result;

        if (result > 0)
            return result;

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, other.time);
    }

    /// <summary>
    /// Hash fold order is time and then sessionId, the reverse of the comparison order; only the
    /// set of fields has to match Equals, not the order.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + ((int)LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time) +
            ((hash <<
                6) +
             (hash >> 2)));
        return (-1640531527 + (this.sessionId + ((hash << 6) + (hash >> 2))));
    }

    public override int GetHashCode()
    {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the ids first and, through the supplied comparer, the time only when the ids match.
    /// </summary>
    public bool Equals(InviteClosedEvent obj, IEqualityComparer comp)
    {
        ref var other = ref obj;
        return this.sessionId == other.sessionId && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
            this.time, other.time);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is InviteClosedEvent)
        {
            var other = (InviteClosedEvent)obj;
            return this.Equals(other, comp);
        }

        return false;
    }

    /// <summary>
    /// Uses ER generic equality for the time and plain int equality for the id.
    /// </summary>
    public bool Equals(InviteClosedEvent obj)
    {
        ref var other = ref obj;
        return this.sessionId == other.sessionId &&
               LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, other.time);
    }

    /// <summary>
    /// Returns false for null or any other type instead of throwing.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is InviteClosedEvent)
        {
            var other = (InviteClosedEvent)obj;
            return this.Equals(other);
        }

        return false;
    }
}

/// <summary>
/// Carries four strings and a timestamp; all five fields take part in equality, hashing and
/// ordering.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct DialogStateUpdatedEvent : IEquatable<DialogStateUpdatedEvent>, IStructuralEquatable,
    IComparable<DialogStateUpdatedEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string monitoredUri;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string dialogState;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string dialogId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string dialogDirection;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    /// <summary>
    /// Parameters are stored in the order given, and that order matches the CompilationMapping
    /// indices 0 to 4 on the properties, which %+A printing follows.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
        (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties),
        typeof(DialogStateUpdatedEvent))]
    public DialogStateUpdatedEvent(string bLFMonitoredUri, string bLFDialogState, string bLFDialogId,
        string bLFDialogDirection, DateTimeOffset time)
    {
        this.monitoredUri = bLFMonitoredUri;
        this.dialogState = bLFDialogState;
        this.dialogId = bLFDialogId;
        this.dialogDirection = bLFDialogDirection;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string BLFMonitoredUri
    {
        [DebuggerNonUserCode]
        get { return this.monitoredUri; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string BLFDialogState
    {
        [DebuggerNonUserCode]
        get { return this.dialogState; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string BLFDialogId
    {
        [DebuggerNonUserCode]
        get { return this.dialogId; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string BLFDialogDirection
    {
        [DebuggerNonUserCode]
        get { return this.dialogDirection; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode]
        get { return this.time; }
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<
            FSharpFunc<DialogStateUpdatedEvent, string>, Unit, string, string, DialogStateUpdatedEvent>("%+A")).Invoke(
            this);
    }

    /// <summary>
    /// Lexicographic chain of uri, state, id, direction and then time, returning at the first
    /// nonzero result. For example, equal uris with states "a" and "b" return negative without
    /// reading the id, direction or time.
    /// </summary>
    public int CompareTo(DialogStateUpdatedEvent obj)
    {
        ref var other = ref obj;
        int result;
        result = string.CompareOrdinal(this.monitoredUri, other.monitoredUri);
        if (result < 0)
            return result;

        if (result > 0)
            return result;

        int result2;
        // Every string step uses CompareOrdinal, where null sorts before any string and two nulls
        // tie, passing on to the next field.
        result2 = string.CompareOrdinal(this.dialogState, other.dialogState);
        if (result2 < 0)
            return result2;

        if (result2 > 0)
            return result2;

        int result3;
        result3 = string.CompareOrdinal(this.dialogId, other.dialogId);
        if (result3 < 0)
            return result3;

        if (result3 > 0)
            return result3;

        int result4;
        result4 = string.CompareOrdinal(this.dialogDirection, other.dialogDirection);
        if (result4 < 0)
            return result4;

        if (result4 > 0)
            return result4;

        // Time breaks the tie only after all four strings have compared equal.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            LanguagePrimitives.GenericComparer, this.time, other.time);
    }

    public int CompareTo(object obj)
    {
        return this.CompareTo((DialogStateUpdatedEvent)obj);
    }

    /// <summary>
    /// Same five-step order; the supplied comparer affects only the final time step.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var otherValue = (DialogStateUpdatedEvent)obj;
        ref var other = ref otherValue;
        int result;
        result = string.CompareOrdinal(this.monitoredUri, other.monitoredUri);
        if (result < 0)
            return result;

        if (result > 0)
            return result;

        int result2;
        result2 = string.CompareOrdinal(this.dialogState, other.dialogState);
        if (result2 < 0)
            return result2;

        if (result2 > 0)
            return result2;

        int result3;
        result3 = string.CompareOrdinal(this.dialogId, other.dialogId);
        if (result3 < 0)
            return result3;

        if (result3 > 0)
            return result3;

        int result4;
        result4 = string.CompareOrdinal(this.dialogDirection, other.dialogDirection);
        if (result4 < 0)
            return result4;

        if (result4 > 0)
            return result4;

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.time, other.time);
    }

    /// <summary>
    /// Folds in reverse field order, time, direction, id, state and then uri, each step computing
    /// constant + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)), with null strings
    /// contributing 0. String hashes ignore comp.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        int timeHash = (int)LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.time);
        hash = -1640531527 + (timeHash + ((hash << 6) + (hash >> 2)));
        // hash2 to hash5 each hold the same constant as the first step; they are separate locals
        // only.
        int hash2 = -1640531527;
        var directionHash = (this.dialogDirection == null) ? 0 : this.dialogDirection.GetHashCode();
        hash = hash2 + (directionHash + ((hash << 6) + (hash >> 2)));
        int hash3 = -1640531527;
        var idHash = (this.dialogId == null) ? 0 : this.dialogId.GetHashCode();
        hash = hash3 + (idHash + ((hash << 6) + (hash >> 2)));
        int hash4 = -1640531527;
        var stateHash = (this.dialogState == null) ? 0 : this.dialogState.GetHashCode();
        hash = hash4 + (stateHash + ((hash << 6) + (hash >> 2)));
        int hash5 = -1640531527;
        var uriHash = (this.monitoredUri == null) ? 0 : this.monitoredUri.GetHashCode();
        return hash5 + (uriHash + ((hash << 6) + (hash >> 2)));
    }

    public override int GetHashCode()
    {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Every &amp;&amp; short-circuits, so later strings and the time are checked only while
    /// earlier fields match; comp applies only to the time.
    /// </summary>
    public bool Equals(DialogStateUpdatedEvent obj, IEqualityComparer comp)
    {
        ref var other = ref obj;
        return string.Equals(this.monitoredUri, other.monitoredUri) && string.Equals(this.dialogState, other.dialogState) &&
               string.Equals(this.dialogId, other.dialogId) && string.Equals(this.dialogDirection, other.dialogDirection) &&
               LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.time, other.time);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is DialogStateUpdatedEvent)
        {
            var other = (DialogStateUpdatedEvent)obj;
            return this.Equals(other, comp);
        }

        return false;
    }

    /// <summary>
    /// The strings use ordinal equality, the same as in the comparer overload; only the time check
    /// differs, using ER equality.
    /// </summary>
    public bool Equals(DialogStateUpdatedEvent obj)
    {
        ref var other = ref obj;
        return string.Equals(this.monitoredUri, other.monitoredUri) && string.Equals(this.dialogState, other.dialogState) &&
               string.Equals(this.dialogId, other.dialogId) && string.Equals(this.dialogDirection, other.dialogDirection) &&
               LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.time, other.time);
    }

    /// <summary>
    /// Returns false for null or any other type, so it never throws, unlike CompareTo(object).
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is DialogStateUpdatedEvent)
        {
            var other = (DialogStateUpdatedEvent)obj;
            return this.Equals(other);
        }

        return false;
    }
}
