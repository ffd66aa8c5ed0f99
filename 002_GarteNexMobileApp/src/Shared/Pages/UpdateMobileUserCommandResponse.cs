/*
 * Wraps the Int64Version returned by a profile update in an immutable record. Ordering, hashing
 * and equality all come from that single version value through the F# generic operations. The
 * response is the third type argument of the CommandEvent and CommandState that Event and State
 * use.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Shared.Pages;

/// <summary>
/// The version of the profile the update made; the page waits for the profile to reach it.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class UpdateMobileUserCommandResponse : IEquatable<UpdateMobileUserCommandResponse>, IStructuralEquatable, IComparable<UpdateMobileUserCommandResponse>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Holds the version argument, read through Version; it is the only value that any comparison,
    /// hash or equality looks at.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Int64Version csu;

    public UpdateMobileUserCommandResponse(Int64Version version)
    {
        this.csu = version;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Int64Version Version => csu;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateMobileUserCommandResponse, string>, Unit, string, string, UpdateMobileUserCommandResponse>("%+A")).Invoke(this);

    public int CompareTo(UpdateMobileUserCommandResponse obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((UpdateMobileUserCommandResponse)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((UpdateMobileUserCommandResponse)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(UpdateMobileUserCommandResponse obj, IComparer comp)
    {
        // A null argument sorts first, so the result is 1. Otherwise the result is the generic
        // comparison of the two versions under comp.
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Int64Version>(comp, csu, obj.csu);
    }

    /// <summary>
    /// Because hash starts at 0, the result is -1640531527 plus the version's hash under comp.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Int64Version>(comp, csu) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// False for null; otherwise true exactly when the two versions are equal under comp.
    /// </summary>
    public bool Equals(UpdateMobileUserCommandResponse obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Int64Version>(comp, csu, obj.csu);

    public bool Equals(object obj, IEqualityComparer comp) => obj is UpdateMobileUserCommandResponse other && Equals(other, comp);

    /// <summary>
    /// Applies the same rule without a passed comparer, using the library's ER equality;
    /// Equals(object) relies on it.
    /// </summary>
    public bool Equals(UpdateMobileUserCommandResponse obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Int64Version>(csu, obj.csu);

    public override bool Equals(object obj) => obj is UpdateMobileUserCommandResponse other && Equals(other);
}
