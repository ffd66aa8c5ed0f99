/*
 * Carries one Int64Version as the command's result in an immutable sealed class. Equality, hashing
 * and ordering depend on that version alone. Two responses are equal when their versions are and
 * sort as their versions do through the F# generic comparer, with null before any response.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand;

/// <summary>
/// The version of the session the command left; the screen waits for the session to reach it.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Response : IEquatable<Response>, IStructuralEquatable, IComparable<Response>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only state; set once by the constructor and read through Version.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Int64Version cou;

    public Response(Int64Version version)
    {
        this.cou = version;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Int64Version Version => cou;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Response, string>, Unit, string, string, Response>("%+A")).Invoke(this);

    public int CompareTo(Response obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casts obj, so another type throws InvalidCastException and a null gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Response)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Response)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(Response obj, IComparer comp)
    {
        // A null sorts before any response.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // The version alone decides, by Int64Version's own comparison.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Int64Version>(comp, cou, obj.cou);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // A single step from 0: -1640531527 plus the version's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Int64Version>(comp, cou) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null is never equal; otherwise the versions decide under the comparer.
    /// </summary>
    public bool Equals(Response obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Int64Version>(comp, cou, obj.cou);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Response other && Equals(other, comp);

    /// <summary>
    /// The ER helper form, taking no comparer; IEquatable and Equals(object) come here.
    /// </summary>
    public bool Equals(Response obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Int64Version>(cou, obj.cou);

    public override bool Equals(object obj) => obj is Response other && Equals(other);
}
