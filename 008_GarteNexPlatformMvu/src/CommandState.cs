/*
 * Pairs the request last submitted for a command with the EntityInfo that tracks its job, as an
 * immutable record whose two fields are set only by the constructor. Equality, ordering and
 * hashing all work field by field through the library's generic helpers. Two states therefore
 * match only when both the request and the job information match.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// The last submitted request of a command and what is known of its job: open or finished, with
/// the stamped response or the stamped error.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CommandState<TRequest, TError, TResponse> : IEquatable<CommandState<TRequest, TError, TResponse>>, IStructuralEquatable, IComparable<CommandState<TRequest, TError, TResponse>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Read through Request; ordering compares it before the job information.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TRequest request;

    /// <summary>
    /// Its LastOk carries the stamped response and its LastError the stamped error.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly EntityInfo<TError, TResponse> entityInfo;

    public CommandState(TRequest request, EntityInfo<TError, TResponse> entityInfo)
    {
        this.request = request;
        this.entityInfo = entityInfo;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TRequest Request => request;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public EntityInfo<TError, TResponse> EntityInfo => entityInfo;

    /// <summary>
    /// All three public CompareTo forms cast to this type and reach the private overload. A foreign
    /// type throws InvalidCastException, and null orders this state after it.
    /// </summary>
    public int CompareTo(CommandState<TRequest, TError, TResponse> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((CommandState<TRequest, TError, TResponse>)obj);

    public int CompareTo(object obj, IComparer comp) => this.CompareTo((CommandState<TRequest, TError, TResponse>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(CommandState<TRequest, TError, TResponse> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        // Requests are compared first, so two states with different requests are ordered by them
        // whatever their job information says.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, request, obj.request);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, entityInfo, obj.entityInfo);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are folded in reverse declaration order, entityInfo then request, each step
        // adding the field hash to a shifted copy of the running hash, so swapping the two values
        // changes the result. Because hash starts at 0, the first step's shift term is 0.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, entityInfo) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, request) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(CommandState<TRequest, TError, TResponse> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, request, obj.request)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, entityInfo, obj.entityInfo);

    /// <summary>
    /// A non-matching object fails the pattern test and gives false without a cast.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is CommandState<TRequest, TError, TResponse> other && this.Equals(other, comp);

    public bool Equals(CommandState<TRequest, TError, TResponse> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(request, obj.request)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(entityInfo, obj.entityInfo);

    public override bool Equals(object obj) => obj is CommandState<TRequest, TError, TResponse> other && this.Equals(other);
}
