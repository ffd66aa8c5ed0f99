/*
 * Wraps an optional StartedState in a one-case value struct, so that "no SOS" and "an SOS at some
 * step" share one type. All equality, hashing and ordering are delegated to the F# library's
 * generic helpers on the wrapped FSharpValueOption.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.SosCommand;

/// <summary>
/// The SOS, once started; ValueNone means none is under way.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
{
    /// <summary>
    /// ValueNone when no SOS is running; otherwise the step the SOS has reached.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<StartedState> item;

    [DebuggerNonUserCode]
    internal State(FSharpValueOption<StartedState> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static State NewState(FSharpValueOption<StartedState> item) => new(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public FSharpValueOption<StartedState> Item => item;

    /// <summary>
    /// Always 0, because the type has a single case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    public int CompareTo(State obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing null throws NullReferenceException, and a boxed value of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((State)obj, comp);

    /// <summary>
    /// ValueNone sorts before any ValueSome. Two ValueSome values defer to StartedState's tag-first
    /// ordering, so acquiring sorts before sending.
    /// </summary>
    private int CompareTo(State obj, IComparer comp) => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<StartedState>>(comp, item, obj.item);

    /// <summary>
    /// Unlike the record types, there is no shift term: the result is just the constant plus the
    /// option's hash. A default(State) holds ValueNone, so it hashes and compares the same as
    /// StateModule.initial.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<StartedState>>(comp, item);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(State obj, IEqualityComparer comp) => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<StartedState>>(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    public bool Equals(State obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<StartedState>>(item, obj.item);

    /// <summary>
    /// False for null or for any object that is not this State struct.
    /// </summary>
    public override bool Equals(object obj) => obj is State other && Equals(other);
}
