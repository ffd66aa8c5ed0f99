/*
 * Wraps a single DateTimeOffset in an immutable value record whose equality, ordering and hashing
 * all depend on that timestamp alone. Every overload delegates to the F# core
 * LanguagePrimitives.HashCompare helpers, with either a supplied comparer or the F# generic
 * default. Instances with the same Time therefore act as the same key and sort chronologically.
 * ToString renders the record through F# structured printf formatting.
 */
namespace GarteNex.T.Access;

using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

/// <summary>
/// MineListCallsAccessRemovedEvent
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct MineListCallsAccessRemovedEvent : IComparable<MineListCallsAccessRemovedEvent>, IEquatable<MineListCallsAccessRemovedEvent>, IStructuralEquatable, IComparable, IStructuralComparable
{
    /// <summary>
    /// Time
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public System.DateTimeOffset Time { get; }
    /// <summary>
    /// Constructor
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MineListCallsAccessRemovedEvent))]
    public MineListCallsAccessRemovedEvent(System.DateTimeOffset time)
    {
        // Stores the timestamp without normalising its offset. DateTimeOffset compares and hashes
        // by UTC instant, so equal instants written with different offsets behave as equal.
        Time = time;
    }
    /// <summary>
    /// ToString
    /// </summary>
    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<MineListCallsAccessRemovedEvent, System.String>, Microsoft.FSharp.Core.Unit, string, string, MineListCallsAccessRemovedEvent>("%+A")).Invoke(this);
    #region IComparable

    /// <summary>
    /// CompareTo
    /// </summary>
    public int CompareTo(MineListCallsAccessRemovedEvent obj)
    {

        MineListCallsAccessRemovedEvent _fsharpValue = obj;
        // Orders solely by Time through the F# generic comparer. A negative result means this
        // instant is earlier, and equal instants give zero.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.DateTimeOffset>(LanguagePrimitives.GenericComparer, Time, _fsharpValue.Time);

    }
    /// <summary>
    /// CompareTo
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MineListCallsAccessRemovedEvent)obj);
    /// <summary>
    /// CompareTo
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        // Casting unboxes the argument, so null throws NullReferenceException and an object of
        // another type throws InvalidCastException rather than returning a value.
        MineListCallsAccessRemovedEvent _fsharpValue = (MineListCallsAccessRemovedEvent)(obj);
        // Same single-key ordering, but the caller's comparer decides how the two Time values
        // compare. This lets an enclosing structural comparison pass its comparer through.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.DateTimeOffset>(comp, Time, _fsharpValue.Time);

    }

    #endregion

    #region IStructuralEquatable

    /// <summary>
    /// GetHashCode
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {

        int _hash = 0;
        // The hash is the Time hash plus a fixed constant, computed unchecked so the sum wraps.
        // For example, a Time hash of int.MinValue becomes 506952121.
        _hash = unchecked(-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTimeOffset>(comp, Time));
        return _hash;

    }
    /// <summary>
    /// GetHashCode
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Equals
    /// </summary>
    public bool Equals(MineListCallsAccessRemovedEvent obj, System.Collections.IEqualityComparer comp)
    {
        // Equal exactly when the timestamps are equal under the supplied comparer, since Time is
        // the only state held.
        MineListCallsAccessRemovedEvent _fsharpValue = obj;
        return
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.DateTimeOffset>(comp, Time, _fsharpValue.Time);
    }
    /// <summary>
    /// Equals
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        object _fsharpValue = obj;
        // Returns false for null or another type instead of throwing, unlike the object CompareTo
        // overload.
        return _fsharpValue is MineListCallsAccessRemovedEvent _temp3 ? Equals(_temp3, comp) : false;
    }
    /// <summary>
    /// Equals
    /// </summary>
    public bool Equals(MineListCallsAccessRemovedEvent obj)
    {
        // Uses F# generic equality in its equivalence-relation mode, with no external comparer.
        // For DateTimeOffset this amounts to comparing instants.
        MineListCallsAccessRemovedEvent _fsharpValue = obj;
        return
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.DateTimeOffset>(Time, _fsharpValue.Time);
    }
    /// <summary>
    /// Equals
    /// </summary>
    public override bool Equals(object obj)
    {
        object _fsharpValue = obj;
        // Runs a type test, then the typed Equals. A boxed copy of this value is equal to it,
        // while null or another type gives false.
        return _fsharpValue is MineListCallsAccessRemovedEvent _temp4 ? Equals(_temp4) : false;
    }
    #endregion
}
