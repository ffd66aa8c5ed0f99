/*
 * Pairs a Range, an optional ListenToRecordingListCallsAccess and a DateTimeOffset in an immutable
 * value record, with structural equality, ordering and hashing over all three fields. Ordering is
 * lexicographic in declaration order (Range, then ListenToRecording, then Time) and stops at the
 * first field that differs. Equality checks the same fields with short-circuiting &&, while
 * hashing folds them in the reverse order, starting from Time. Overloads that take an IComparer or
 * IEqualityComparer hand it to every field so an enclosing collection can impose its own
 * comparison. The parameterless overloads use the F# generic defaults.
 */
namespace GarteNex.T.Access;

using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

/// <summary>
/// AnyListCallsAccessUpdatedEvent
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AnyListCallsAccessUpdatedEvent : IComparable<AnyListCallsAccessUpdatedEvent>, IEquatable<AnyListCallsAccessUpdatedEvent>, IStructuralEquatable, IComparable, IStructuralComparable
{
    /// <summary>
    /// Range
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Range Range { get; }
    /// <summary>
    /// ListenToRecording
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<ListenToRecordingListCallsAccess> ListenToRecording { get; }
    /// <summary>
    /// Time
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public System.DateTimeOffset Time { get; }
    /// <summary>
    /// Constructor
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AnyListCallsAccessUpdatedEvent))]
    public AnyListCallsAccessUpdatedEvent(Range range, FSharpValueOption<ListenToRecordingListCallsAccess> listenToRecording, System.DateTimeOffset time)
    {
        Range = range;
        // ListenToRecording is a value option, so absence is represented by ValueNone rather than
        // null. The members below therefore need no null checks for it.
        ListenToRecording = listenToRecording;
        Time = time;
    }
    /// <summary>
    /// ToString
    /// </summary>
    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<AnyListCallsAccessUpdatedEvent, System.String>, Microsoft.FSharp.Core.Unit, string, string, AnyListCallsAccessUpdatedEvent>("%+A")).Invoke(this);
    #region IComparable

    /// <summary>
    /// CompareTo
    /// </summary>
    public int CompareTo(AnyListCallsAccessUpdatedEvent obj)
    {

        AnyListCallsAccessUpdatedEvent _fsharpValue = obj;
        int _res;
        // Captures the F# generic comparer once and reuses it for both the Range and the
        // ListenToRecording comparison.
        System.Collections.IComparer _tmp = LanguagePrimitives.GenericComparer;
        Range _rangeValue = Range;
        // Range decides the order first. Any non-zero result is returned unchanged, so the later
        // fields only matter when the ranges tie.
        _res = (_rangeValue.CompareTo((object)_fsharpValue.Range, _tmp));
        if (_res < 0) {
            return _res;
        }
        if (_res > 0) {
            return _res;
        }
        FSharpValueOption<ListenToRecordingListCallsAccess> _listenValue = ListenToRecording;
        // Second key: the value option's own structural comparison applies here, so ValueNone
        // sorts before any ValueSome. Only a tie at this step reaches Time.
        _res = (_listenValue.CompareTo((object)_fsharpValue.ListenToRecording, _tmp));
        if (_res < 0) {
            return _res;
        }
        if (_res > 0) {
            return _res;
        }

        // Last key: with equal Range and ListenToRecording, the earlier instant sorts first, and
        // equal instants give zero.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.DateTimeOffset>(LanguagePrimitives.GenericComparer, Time, _fsharpValue.Time);

    }
    /// <summary>
    /// CompareTo
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AnyListCallsAccessUpdatedEvent)obj);
    /// <summary>
    /// CompareTo
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        // Unboxing throws NullReferenceException on null and InvalidCastException on an object of
        // another type.
        AnyListCallsAccessUpdatedEvent _fsharpValue = (AnyListCallsAccessUpdatedEvent)(obj);
        int _res;
        Range _rangeValue = Range;
        // Uses the same three-key order as the typed overload, but every field is compared with
        // the caller's comparer instead of the generic default.
        _res = (_rangeValue.CompareTo((object)_fsharpValue.Range, comp));
        if (_res < 0) {
            return _res;
        }
        if (_res > 0) {
            return _res;
        }
        FSharpValueOption<ListenToRecordingListCallsAccess> _listenValue = ListenToRecording;
        _res = (_listenValue.CompareTo((object)_fsharpValue.ListenToRecording, comp));
        if (_res < 0) {
            return _res;
        }
        if (_res > 0) {
            return _res;
        }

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
        // Seeds the hash from Time alone, offset by the fixed constant. Each step is unchecked, so
        // overflow wraps instead of throwing.
        _hash = unchecked(-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTimeOffset>(comp, Time));
        // Mixes in each further field as constant + field hash + (h << 6) + (h >> 2), where h is
        // the running hash. For example, h = 8 contributes 512 + 2 = 514.
        _hash = unchecked(-1640531527 + ListenToRecording.GetHashCode(comp) + ((_hash << 6) + (_hash >> 2)));
        // Range is folded in last. Because every step shifts the running hash, the result depends
        // on which field holds which hash, not just on the set of hashes.
        _hash = unchecked(-1640531527 + Range.GetHashCode(comp) + ((_hash << 6) + (_hash >> 2)));
        return _hash;

    }
    /// <summary>
    /// GetHashCode
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Equals
    /// </summary>
    public bool Equals(AnyListCallsAccessUpdatedEvent obj, System.Collections.IEqualityComparer comp)
    {
        // Compares under the caller's comparer. The && chain stops at the first differing field,
        // so Time is only examined when Range and ListenToRecording already match.
        AnyListCallsAccessUpdatedEvent _fsharpValue = obj;
        return
            Range.Equals(_fsharpValue.Range, comp) &&
            ListenToRecording.Equals((object)_fsharpValue.ListenToRecording, comp) &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.DateTimeOffset>(comp, Time, _fsharpValue.Time);
    }
    /// <summary>
    /// Equals
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        object _fsharpValue = obj;
        // Null or another type gives false rather than an exception.
        return _fsharpValue is AnyListCallsAccessUpdatedEvent _temp5 ? Equals(_temp5, comp) : false;
    }
    /// <summary>
    /// Equals
    /// </summary>
    public bool Equals(AnyListCallsAccessUpdatedEvent obj)
    {
        // Parameterless equality: Range uses its own Equals, and the other two fields use F#
        // generic equality in its equivalence-relation mode, with no external comparer.
        AnyListCallsAccessUpdatedEvent _fsharpValue = obj;
        return
            Range.Equals(_fsharpValue.Range) &&
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<ListenToRecordingListCallsAccess>>(ListenToRecording, _fsharpValue.ListenToRecording) &&
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.DateTimeOffset>(Time, _fsharpValue.Time);
    }
    /// <summary>
    /// Equals
    /// </summary>
    public override bool Equals(object obj)
    {
        object _fsharpValue = obj;
        // Runs a type test, then the typed Equals. A boxed copy of this value is equal to it,
        // while null is not.
        return _fsharpValue is AnyListCallsAccessUpdatedEvent _temp6 ? Equals(_temp6) : false;
    }
    #endregion
}
