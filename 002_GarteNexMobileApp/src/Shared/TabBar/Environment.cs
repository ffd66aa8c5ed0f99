/*
 * Holds the tab bar's input as a two-field record with structural equality, hashing and ordering
 * through the F# generic primitives. The values live in fields named cqa and cqb and are exposed
 * as NavigationItem and ConnectivityIssues. Two environments with the same item and the same
 * OrBool value are equal and hash alike.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Shared.TabBar;

/// <summary>
/// What the tab bar is built from: the item of the page shown, and whether any entity could not be
/// followed live.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Environment : IEquatable<Environment>, IStructuralEquatable, IComparable<Environment>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Stores the navigationItem argument and is compared first.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MVOption<NavigationItem> cqa;

    /// <summary>
    /// Stores the connectivityIssues argument and decides the order only when the items tie.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly OrBool cqb;

    /// <summary>
    /// The parameter names differ from the field names: navigationItem goes to cqa and
    /// connectivityIssues goes to cqb. The Field indices 0 and 1 on the properties below follow the
    /// same order.
    /// </summary>
    public Environment(MVOption<NavigationItem> navigationItem, OrBool connectivityIssues)
    {
        this.cqa = navigationItem;
        this.cqb = connectivityIssues;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public MVOption<NavigationItem> NavigationItem => cqa;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public OrBool ConnectivityIssues => cqb;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Environment, string>, Unit, string, string, Environment>("%+A")).Invoke(this);

    public int CompareTo(Environment obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Environment)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Environment)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(Environment obj, IComparer comp)
    {
        // A null argument ranks below this environment.
        if (obj is null)
        {
            return 1;
        }
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MVOption<NavigationItem>>(comp, cqa, obj.cqa);
        if (result != 0)
        {
            return result;
        }
        // This comparison runs only after the cqa values have compared equal.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<OrBool>(comp, cqb, obj.cqb);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // cqb is hashed before cqa, the reverse of the comparison order, using the same
        // shift-and-add mix with wrap-around as the other records.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<OrBool>(comp, cqb) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MVOption<NavigationItem>>(comp, cqa) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks cqa first and skips cqb when cqa differs.
    /// </summary>
    public bool Equals(Environment obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MVOption<NavigationItem>>(comp, cqa, obj.cqa)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<OrBool>(comp, cqb, obj.cqb);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Environment other && Equals(other, comp);

    public bool Equals(Environment obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MVOption<NavigationItem>>(cqa, obj.cqa)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<OrBool>(cqb, obj.cqb);

    /// <summary>
    /// A non-Environment argument or null gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is Environment other && Equals(other);
}
