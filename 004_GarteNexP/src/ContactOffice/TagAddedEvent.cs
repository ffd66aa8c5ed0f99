/*
 * Immutable value recording that a Tag was added at a given Time. Events order by Tag, compared
 * ordinally, and then by Time; Equals uses ordinal string equality, so a compare result of 0 and
 * equality agree.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// Event representing the addition of a tag.
/// </summary>
/// <param name="tag">The added tag.</param>
/// <param name="time">The timestamp of the addition.</param>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TagAddedEvent(string tag, DateTimeOffset time) : IEquatable<TagAddedEvent>, IStructuralEquatable, IComparable<TagAddedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Gets the added tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Tag { get; } = tag;

    /// <summary>
    /// Gets the timestamp of the addition.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time { get; } = time;

    /// <inheritdoc/>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TagAddedEvent, string>, Unit, string, string, TagAddedEvent>("%+A")).Invoke(this);

    /// <inheritdoc/>
    public int CompareTo(TagAddedEvent other)
    {
        // A null Tag sorts before any non-null tag, and case counts: "B" comes before "a".
        var cmp = string.CompareOrdinal(Tag, other.Tag);
        // Example: "home" at 08:00 against "home" at 07:00 returns positive, as only the times
        // differ.
        return cmp != 0 ? cmp : Time.CompareTo(other.Time);
    }

    /// <inheritdoc />
    public int CompareTo(object? obj) => CompareTo((TagAddedEvent)obj!);

    /// <inheritdoc />
    public int CompareTo(object? obj, IComparer comp)
    {
        // Throws unless obj is a boxed TagAddedEvent.
        var other = (TagAddedEvent)obj!;
        var cmp = string.CompareOrdinal(Tag, other.Tag);
        // The comparer passed in is applied to Time alone, never to Tag.
        return cmp != 0 ? cmp : comp.Compare(Time, other.Time);
    }

    /// <inheritdoc />
    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = 0;
        hash = -1640531527 + (Time.GetHashCode() + ((hash << 6) + (hash >> 2)));
        // The Tag hash, or 0 for null, is added to the prior hash times 64, the prior hash shifted
        // right by 2 and the constant; Time enters before Tag.
        hash = -1640531527 + ((Tag?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <inheritdoc />
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <inheritdoc />
    public bool Equals(TagAddedEvent other, IEqualityComparer comp) => string.Equals(Tag, other.Tag) && comp.Equals(Time, other.Time);

    /// <inheritdoc />
    public bool Equals(object? obj, IEqualityComparer comp) => obj is TagAddedEvent other && Equals(other, comp);

    /// <inheritdoc />
    public bool Equals(TagAddedEvent other) => string.Equals(Tag, other.Tag) && Time.Equals(other.Time);

    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is TagAddedEvent other && Equals(other);
}
