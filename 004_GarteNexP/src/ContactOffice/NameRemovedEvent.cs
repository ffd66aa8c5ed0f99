using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// Event representing the removal of the name.
/// </summary>
/// <param name="time">The timestamp of the removal.</param>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct NameRemovedEvent(DateTimeOffset time) : IEquatable<NameRemovedEvent>, IStructuralEquatable, IComparable<NameRemovedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Gets the timestamp of the removal.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset Time { get; } = time;

    /// <inheritdoc/>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NameRemovedEvent, string>, Unit, string, string, NameRemovedEvent>("%+A")).Invoke(this);

    /// <inheritdoc/>
    public int CompareTo(NameRemovedEvent other) => Time.CompareTo(other.Time);

    /// <inheritdoc />
    public int CompareTo(object? obj) => CompareTo((NameRemovedEvent)obj!);

    /// <inheritdoc />
    public int CompareTo(object? obj, IComparer comp) => comp.Compare(Time, ((NameRemovedEvent)obj!).Time);

    /// <inheritdoc />
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + Time.GetHashCode();

    /// <inheritdoc />
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <inheritdoc />
    public bool Equals(NameRemovedEvent other, IEqualityComparer comp) => comp.Equals(Time, other.Time);

    /// <inheritdoc />
    public bool Equals(object? obj, IEqualityComparer comp) => obj is NameRemovedEvent other && Equals(other, comp);

    /// <inheritdoc />
    public bool Equals(NameRemovedEvent other) => Time.Equals(other.Time);

    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is NameRemovedEvent other && Equals(other);
}
