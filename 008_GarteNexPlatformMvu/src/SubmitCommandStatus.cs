/*
 * Marks a command as sent by keeping the request it carries, in a one-field record whose equality,
 * ordering and hashing all come from that request through FSharp.Core's generic comparers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// A command in flight, with the request that was sent.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SubmitCommandStatus<TRequest> : IEquatable<SubmitCommandStatus<TRequest>>, IStructuralEquatable, IComparable<SubmitCommandStatus<TRequest>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TRequest request;

    public SubmitCommandStatus(TRequest request)
    {
        this.request = request;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TRequest Request => request;

    public int CompareTo(SubmitCommandStatus<TRequest> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((SubmitCommandStatus<TRequest>)obj);

    public int CompareTo(object obj, IComparer comp) => this.CompareTo((SubmitCommandStatus<TRequest>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(SubmitCommandStatus<TRequest> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        // Non-null statuses order exactly as their requests do; a null argument, including one
        // reached through the object overload's cast, yields 1.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, request, obj.request);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // With a single field the running hash is still zero when the request is folded in, so the
        // shifts add nothing and the result is the constant plus the request's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, request) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(SubmitCommandStatus<TRequest> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, request, obj.request);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SubmitCommandStatus<TRequest> other && this.Equals(other, comp);

    /// <summary>
    /// Two statuses are equal when their requests are, under FSharp.Core's equivalence-relation
    /// equality; whether they are the same record instance plays no part.
    /// </summary>
    public bool Equals(SubmitCommandStatus<TRequest> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(request, obj.request);

    /// <summary>
    /// Null or an object of another type gives false rather than an exception.
    /// </summary>
    public override bool Equals(object obj) => obj is SubmitCommandStatus<TRequest> other && this.Equals(other);
}
