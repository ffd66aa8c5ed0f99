/*
 * A sealed reference-type record pairing a value with its output, with structural equality,
 * ordering and hashing built from both fields. Unlike the Versioned struct it can receive null
 * references, so the typed comparison and equality handle a null argument explicitly. Ordering and
 * equality look at value before output. ToString prints the record through the %+A format.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A value together with the output written while it was made; the outputs of the steps that
/// make a value are appended in turn.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Writer<TOutput, TValue> : IEquatable<Writer<TOutput, TValue>>, IStructuralEquatable, IComparable<Writer<TOutput, TValue>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TValue value;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TOutput output;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TValue Value
    {
        [DebuggerNonUserCode]
        get => value;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TOutput Output
    {
        [DebuggerNonUserCode]
        get => output;
    }

    public Writer(TValue value, TOutput output)
    {
        this.value = value;
        this.output = output;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Writer<TOutput, TValue>, string>, Unit, string, string, Writer<TOutput, TValue>>("%+A"))
            .Invoke(this);

    /// <summary>
    /// The argument is boxed as object only to reach the comparer overload, which casts it back.
    /// </summary>
    public int CompareTo(Writer<TOutput, TValue> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Writer<TOutput, TValue>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // A reference of another type throws on this cast; null passes through to the check below.
        var other = (Writer<TOutput, TValue>)obj;
        if (other is null)
        {
            // Any Writer ranks after null, so a null argument gives a positive result.
            return 1;
        }
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, value, other.value);
        if (result != 0)
        {
            return result;
        }
        // Reached only when the values tie; for example, equal values with outputs "a" and "b" are
        // ordered by the output comparison.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, output, other.output);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are folded last to first, each step mixing the running hash shifted both ways.
        int hash = 0;
        // Output is folded in first and value second, the reverse of the comparison order; equal
        // records still get equal hashes either way.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, output) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is Writer<TOutput, TValue> other &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, value, other.value) &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, output, other.output);

    /// <summary>
    /// A null argument is unequal to any instance instead of throwing.
    /// </summary>
    public bool Equals(Writer<TOutput, TValue> obj) =>
        obj is not null &&
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(value, obj.value) &&
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(output, obj.output);

    public override bool Equals(object obj) => obj is Writer<TOutput, TValue> other && Equals(other);
}
