/*
 * Wraps a call session's outcome in a single-case F# union: an FSharpResult that holds either an
 * OkState of calls and context or an error of type TError. NewState is the only public way to
 * build one, and Item exposes the Result. Comparison, hashing and equality all pass the Result to
 * F# generic operations, so the meaning of the three type arguments' own comparison and equality
 * carries through.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.CallSession;

/// <summary>
/// A call session: its calls and settings once it works, or why it does not.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class State<TError, TCall, TContext> : IEquatable<State<TError, TCall, TContext>>, IStructuralEquatable, IComparable<State<TError, TCall, TContext>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only data; both the Ok and Error branches live inside it, so equality and order depend
    /// entirely on this Result.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpResult<OkState<TCall, TContext>, TError> item;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public FSharpResult<OkState<TCall, TContext>, TError> Item
    {
        [DebuggerNonUserCode] get => item;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State<,,>))]
    [DebuggerNonUserCode]
    internal State(FSharpResult<OkState<TCall, TContext>, TError> item)
    {
        this.item = item;
    }

    /// <summary>
    /// Allocates a new wrapper on each call; two States built from equal Results are equal but are
    /// separate objects.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static State<TError, TCall, TContext> NewState(FSharpResult<OkState<TCall, TContext>, TError> item) => new State<TError, TCall, TContext>(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        // There is one case, so every State has tag 0.
        [DebuggerNonUserCode] get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State<TError, TCall, TContext>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State<TError, TCall, TContext>, string>, Unit, string, string, State<TError, TCall, TContext>>("%+A")).Invoke(this);

    public int CompareTo(State<TError, TCall, TContext> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to null and gives 1 below; an object that is not this exact closed
    /// generic type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State<TError, TCall, TContext>)obj);

    /// <summary>
    /// Fields are compared in order; a null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (State<TError, TCall, TContext>)obj;
        // Null sorts first, so any State compares greater than null.
        if (other is null) return 1;
        int num;
        // The order is the F# generic comparison of the two Results, with comp passed down to the
        // OkState or TError values inside.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, other.item);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // num starts at 0, so the result is -1640531527 plus the Result's hash; a Result hash of
        // 100 gives -1640531427.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null is unequal; otherwise the Results are matched under comp, which reaches into TCall,
    /// TContext or TError values.
    /// </summary>
    public bool Equals(State<TError, TCall, TContext> obj, IEqualityComparer comp) =>
        obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State<TError, TCall, TContext> other && Equals(other, comp);

    /// <summary>
    /// Uses F# generic equality directly on the two Results when no comparer is given.
    /// </summary>
    public bool Equals(State<TError, TCall, TContext> obj) =>
        obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is State<TError, TCall, TContext> other && Equals(other);
}
