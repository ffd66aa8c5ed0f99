/*
 * Holds an operator direction's optional exchange details as an immutable value with structural
 * equality, ordering and hashing over that one FSharpValueOption. ValueNone means nothing is set,
 * and default(State) is that empty state.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OperatorDirection;

/// <summary>
/// An operator direction: its exchange details, if set.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<AsteriskInfo> asteriskInfo;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<AsteriskInfo> AsteriskInfo
    {
        [DebuggerNonUserCode] get => asteriskInfo;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State))]
    public State(FSharpValueOption<AsteriskInfo> asteriskInfo)
    {
        // Takes the option as given. A ValueSome may wrap an AsteriskInfo whose queue is null.
        this.asteriskInfo = asteriskInfo;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    /// <summary>
    /// Uses F#'s generic comparer, so ValueNone sorts before any ValueSome and two ValueSome values
    /// order by queue.
    /// </summary>
    public int CompareTo(State obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws on null or on a boxed value of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (State)obj;
        int num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, asteriskInfo, other.asteriskInfo);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // From seed 0 the shift term is 0, which leaves the constant plus the option's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, asteriskInfo) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(State obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, asteriskInfo, obj.asteriskInfo);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// Two ValueNone states are equal, and two ValueSome states are equal when their AsteriskInfo
    /// queues match.
    /// </summary>
    public bool Equals(State obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(asteriskInfo, obj.asteriskInfo);

    /// <summary>
    /// Null or another type yields false rather than throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is State other && Equals(other);
}
