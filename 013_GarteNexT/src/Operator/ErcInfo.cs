/*
 * Holds the name of an operator's response centre as an immutable value with equality, ordering
 * and hashing over that one string. Overloads without a comparer forward to the comparer-taking
 * ones or to F#'s generic primitives, so every overload judges by the name alone.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Operator;

/// <summary>
/// The emergency response centre an operator works for.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ErcInfo : IEquatable<ErcInfo>, IStructuralEquatable, IComparable<ErcInfo>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string name;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name
    {
        [DebuggerNonUserCode] get => name;
    }

    /// <summary>
    /// The name is stored as given. Null is accepted, and default(ErcInfo) also has a null name.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ErcInfo))]
    public ErcInfo(string name)
    {
        this.name = name;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ErcInfo, string>, Unit, string, string, ErcInfo>("%+A")).Invoke(this);

    /// <summary>
    /// Uses F#'s generic comparer, which orders strings ordinally: "B" sorts before "a" because 66
    /// &lt; 97.
    /// </summary>
    public int CompareTo(ErcInfo obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws on null or on a boxed value of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ErcInfo)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ErcInfo)obj;
        int num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, name, other.name);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With seed 0 the shift term is 0, so the result is the constant plus the name's hash. A
        // null name hashes to 0, which leaves the constant alone.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, name) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ErcInfo obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, name, obj.name);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ErcInfo other && Equals(other, comp);

    /// <summary>
    /// F#'s equality on strings is ordinal, so "ERC" and "erc" are unequal.
    /// </summary>
    public bool Equals(ErcInfo obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(name, obj.name);

    public override bool Equals(object obj) => obj is ErcInfo other && Equals(other);
}
