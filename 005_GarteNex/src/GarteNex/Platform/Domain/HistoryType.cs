/*
 * Defines a history as a class wrapping one HistoryF whose bound points to another History, so a
 * chain of objects runs from the newest entry back to the oldest, which has no bound. Equality,
 * ordering and hashing all pass to that HistoryF and so recurse through every earlier entry. Both
 * the work and the call depth grow with the length of the history.
 */
namespace GarteNex.Platform.Domain;
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// A value over time: the newest entry, linked through its bounds to every earlier one. The
/// functions over it live in the History module.
/// </summary>
[Serializable]
[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class History<A> : IEquatable<History<A>>, IStructuralEquatable, IComparable<History<A>>, IComparable, IStructuralComparable
{
    internal readonly HistoryF<History<A>, A> historyF;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public HistoryF<History<A>, A> HistoryF => historyF;
    public History(HistoryF<History<A>, A> historyF)
    { this.historyF = historyF; }
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<History<A>, string>, Unit, string, string, History<A>>("%+A"))
            .Invoke(this);
    /// <summary>
    /// A null argument sorts before this object, so the result is 1.
    /// </summary>
    public int CompareTo(History<A> obj) => obj is null ? 1 : historyF.CompareTo((object)obj.historyF, LanguagePrimitives.GenericComparer);
    /// <summary>
    /// The cast lets null through to the typed overload but throws for another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((History<A>)obj);
    /// <summary>
    /// Any argument that is not a History, null included, gives 1 instead of throwing.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => obj is History<A> other ? historyF.CompareTo((object)other.historyF, comp) : 1;
    /// <summary>
    /// Adds the fixed constant to the entry's hash with no shifting, so histories differ in hash
    /// only as far as their entries do.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
        => -1640531527 + historyF.GetHashCode(comp);
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(object obj, IEqualityComparer comp)
        => obj is History<A> other && historyF.Equals((object)other.historyF, comp);
    /// <summary>
    /// Null gives false; otherwise the newest entries are compared first, then each earlier one
    /// through the bounds.
    /// </summary>
    public bool Equals(History<A> obj)
        => obj is not null && historyF.Equals(obj.historyF);
    public override bool Equals(object obj)
        => obj is History<A> other && Equals(other);
}
