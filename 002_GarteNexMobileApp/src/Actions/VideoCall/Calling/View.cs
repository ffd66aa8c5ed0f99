/*
 * Records how far the video call has got before it is answered, as an immutable record of four
 * read-only fields set once by the constructor and read through matching properties. Equality,
 * hashing and ordering are structural: each walks the past steps, current step, future steps and
 * skip flag through the F# generic helpers. Two views built from equal parts are therefore equal,
 * hash alike and compare as 0. ToString prints the whole record with F# structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.VideoCall.Calling;

/// <summary>
/// The progress of the video call: the finished steps in order, the step under way and the steps
/// still to come, and whether the remaining steps up to the call may be skipped.
/// </summary>

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Finished steps, each carrying a PastStepState; comparison and equality go element by
    /// element, so the same steps in another order make a different view.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Collections.FSharpList<Step<PastStepState>> pastSteps;

    /// <summary>
    /// Typed with Unit where past steps use PastStepState, so only finished steps carry extra
    /// state.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Step<global::Microsoft.FSharp.Core.Unit> currentStep;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Collections.FSharpList<Step<global::Microsoft.FSharp.Core.Unit>> futureSteps;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool canSkip;

    /// <summary>
    /// previousSteps fills pastSteps and nextSteps fills futureSteps. The arguments are stored as
    /// given, with no null check and no copy, so whatever lists the caller passes are the ones
    /// later compared and hashed.
    /// </summary>
    public View(global::Microsoft.FSharp.Collections.FSharpList<Step<PastStepState>> previousSteps, Step<global::Microsoft.FSharp.Core.Unit> currentStep, global::Microsoft.FSharp.Collections.FSharpList<Step<global::Microsoft.FSharp.Core.Unit>> nextSteps, bool canSkip)
    {
        this.pastSteps = previousSteps;
        this.currentStep = currentStep;
        this.futureSteps = nextSteps;
        this.canSkip = canSkip;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::Microsoft.FSharp.Collections.FSharpList<Step<PastStepState>> PastSteps => pastSteps;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Step<global::Microsoft.FSharp.Core.Unit> CurrentStep => currentStep;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::Microsoft.FSharp.Collections.FSharpList<Step<global::Microsoft.FSharp.Core.Unit>> FutureSteps => futureSteps;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool CanSkip => canSkip;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Delegates to the private overload with F#'s generic comparer, which is then passed down to
    /// every field comparison.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to null and yields 1; an object of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        // Any view sorts after null, so nulls come first in ascending order.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // F# lists compare lexicographically: the first differing step decides, and a list that is
        // a prefix of the other sorts first, so [a] sorts before [a; b].
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<Step<PastStepState>>>(comp, pastSteps, obj.pastSteps);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Step<global::Microsoft.FSharp.Core.Unit>>(comp, currentStep, obj.currentStep);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<Step<global::Microsoft.FSharp.Core.Unit>>>(comp, futureSteps, obj.futureSteps);
        if (result != 0)
        {
            return result;
        }
        // Reached only when both lists and the current step tie; false sorts before true, so a
        // view that cannot skip comes first.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, canSkip, obj.canSkip);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are mixed last to first, starting with canSkip. While hash is still 0 the shift
        // term is 0, so this first step is just the constant plus canSkip's hash. Each later step
        // folds in the running value shifted left six and right two, which makes the result depend
        // on field order.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, canSkip) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<Step<global::Microsoft.FSharp.Core.Unit>>>(comp, futureSteps) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Step<global::Microsoft.FSharp.Core.Unit>>(comp, currentStep) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<Step<PastStepState>>>(comp, pastSteps) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks fields in declaration order and stops at the first mismatch, passing the given
    /// comparer down to each.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<Step<PastStepState>>>(comp, pastSteps, obj.pastSteps)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Step<global::Microsoft.FSharp.Core.Unit>>(comp, currentStep, obj.currentStep)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<Step<global::Microsoft.FSharp.Core.Unit>>>(comp, futureSteps, obj.futureSteps)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, canSkip, obj.canSkip);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// The comparer-free path behind IEquatable and Equals(object); like the overload above it
    /// returns false for null.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<Step<PastStepState>>>(pastSteps, obj.pastSteps)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Step<global::Microsoft.FSharp.Core.Unit>>(currentStep, obj.currentStep)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<Step<global::Microsoft.FSharp.Core.Unit>>>(futureSteps, obj.futureSteps)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<bool>(canSkip, obj.canSkip);

    /// <summary>
    /// A null or non-View argument gives false without throwing, unlike the CompareTo overloads
    /// that cast.
    /// </summary>
    public override bool Equals(object obj) => obj is View other && Equals(other);
}
