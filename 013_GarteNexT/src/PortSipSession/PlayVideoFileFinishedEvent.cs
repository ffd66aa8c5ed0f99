/*
 * Holds a session id and a timestamp as one immutable value with value equality, ordering and
 * hashing over both fields. Every comparison and equality method checks sessionId first and looks
 * at time only when the ids match. As a result, instances sort by session and then
 * chronologically. The overloads that take an IComparer or IEqualityComparer pass it on only to
 * the time field. The plain overloads use F# generic comparison or equality for time.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct PlayVideoFileFinishedEvent : 
    IEquatable<PlayVideoFileFinishedEvent>, 
    IComparable, 
    IComparable<PlayVideoFileFinishedEvent>, 
    IStructuralEquatable, 
    IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int sessionId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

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
    /// Assigns both arguments unchanged; no range or validity check is made on either.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PlayVideoFileFinishedEvent))]
    public PlayVideoFileFinishedEvent(int sessionId, DateTimeOffset time)
    {
        this.sessionId = sessionId;
        this.time = time;
    }

    /// <summary>
    /// Formats with the F# "%+A" pattern, which prints the record with its field names and values.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlayVideoFileFinishedEvent, string>, Unit, string, string, PlayVideoFileFinishedEvent>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by sessionId, then by time through the F# generic comparer; e.g. ids 3 and 5 give -1
    /// without reading time, while equal ids fall through to the time comparison.
    /// </summary>
    public int CompareTo(PlayVideoFileFinishedEvent obj)
    {
        int num = this.sessionId;
        int num2 = obj.sessionId;
        // Yields exactly -1, 0 or 1 without subtracting the ids, so ids near int.MinValue and
        // int.MaxValue cannot flip the sign.
        int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
        return (num3 != 0) ? num3 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, obj.time);
    }

    /// <summary>
    /// Unboxes obj directly, so a null or a boxed value of another type throws instead of returning
    /// a result.
    /// </summary>
    public int CompareTo(object obj)
    {
        return this.CompareTo((PlayVideoFileFinishedEvent)obj);
    }

    /// <summary>
    /// Same order as the typed CompareTo, but comp decides only the time comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        PlayVideoFileFinishedEvent playVideoFileFinishedEvent = (PlayVideoFileFinishedEvent)obj;
        int num = this.sessionId;
        int num2 = playVideoFileFinishedEvent.sessionId;
        int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
        return (num3 != 0) ? num3 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, playVideoFileFinishedEvent.time);
    }

    /// <summary>
    /// Mixes in the time hash, then sessionId, each step adding the constant, the field hash, num
    /// shifted left 6 and num shifted right 2; starting from num = 0, the first step is just the
    /// constant plus the time hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.sessionId + ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Uses the F# generic equality comparer so that plain hashing and the comparer-taking overload
    /// give the same number.
    /// </summary>
    public override int GetHashCode()
    {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(PlayVideoFileFinishedEvent obj, IEqualityComparer comp)
    {
        if (this.sessionId != obj.sessionId)
        {
            return false;
        }
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        object obj2 = obj;
        // A null or any other type fails the pattern test, giving false rather than an exception.
        if (obj2 is PlayVideoFileFinishedEvent)
        {
            PlayVideoFileFinishedEvent obj3 = (PlayVideoFileFinishedEvent)obj;
            return this.Equals(obj3, comp);
        }
        return false;
    }

    /// <summary>
    /// Same field order as the comparer overload, but time uses F# equivalence-relation equality
    /// instead of a supplied comparer.
    /// </summary>
    public bool Equals(PlayVideoFileFinishedEvent obj)
    {
        if (this.sessionId != obj.sessionId)
        {
            return false;
        }
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time);
    }

    public override bool Equals(object obj)
    {
        object obj2 = obj;
        if (obj2 is PlayVideoFileFinishedEvent)
        {
            PlayVideoFileFinishedEvent obj3 = (PlayVideoFileFinishedEvent)obj;
            return this.Equals(obj3);
        }
        return false;
    }
}
