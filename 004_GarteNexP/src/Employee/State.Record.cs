/*
 * Holds an employee's name, PIN and picture as three value options, with TPicture left to the
 * caller. Comparison checks the fields in declaration order (name, PIN, picture) and stops at the
 * first difference. Hashing folds them in reverse order. Equality needs all three to match. The
 * typed CompareTo boxes the struct and uses the IComparer overload with the generic comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Employee;

/// <summary>
/// An employee's record: name, PIN and picture, each optional. State.reducer folds the events
/// into it, one part at a time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct State<TPicture> : IEquatable<State<TPicture>>, IStructuralEquatable, IComparable<State<TPicture>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// ValueNone until a name is set. Read through Name.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Name> pi;

    /// <summary>
    /// ValueNone until a PIN is set. Read through Pin.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Pin> pj;

    /// <summary>
    /// ValueNone until a picture is set. Read through Picture.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<TPicture> pk;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<Name> Name
    {
        [DebuggerNonUserCode] get => pi;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<Pin> Pin
    {
        [DebuggerNonUserCode] get => pj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<TPicture> Picture
    {
        [DebuggerNonUserCode] get => pk;
    }

    /// <summary>
    /// Takes all three parts at once and has no setters, so changing one part means building a new
    /// State that copies the other two.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State<>))]
    public State(FSharpValueOption<Name> name, FSharpValueOption<Pin> pin, FSharpValueOption<TPicture> picture)
    {
        this.pi = name;
        this.pj = pin;
        this.pk = picture;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State<TPicture>, string>, Unit, string, string, State<TPicture>>("%+A")).Invoke(this);

    public int CompareTo(State<TPicture> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State<TPicture>)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (State<TPicture>)obj;
        int num;
        // Example: with equal names and PINs "1234" and "5678", the PIN step returns a negative
        // value and the pictures are never compared. A ValueNone field sorts before any ValueSome.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, pi, other.pi);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, pj, other.pj);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, pk, other.pk);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Starting from 0, num becomes -1640531527 plus the picture's hash. Each later line mixes
        // the running value shifted left 6 and right 2 into the next field's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, pk) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, pj) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, pi) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The &amp;&amp; chain stops at the first field that differs.
    /// </summary>
    public bool Equals(State<TPicture> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, pi, obj.pi)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, pj, obj.pj)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, pk, obj.pk);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State<TPicture> other && Equals(other, comp);

    /// <summary>
    /// Uses FSharp.Core's ER equality, which counts a floating-point NaN as equal to itself. The
    /// comparer overload instead follows whatever comparer it is given.
    /// </summary>
    public bool Equals(State<TPicture> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(pi, obj.pi)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(pj, obj.pj)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(pk, obj.pk);

    public override bool Equals(object obj) => obj is State<TPicture> other && Equals(other);
}
