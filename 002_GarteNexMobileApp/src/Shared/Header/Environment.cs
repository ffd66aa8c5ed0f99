/*
 * Holds the two optional parts a header is built from, a back link and a title key, and gives the
 * record value semantics. Two instances with equal fields are equal, hash alike and compare as
 * zero. Comparison and equality take the fields in the order back, then title, while the hash
 * mixes in title first and back second. The overloads that take a comparer pass it down to each
 * field, and the others use the F# generic defaults.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Shared.Header;

/// <summary>
/// What the header is built from: the back link and title key the page's output asked for.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Environment : IEquatable<Environment>, IStructuralEquatable, IComparable<Environment>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The back link, exposed as Back and set only by the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MVOption<Back> cpy;

    /// <summary>
    /// The title key, exposed as Title and set only by the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MVOption<string> cpz;

    /// <summary>
    /// Stores both values as given, without checking them.
    /// </summary>
    public Environment(MVOption<Back> back, MVOption<string> title)
    {
        this.cpy = back;
        this.cpz = title;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public MVOption<Back> Back => cpy;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public MVOption<string> Title => cpz;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Environment, string>, Unit, string, string, Environment>("%+A")).Invoke(this);

    public int CompareTo(Environment obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument gives 1 through the typed overload, and an argument of another type throws
    /// on the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Environment)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Environment)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(Environment obj, IComparer comp)
    {
        // A null argument sorts before any environment.
        if (obj is null)
        {
            return 1;
        }
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MVOption<Back>>(comp, cpy, obj.cpy);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MVOption<string>>(comp, cpz, obj.cpz);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Each step adds the fixed constant, the field's hash, and the running hash shifted left
        // by 6 plus shifted right by 2. Starting from 0, this first step is just the constant plus
        // the title's hash, and the next step mixes that result into the back link's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MVOption<string>>(comp, cpz) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MVOption<Back>>(comp, cpy) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Every field must be equal under comp, and a null argument is never equal.
    /// </summary>
    public bool Equals(Environment obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MVOption<Back>>(comp, cpy, obj.cpy)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MVOption<string>>(comp, cpz, obj.cpz);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Environment other && Equals(other, comp);

    /// <summary>
    /// The same field-by-field test as the overload above, using the default generic equality
    /// instead of a supplied comparer.
    /// </summary>
    public bool Equals(Environment obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MVOption<Back>>(cpy, obj.cpy)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MVOption<string>>(cpz, obj.cpz);

    public override bool Equals(object obj) => obj is Environment other && Equals(other);
}
