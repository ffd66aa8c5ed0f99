/*
 * Immutable value pairing a new Name with the Time it was set. Ordering sorts by Name, then by
 * Time among equal names; Equals and the hash both use the two fields, so equal values hash alike.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// Event representing a name update.
/// </summary>
/// <param name="name">The updated name.</param>
/// <param name="time">The timestamp of the update.</param>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct NameUpdatedEvent(string name, DateTimeOffset time) : IEquatable<NameUpdatedEvent>, IStructuralEquatable, IComparable<NameUpdatedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Gets the updated name.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name { get; } = name;

    /// <summary>
    /// Gets the timestamp of the update.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time { get; } = time;

    /// <inheritdoc/>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NameUpdatedEvent, string>, Unit, string, string, NameUpdatedEvent>("%+A")).Invoke(this);

    /// <inheritdoc/>
    public int CompareTo(NameUpdatedEvent other)
    {
        // Ordinal comparison goes by char codes, so "Zed" sorts before "abe" and a null Name
        // before any other name.
        var cmp = string.CompareOrdinal(Name, other.Name);
        // Time only breaks ties: two "Ann" events at 09:00 and 10:00 compare negative, while "Bob"
        // against "Ann" is positive whatever the times.
        return cmp != 0 ? cmp : Time.CompareTo(other.Time);
    }

    /// <inheritdoc />
    public int CompareTo(object? obj) => CompareTo((NameUpdatedEvent)obj!);

    /// <inheritdoc />
    public int CompareTo(object? obj, IComparer comp)
    {
        // The unboxing cast needs a boxed NameUpdatedEvent; null or another type throws.
        var other = (NameUpdatedEvent)obj!;
        var cmp = string.CompareOrdinal(Name, other.Name);
        return cmp != 0 ? cmp : comp.Compare(Time, other.Time);
    }

    /// <inheritdoc />
    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = 0;
        // With hash still 0 the shift terms vanish, leaving the constant plus the Time hash.
        hash = -1640531527 + (Time.GetHashCode() + ((hash << 6) + (hash >> 2)));
        // Adds the earlier hash shifted left 6 plus shifted right 2 (8 gives 512 + 2 = 514) to the
        // Name hash, with a null Name counting as 0.
        hash = -1640531527 + ((Name?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <inheritdoc />
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <inheritdoc />
    public bool Equals(NameUpdatedEvent other, IEqualityComparer comp) => string.Equals(Name, other.Name) && comp.Equals(Time, other.Time);

    /// <inheritdoc />
    public bool Equals(object? obj, IEqualityComparer comp) => obj is NameUpdatedEvent other && Equals(other, comp);

    /// <inheritdoc />
    public bool Equals(NameUpdatedEvent other) => string.Equals(Name, other.Name) && Time.Equals(other.Time);

    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is NameUpdatedEvent other && Equals(other);
}
