/*
 * Records one failed submission as an immutable pair of the request sent and the error returned,
 * with structural equality, ordering and hashing over both. Comparison looks at the request first,
 * so attempts order by what was sent, and only identical requests fall back to their errors.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// A failed attempt: the request that was sent and the error it ended with.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class InputCommandStatusAttempt<TRequest, TError> : IEquatable<InputCommandStatusAttempt<TRequest, TError>>, IStructuralEquatable, IComparable<InputCommandStatusAttempt<TRequest, TError>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TRequest request;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TError error;

    /// <summary>
    /// Neither argument is checked; each is stored exactly as given.
    /// </summary>
    public InputCommandStatusAttempt(TRequest request, TError error)
    {
        this.request = request;
        this.error = error;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TRequest Request => request;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TError Error => error;

    public int CompareTo(InputCommandStatusAttempt<TRequest, TError> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((InputCommandStatusAttempt<TRequest, TError>)obj);

    public int CompareTo(object obj, IComparer comp) => this.CompareTo((InputCommandStatusAttempt<TRequest, TError>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(InputCommandStatusAttempt<TRequest, TError> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        // Requests are compared with the supplied comparer, so the same attempts can order
        // differently under a custom comparer than under the FSharp.Core default.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, request, obj.request);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, error, obj.error);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // The error is folded before the request, the reverse of comparison order. After this step
        // the hash is the constant plus the error's hash, which the next step shifts and mixes
        // with the request's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, error) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, request) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(InputCommandStatusAttempt<TRequest, TError> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, request, obj.request)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, error, obj.error);

    /// <summary>
    /// Uses an is-pattern, so null or another type gives false, whereas the object overloads of
    /// CompareTo cast and throw on another type.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is InputCommandStatusAttempt<TRequest, TError> other && this.Equals(other, comp);

    public bool Equals(InputCommandStatusAttempt<TRequest, TError> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(request, obj.request)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(error, obj.error);

    public override bool Equals(object obj) => obj is InputCommandStatusAttempt<TRequest, TError> other && this.Equals(other);
}
