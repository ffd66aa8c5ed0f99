/*
 * Wraps an optional OnlineMessage in a single-case union whose one field is an F# value option,
 * either ValueNone or ValueSome with the message. With only one case, Tag is always 0, and
 * comparison, hashing and equality each defer entirely to the wrapped value option through the F#
 * generic primitives. Instances are built only through NewState because the constructor is
 * internal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessageOld;

/// <summary>
/// A chat message in the format kept before sent messages named their sender.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class State<TInformation, TBody> : IEquatable<State<TInformation, TBody>>, IStructuralEquatable, IComparable<State<TInformation, TBody>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// A value option is a struct, so this field is never null; only the State reference itself can
    /// be.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<OnlineMessage<TInformation, TBody>> item;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public FSharpValueOption<OnlineMessage<TInformation, TBody>> Item
    {
        [DebuggerNonUserCode] get => item;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State<,>))]
    [DebuggerNonUserCode]
    internal State(FSharpValueOption<OnlineMessage<TInformation, TBody>> item)
    {
        this.item = item;
    }

    /// <summary>
    /// The only way to build a State outside the assembly. It wraps the given option without
    /// inspecting it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static State<TInformation, TBody> NewState(FSharpValueOption<OnlineMessage<TInformation, TBody>> item) => new State<TInformation, TBody>(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        // Always 0, since there is only one case.
        [DebuggerNonUserCode] get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State<TInformation, TBody>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State<TInformation, TBody>, string>, Unit, string, string, State<TInformation, TBody>>("%+A")).Invoke(this);

    public int CompareTo(State<TInformation, TBody> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException for a foreign type, while a null obj passes through to
    /// the null rule below.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State<TInformation, TBody>)obj);

    /// <summary>
    /// Fields are compared in order; a null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (State<TInformation, TBody>)obj;
        if (other is null) return 1;
        int num;
        // The whole order is the value option's order under comp, so the wrapped message decides
        // whenever both sides hold one.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, other.item);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num = 0, both shift terms are 0, so the hash is -1640531527 plus the hash of the
        // value option.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null obj is unequal; otherwise the options are compared with the caller's comparer.
    /// </summary>
    public bool Equals(State<TInformation, TBody> obj, IEqualityComparer comp) =>
        obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State<TInformation, TBody> other && Equals(other, comp);

    /// <summary>
    /// Equivalence-relation equality treats NaN as equal to itself, keeping equality reflexive for
    /// dictionary keys.
    /// </summary>
    public bool Equals(State<TInformation, TBody> obj) =>
        obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    /// <summary>
    /// Null or any other type gives false rather than throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is State<TInformation, TBody> other && Equals(other);
}
