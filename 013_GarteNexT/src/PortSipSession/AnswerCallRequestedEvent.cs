/*
 * Holds an immutable answer-call request: a session id, a video flag, an integer result and a
 * timestamp, set once through the constructor and read back through properties. Equality, hashing
 * and ordering all walk the same four fields, so events with identical values behave as the same
 * key in sets, dictionaries and sorted collections. Ordering and equality check sessionId,
 * videoCall, result and then time, stopping at the first difference, while hashing folds them in
 * the reverse order. Overloads taking an IComparer or IEqualityComparer pass only the time field
 * to that comparer, and the object-typed overloads cast and forward to the typed ones.
 */
namespace GarteNex.T.PortSipSession;

using System;
using global::GarteNex.Platform.Domain;

/// <summary>
/// The CompilationMapping attribute marks the struct as an F# record, and the index on each
/// property fixes that property's place as a record field.
/// </summary>
[Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public readonly struct AnswerCallRequestedEvent : IEquatable<AnswerCallRequestedEvent>, System.Collections.IStructuralEquatable, IComparable<AnswerCallRequestedEvent>, IComparable, System.Collections.IStructuralComparable
{
    /// <summary>
    /// These fields are hidden from the debugger, so only the matching properties show when an
    /// instance is inspected.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int sessionId;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly bool videoCall;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int result;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::System.DateTimeOffset time;

   /// <summary>
   /// DynamicDependency keeps every field and property of this type when the app is trimmed, so
   /// reflection over them, as in the %A formatting in ToString, still works.
   /// </summary>
   [global::System.Diagnostics.CodeAnalysis.DynamicDependency(            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AnswerCallRequestedEvent))]
    public AnswerCallRequestedEvent(int sessionId, bool videoCall, int result, System.DateTimeOffset time)
    {
        // Nothing is validated: zero, negative ids or results and a default DateTimeOffset are all
        // stored as given.
        this.sessionId = sessionId;
        this.videoCall = videoCall;
        this.result = result;
        this.time = time;
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public int SessionId
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return sessionId;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public bool VideoCall
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return videoCall;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public int Result
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return result;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public global::System.DateTimeOffset Time
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return time;
        }
    }

    public override string ToString()
    {
        // Formats the value with the %+A pattern, which prints the record with its field names and
        // values.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<AnswerCallRequestedEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<AnswerCallRequestedEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, AnswerCallRequestedEvent>("%+A")).Invoke(this);
    }

    /// <summary>
    /// The int and bool steps return only -1, 0 or 1, and the final step returns whatever the
    /// generic comparer gives for the times. Example: sessionId 3 against 5 gives 0 - 1 = -1 at
    /// once, and the other fields are never read.
    /// </summary>
    public int CompareTo(AnswerCallRequestedEvent obj)
    {
        ref AnswerCallRequestedEvent objValue = ref obj;

        int a;

        int i = sessionId;

        int j = objValue.sessionId;

        // Subtracting the two comparison results gives the sign without the overflow that i - j
        // could hit when the values are far apart.
        a = ((i > j) ? 1 : 0) - ((i < j) ? 1 : 0);

        if (a < 0)
        {
            return a;
        }
        else if (a > 0)
        {
            return a;
        }
        int b;

        bool k = videoCall;

        bool l = objValue.videoCall;

        // false counts as 0 and true as 1, so a non-video event sorts before a video event with
        // the same session id.
        b = ((k ? 1 : 0) - (l ? 1 : 0));
        if (b < 0)
        {
            return b;

        }
        else if (b > 0)
        {
            return b;

        }
        int c;

        int m = result;

        int n = objValue.result;

        c = ((m > n ? 1 : 0) - (m < n ? 1 : 0));

        if (c < 0)
        {
            return c;

        }
        else if (c > 0)
        {
            return c;

        }
        // Reached only when the first three fields match, and the default F# generic comparer then
        // orders the two timestamps.
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(
            global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, time, objValue.time);
    }

    public int CompareTo(object obj)
    {
        // A null or non-matching argument makes this cast throw instead of returning a result,
        // unlike Equals(object), which returns false.
        return CompareTo((AnswerCallRequestedEvent)obj);
    }

    /// <summary>
    /// Uses the same field order and results as CompareTo(AnswerCallRequestedEvent), except that
    /// comp orders the timestamps.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        AnswerCallRequestedEvent objValue = (AnswerCallRequestedEvent)obj;

        ref AnswerCallRequestedEvent objValue1 = ref objValue;

        int a;

        int i = sessionId;

        int j = objValue1.sessionId;

        a = ((i > j ? 1 : 0) - (i < j ? 1 : 0));

        if (a < 0)
        {
            return a;
        }
        else if (a > 0)
        {
            return a;
        }
        int b;

        bool k = videoCall;

        bool l = objValue1.videoCall;

        b = ((k ? 1 : 0) - (l ? 1 : 0));

        if (b < 0)
        {
            return b;

        }
        else if (b > 0)
        {
            return b;

        }
        int c;

        int m = result;

        int n = objValue1.result;

        c = ((m > n ? 1 : 0) - (m < n ? 1 : 0));

        if (c < 0)
        {
            return c;

        }
        else if (c > 0)
        {
            return c;

        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, time,
            objValue1.time);
    }

    /// <summary>
    /// Each step adds the fixed constant to the next field plus the running value shifted left by 6
    /// and right by 2. Starting from a = 0, the first step reduces to the constant plus the hash of
    /// time. Then result, videoCall as 0 or 1, and sessionId follow, and overflow wraps in the
    /// default unchecked context.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        int a = 0;

        a = (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, time) + ((a << 6) + (a >> 2))));

        a = (-1640531527 + (result + ((a << 6) + (a >> 2))));

        a = (-1640531527 + ((videoCall ? 1 : 0) + ((a << 6) + (a >> 2))));

        return -1640531527 + (sessionId + ((a << 6) + (a >> 2)));
    }

    public override int GetHashCode()
    {
        // Hashes the timestamp with the default F# generic equality comparer.
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false at the first mismatch in the same field order as CompareTo, and only the
    /// timestamp check uses comp.
    /// </summary>
    public bool Equals(AnswerCallRequestedEvent obj, System.Collections.IEqualityComparer comp)
    {
        ref AnswerCallRequestedEvent objValue = ref obj;
        if (this.sessionId == objValue.sessionId)
        {
            if (this.videoCall == objValue.videoCall)
            {
                if (this.result == objValue.result)
                {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.time,
                        objValue.time);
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

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        object objValue = obj;
        // A null argument or a boxed value of another type fails this test and yields false rather
        // than throwing.
        if (!(objValue is AnswerCallRequestedEvent))
        {
            return false;
        }
        else
        {
            AnswerCallRequestedEvent objValue1 = (AnswerCallRequestedEvent)obj;
            return Equals(objValue1, comp);
        }
    }

    public bool Equals(AnswerCallRequestedEvent obj)
    {
        ref AnswerCallRequestedEvent objValue = ref obj;
        if (this.sessionId == objValue.sessionId)
        {
            if (this.videoCall == objValue.videoCall)
            {
                if (this.result == objValue.result)
                {
                    // The timestamps are compared with F# ER equality rather than a supplied
                    // comparer, and the other three fields use ==.
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(
                        this.time, objValue.time);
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

    public override bool Equals(object obj)
    {
        object objValue = obj;
        // Applies the same type test as the comparer overload, then forwards to the typed Equals,
        // which takes no comparer.
        if (!(objValue is AnswerCallRequestedEvent))
        {
            return false;
        }
        else
        {
            AnswerCallRequestedEvent objValue1 = (AnswerCallRequestedEvent)obj;
            return Equals(objValue1);
        }
    }

}
