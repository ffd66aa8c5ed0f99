/*
 * Records that an employee's picture changed, holding a value of the caller-chosen TPicture type
 * in a single read-only field. Equality, ordering and hashing are handed to FSharp.Core generic
 * helpers, so they use whatever TPicture itself provides. The typed CompareTo boxes the struct and
 * reuses the IComparer overload with the generic comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Employee;

/// <summary>
/// An employee's picture was set to Picture.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct PictureUpdatedEvent<TPicture> : IEquatable<PictureUpdatedEvent<TPicture>>, IStructuralEquatable, IComparable<PictureUpdatedEvent<TPicture>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Set once by the constructor and returned by Picture. The readonly struct never changes it
    /// afterwards.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TPicture pf;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TPicture Picture
    {
        [DebuggerNonUserCode] get => pf;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PictureUpdatedEvent<>))]
    public PictureUpdatedEvent(TPicture picture)
    {
        this.pf = picture;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PictureUpdatedEvent<TPicture>, string>, Unit, string, string, PictureUpdatedEvent<TPicture>>("%+A")).Invoke(this);

    public int CompareTo(PictureUpdatedEvent<TPicture> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((PictureUpdatedEvent<TPicture>)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (PictureUpdatedEvent<TPicture>)obj;
        // If TPicture has no ordering, this generic comparison fails at run time, not at compile
        // time.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, pf, other.pf);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // One field and num starting at 0, so the result is -1640531527 plus the picture's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, pf) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(PictureUpdatedEvent<TPicture> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, pf, obj.pf);

    public bool Equals(object obj, IEqualityComparer comp) => obj is PictureUpdatedEvent<TPicture> other && Equals(other, comp);

    /// <summary>
    /// FSharp.Core's ER equality is used here. For a floating-point TPicture, NaN counts as equal
    /// to itself, unlike plain float equality.
    /// </summary>
    public bool Equals(PictureUpdatedEvent<TPicture> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(pf, obj.pf);

    public override bool Equals(object obj) => obj is PictureUpdatedEvent<TPicture> other && Equals(other);
}
