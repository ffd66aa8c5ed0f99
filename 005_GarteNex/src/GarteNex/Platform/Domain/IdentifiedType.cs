/*
 * Pairs a key with a value in an immutable struct that has structural equality, hashing, ordering
 * and F# %A text. Ordering is lexicographic over the key, then the value, and equality needs both
 * fields to match. The hash folds both fields, so it agrees with that equality. Every comparison
 * and hash goes through F# generic primitives, so nested structural fields compare by content.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A value together with the key that identifies it. Equality and ordering take the key first,
/// then the value.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct Identified<TKey, TValue> : IEquatable<Identified<TKey, TValue>>, IStructuralEquatable, IComparable<Identified<TKey, TValue>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TKey key;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TValue value;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TKey Key
    {
        [DebuggerNonUserCode]
        get => key;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TValue Value
    {
        [DebuggerNonUserCode]
        get => value;
    }

    /// <summary>
    /// Both fields are set once here and are read-only afterwards, so a pair never changes after it
    /// is built.
    /// </summary>
    public Identified(TKey key, TValue value)
    {
        this.key = key;
        this.value = value;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Identified<TKey, TValue>, string>, Unit, string, string, Identified<TKey, TValue>>("%+A"))
            .Invoke(this);

    public int CompareTo(Identified<TKey, TValue> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing obj means that null or a value of another type throws rather than returning an
    /// ordering.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Identified<TKey, TValue>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Identified<TKey, TValue>)obj;
        // Example: keys 1 and 2 return a negative result at once, without the values being read.
        // Keys 5 and 5 give 0 here and fall through to comparing the values.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, key, other.key);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, value, other.value);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are folded last to first, each step mixing the running hash shifted both ways.
        int hash = 0;
        // Trace with value hash v and key hash k: after this step the hash is offset + v, because
        // the shifts of 0 add nothing. The next step adds k plus that hash shifted left 6 and
        // right 2, so swapping the key and the value usually changes the result.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, key) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is Identified<TKey, TValue> other &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, key, other.key) &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, value, other.value);

    /// <summary>
    /// The key is checked first and &amp;&amp; stops there, so the values are compared only when
    /// the keys match.
    /// </summary>
    public bool Equals(Identified<TKey, TValue> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(key, obj.key) &&
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(value, obj.value);

    public override bool Equals(object obj) => obj is Identified<TKey, TValue> other && Equals(other);
}
