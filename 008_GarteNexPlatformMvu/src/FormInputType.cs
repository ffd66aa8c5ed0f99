using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// What the user entered in one form field, and whether the entry is still in progress: transient
/// while typing, not transient once final, unset when nobody said. The module code reads the
/// fields as ju and jv.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FormInput<T> : IEquatable<FormInput<T>>, IStructuralEquatable, IComparable<FormInput<T>>, IComparable, IStructuralComparable, IMonoid<FormInput<T>>
    where T : IMonoid<T>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MVOption<bool> ju;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T jv;

    public FormInput(MVOption<bool> transience, T input)
    {
        this.ju = transience;
        this.jv = input;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public MVOption<bool> Transience => ju;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public T Input => jv;

    /// <summary>
    /// Nothing entered and no transience: appending it on either side changes nothing.
    /// </summary>
    public static FormInput<T> Empty => new FormInput<T>(Monoid.Empty<MVOption<bool>>(), Monoid.Empty<T>());

    /// <summary>
    /// Combines field by field, so a later input adds to or overrides an earlier one the way its
    /// own monoid says.
    /// </summary>
    public static FormInput<T> Append(FormInput<T> m1, FormInput<T> m2) => new FormInput<T>(AppendOf(m1.ju, m2.ju), AppendOf(m1.jv, m2.jv));

    private static TMonoid AppendOf<TMonoid>(TMonoid m1, TMonoid m2) where TMonoid : IMonoid<TMonoid> => TMonoid.Append(m1, m2);

    public int CompareTo(FormInput<T> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((FormInput<T>)obj);

    public int CompareTo(object obj, IComparer comp) => this.CompareTo((FormInput<T>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(FormInput<T> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ju, obj.ju);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, jv, obj.jv);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, jv) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ju) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(FormInput<T> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ju, obj.ju)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, jv, obj.jv);

    public bool Equals(object obj, IEqualityComparer comp) => obj is FormInput<T> other && this.Equals(other, comp);

    public bool Equals(FormInput<T> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ju, obj.ju)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(jv, obj.jv);

    public override bool Equals(object obj) => obj is FormInput<T> other && this.Equals(other);
}
