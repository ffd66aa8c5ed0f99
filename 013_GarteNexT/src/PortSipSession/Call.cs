/*
 * Wraps one GarteNex.Shared.PortSipSession.Number in a single-case reference type, keeping a call
 * a distinct type from a bare Number. NewCall is the public way to build one. Equality, hashing
 * and ordering all defer to the wrapped Number through FSharp.Core's generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// A call, known by its PortSIP session number.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class Call : IEquatable<Call>, IStructuralEquatable, IComparable<Call>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.PortSipSession.Number item;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public GarteNex.Shared.PortSipSession.Number Item
    {
        [DebuggerNonUserCode] get => item;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Call))]
    [DebuggerNonUserCode]
    internal Call(GarteNex.Shared.PortSipSession.Number item)
    {
        this.item = item;
    }

    /// <summary>
    /// Each call returns a new instance; two Calls holding equal Numbers are Equal and hash the
    /// same, yet are different references.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Call NewCall(GarteNex.Shared.PortSipSession.Number item) => new Call(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        // Always 0, because Call has a single case.
        [DebuggerNonUserCode] get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Call, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Call, string>, Unit, string, string, Call>("%+A")).Invoke(this);

    public int CompareTo(Call obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Call)obj);

    /// <summary>
    /// Fields are compared in order; a null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Call)obj;
        // A null other makes this value the greater and returns 1. A non-null obj of another type
        // never gets here, since the cast above throws InvalidCastException first.
        if (other is null) return 1;
        int num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, other.item);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num starting at 0, the result is the fixed constant plus the Number's hash, so
        // equal Numbers always give equal Call hashes.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null obj gives false before item is read.
    /// </summary>
    public bool Equals(Call obj, IEqualityComparer comp) =>
        obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Call other && Equals(other, comp);

    public bool Equals(Call obj) =>
        obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is Call other && Equals(other);
}
