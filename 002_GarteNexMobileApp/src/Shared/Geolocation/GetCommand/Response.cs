/*
 * Record holding the location that a successful request returns, stored as one AcquiredGeolocation
 * in cpq. Equality, hashing and ordering all defer to F# generic comparison of that one field, so
 * two responses match exactly when their geolocations do.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Geolocation.GetCommand;

/// <summary>
/// The location the device reported.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Response : IEquatable<Response>, IStructuralEquatable, IComparable<Response>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Set once by the constructor and exposed through Geolocation.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.AcquiredGeolocation cpq;

    public Response(GarteNex.Shared.AcquiredGeolocation geolocation)
    {
        this.cpq = geolocation;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GarteNex.Shared.AcquiredGeolocation Geolocation => cpq;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Response, string>, Unit, string, string, Response>("%+A")).Invoke(this);

    public int CompareTo(Response obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Response argument throws InvalidCastException. A null argument passes the cast, and
    /// the private overload returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Response)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Response)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(Response obj, IComparer comp)
    {
        // Any instance orders after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.AcquiredGeolocation>(comp, cpq, obj.cpq);
    }

    /// <summary>
    /// hash starts at 0, so the shift term is 0 and the result is -1640531527 plus the hash of cpq.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.AcquiredGeolocation>(comp, cpq) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Response obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.AcquiredGeolocation>(comp, cpq, obj.cpq);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Response other && Equals(other, comp);

    /// <summary>
    /// Uses ER equality, under which a NaN inside the geolocation counts as equal to itself. The
    /// overload above follows comp instead.
    /// </summary>
    public bool Equals(Response obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.AcquiredGeolocation>(cpq, obj.cpq);

    public override bool Equals(object obj) => obj is Response other && Equals(other);
}
