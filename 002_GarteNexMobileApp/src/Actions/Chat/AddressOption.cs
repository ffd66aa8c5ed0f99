/*
 * Holds one saved address for the chat as an immutable record of region, district and street line,
 * each a type from the shared Georgian address module. The constructor stores the region it is
 * given and does not derive it from the district, so nothing here keeps the two consistent.
 * Equality, hashing and ordering are structural over the three fields, so sorting options groups
 * them by region, then district, then line.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat;

/// <summary>
/// A saved address as the chat shows it: the region (derived from the district), the district and
/// the street line.
/// </summary>

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AddressOption : IEquatable<AddressOption>, IStructuralEquatable, IComparable<AddressOption>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Decides the order first, using whatever comparison the Region type provides; district is
    /// consulted only for options in the same region.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Shared.GeorgianAddressModule.Region region;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Shared.GeorgianAddressModule.District district;

    /// <summary>
    /// Compared last, so it only orders options that share both region and district.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Shared.GeorgianAddressModule.Line line;

    /// <summary>
    /// No argument is validated or checked for null.
    /// </summary>
    public AddressOption(global::GarteNex.Shared.GeorgianAddressModule.Region region, global::GarteNex.Shared.GeorgianAddressModule.District district, global::GarteNex.Shared.GeorgianAddressModule.Line line)
    {
        this.region = region;
        this.district = district;
        this.line = line;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Shared.GeorgianAddressModule.Region Region => region;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Shared.GeorgianAddressModule.District District => district;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Shared.GeorgianAddressModule.Line Line => line;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AddressOption, string>, Unit, string, string, AddressOption>("%+A")).Invoke(this);

    public int CompareTo(AddressOption obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument becomes a null AddressOption and compares as 1; an object of another type
    /// throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AddressOption)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((AddressOption)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(AddressOption obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.Region>(comp, region, obj.region);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.District>(comp, district, obj.district);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.Line>(comp, line, obj.line);
    }

    /// <summary>
    /// Folds in reverse declaration order, line first and region last. Each line adds the field
    /// hash, -1640531527 and (hash &lt;&lt; 6) + (hash &gt;&gt; 2) of the running value, so the
    /// first line yields -1640531527 plus the line hash. Every field that Equals checks is mixed
    /// in, so equal options hash equally.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.Line>(comp, line) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.District>(comp, district) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.Region>(comp, region) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits in declaration order: district is checked only when the regions match, and
    /// line only when the districts match too. A null argument is never equal.
    /// </summary>
    public bool Equals(AddressOption obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.Region>(comp, region, obj.region)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.District>(comp, district, obj.district)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.Line>(comp, line, obj.line);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AddressOption other && Equals(other, comp);

    /// <summary>
    /// Uses FSharp.Core's ER equality helpers with no comparer argument, field by field in the same
    /// order as the overload above.
    /// </summary>
    public bool Equals(AddressOption obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.Region>(region, obj.region)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.District>(district, obj.district)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Shared.GeorgianAddressModule.Line>(line, obj.line);

    public override bool Equals(object obj) => obj is AddressOption other && Equals(other);
}
