/*
 * Carries a Range of anyone's calls that may be listed, plus an optional right to listen to their
 * recordings, as a readonly F# record struct. Both fields are set once in the constructor and read
 * through their properties. Comparison looks at range first and at listenToRecording only on a
 * tie; equality needs both to match, and the hash folds both into one number.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

/// <summary>
/// Sets which of anyone's calls may be listed, and whether their recordings may be heard.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct UpdateAnyListCallsAccessCommand : IEquatable<UpdateAnyListCallsAccessCommand>, IStructuralEquatable, IComparable<UpdateAnyListCallsAccessCommand>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Range range;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Range Range
    {
        [DebuggerNonUserCode] get => range;
    }

    /// <summary>
    /// ValueNone when the command carries no listening right, ValueSome with the
    /// ListenToRecordingListCallsAccess otherwise; as a struct option it does not allocate.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<ListenToRecordingListCallsAccess> listenToRecording;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<ListenToRecordingListCallsAccess> ListenToRecording
    {
        [DebuggerNonUserCode] get => listenToRecording;
    }

    /// <summary>
    /// Stores both arguments as given with no check, so a value option of ValueNone is accepted.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UpdateAnyListCallsAccessCommand))]
    public UpdateAnyListCallsAccessCommand(Range range, FSharpValueOption<ListenToRecordingListCallsAccess> listenToRecording)
    {
        this.range = range;
        this.listenToRecording = listenToRecording;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateAnyListCallsAccessCommand, string>, Unit, string, string, UpdateAnyListCallsAccessCommand>("%+A")).Invoke(this);

    public int CompareTo(UpdateAnyListCallsAccessCommand obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws NullReferenceException for null and InvalidCastException for a boxed value
    /// of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((UpdateAnyListCallsAccessCommand)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (UpdateAnyListCallsAccessCommand)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, range, other.range);
        // A nonzero Range comparison decides the order outright, so listenToRecording breaks ties
        // only.
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, listenToRecording, other.listenToRecording);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // listenToRecording is folded in before range: num becomes -1640531527 + h(listen), then
        // the second line adds h(range) plus num shifted left 6 plus num shifted right 2. Swapping
        // the two lines changes the hash value, though equal commands still hash equally.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, listenToRecording) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, range) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The &amp;&amp; stops at the first mismatch, so listenToRecording is compared only when the
    /// ranges match under comp.
    /// </summary>
    public bool Equals(UpdateAnyListCallsAccessCommand obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, range, obj.range)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, listenToRecording, obj.listenToRecording);

    public bool Equals(object obj, IEqualityComparer comp) => obj is UpdateAnyListCallsAccessCommand other && Equals(other, comp);

    /// <summary>
    /// Without a comparer both fields use F# generic equality directly, range first.
    /// </summary>
    public bool Equals(UpdateAnyListCallsAccessCommand obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(range, obj.range)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(listenToRecording, obj.listenToRecording);

    public override bool Equals(object obj) => obj is UpdateAnyListCallsAccessCommand other && Equals(other);
}
