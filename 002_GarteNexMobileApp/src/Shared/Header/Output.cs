/*
 * Header Output record combines two optional fields, a back link and a title key, through Empty
 * and Append. Both defer to the field type's own monoid operations. Equality, hashing and ordering
 * are all structural over the same two fields, taken Back first and then Title. This keeps equal
 * records comparing as 0 and hashing alike.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Shared.Header;

/// <summary>
/// What a page asks of the header: a back link and a title key. Outputs are appended field by
/// field, so the later page step that sets a field wins.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Output : IEquatable<Output>, IStructuralEquatable, IComparable<Output>, IComparable, IStructuralComparable, IMonoid<Output>
{
    /// <summary>
    /// Storage for the back link, exposed read-only through Back.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MVOption<Back> cpw;

    /// <summary>
    /// Storage for the title key, exposed read-only through Title.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MVOption<string> cpx;

    public Output(MVOption<Back> back, MVOption<string> title)
    {
        this.cpw = back;
        this.cpx = title;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public MVOption<Back> Back => cpw;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public MVOption<string> Title => cpx;

    /// <summary>
    /// A new instance is built on every access, and each field is set from that field type's monoid
    /// Empty.
    /// </summary>
    public static Output Empty => new Output(Monoid.Empty<MVOption<Back>>(), Monoid.Empty<MVOption<string>>());

    /// <summary>
    /// Neither input is changed. Each field is combined separately and a fresh Output is returned.
    /// </summary>
    public static Output Append(Output m1, Output m2) => new Output(MVOption<Back>.Append(m1.cpw, m2.cpw), MVOption<string>.Append(m1.cpx, m2.cpx));

    /// <summary>
    /// "%+A" prints the record with F# structured formatting, including field names.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Output, string>, Unit, string, string, Output>("%+A")).Invoke(this);

    public int CompareTo(Output obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Output argument throws InvalidCastException. A null argument reaches the null check
    /// below and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Output)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Output)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(Output obj, IComparer comp)
    {
        // Any instance sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MVOption<Back>>(comp, cpw, obj.cpw);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MVOption<string>>(comp, cpx, obj.cpx);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Both fields that Equals checks feed the hash, so equal records hash alike. Title is
        // mixed first and then Back. Each step adds the field hash and the running hash shifted
        // left 6 and right 2 to a fixed constant.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MVOption<string>>(comp, cpx) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MVOption<Back>>(comp, cpw) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Fields are compared through comp, so the caller's comparer decides field equality.
    /// </summary>
    public bool Equals(Output obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MVOption<Back>>(comp, cpw, obj.cpw)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MVOption<string>>(comp, cpx, obj.cpx);

    /// <summary>
    /// Null or any other type gives false rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Output other && Equals(other, comp);

    /// <summary>
    /// Uses the equivalence-relation form of F# generic equality instead of an external comparer.
    /// </summary>
    public bool Equals(Output obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MVOption<Back>>(cpw, obj.cpw)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MVOption<string>>(cpx, obj.cpx);

    public override bool Equals(object obj) => obj is Output other && Equals(other);
}
