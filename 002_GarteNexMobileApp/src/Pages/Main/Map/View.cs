/*
 * Holds what the map shows: an optional acquired geolocation, ValueNone until one is present. The
 * value is immutable, and its equality, ordering and hashing all pass that optional field to
 * FSharp.Core's generic helpers. Two views are therefore equal when both lack a location or both
 * hold equal ones.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Main.Map;

/// <summary>
/// The map: the last location acquired, or ValueNone while there is none.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// FSharpValueOption is a struct, so this field itself is never null; a missing location is its
    /// ValueNone case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<global::GarteNex.Shared.AcquiredGeolocation> acquiredGeolocation;

    /// <summary>
    /// Stores the option as given; pass ValueNone when no location is known.
    /// </summary>
    public View(FSharpValueOption<global::GarteNex.Shared.AcquiredGeolocation> acquiredGeolocation)
    {
        this.acquiredGeolocation = acquiredGeolocation;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<global::GarteNex.Shared.AcquiredGeolocation> AcquiredGeolocation => acquiredGeolocation;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the generic comparer, under which ValueNone orders before any ValueSome and two
    /// ValueSome values order by the locations inside.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casts first, so an argument that is not a View throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        // Any instance sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Shared.AcquiredGeolocation>>(comp, acquiredGeolocation, obj.acquiredGeolocation);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // From a starting hash of 0 only the constant and the option's own hash remain.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Shared.AcquiredGeolocation>>(comp, acquiredGeolocation) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Shared.AcquiredGeolocation>>(comp, acquiredGeolocation, obj.acquiredGeolocation);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Null is unequal; otherwise the two options are compared structurally, case first and then
    /// location.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<global::GarteNex.Shared.AcquiredGeolocation>>(acquiredGeolocation, obj.acquiredGeolocation);

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
