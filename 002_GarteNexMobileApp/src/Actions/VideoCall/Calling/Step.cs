/*
 * Pairs a video call step's state, of type T, with its label and gives the pair structural
 * equality, hashing and ordering. State is compared and tested first and label only on a tie,
 * while the hash mixes label first and state second. All overloads without a comparer fall back to
 * LanguagePrimitives' generic comparer or to F# generic equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.VideoCall.Calling;

/// <summary>
/// One step of the video call: its state (unit for the current and pending steps) and the resource
/// name of its label.
/// </summary>

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Step<T> : IEquatable<Step<T>>, IStructuralEquatable, IComparable<Step<T>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T state;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string label;

    /// <summary>
    /// Stores maybeState as the state and label as given, with no check on either.
    /// </summary>
    public Step(T maybeState, string label)
    {
        this.state = maybeState;
        this.label = label;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T State => state;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Label => label;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Step<T>, string>, Unit, string, string, Step<T>>("%+A")).Invoke(this);

    public int CompareTo(Step<T> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Step<T>)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Step<T>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(Step<T> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        // With PastStepState as T, state order follows the tag, so a Failed step sorts after a
        // Completed one whatever their labels.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(comp, state, obj.state);
        if (result != 0)
        {
            return result;
        }
        // Only reached on a state tie, e.g. two Skipped steps, which then order by label.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(comp, label, obj.label);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Starting from 0 the shift terms add nothing, so this yields the fixed constant plus the
        // label's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, label) + ((hash << 6) + (hash >> 2)));
        // Folds the state's hash into the constant and into the previous value shifted left 6 and
        // right 2; reordering these lines changes every hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, state) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Step<T> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T>(comp, state, obj.state)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string>(comp, label, obj.label);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Step<T> other && Equals(other, comp);

    public bool Equals(Step<T> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T>(state, obj.state)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string>(label, obj.label);

    public override bool Equals(object obj) => obj is Step<T> other && Equals(other);
}
