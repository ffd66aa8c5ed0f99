/*
 * Represents a command that is accepting input, as a record whose single optional field holds the
 * last failed attempt. Equality, ordering and hashing all reduce to that one field through
 * FSharp.Core's generic comparers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// A command open for input; the last attempt is there only when it failed, so the form can show
/// what was sent next to the error.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class InputCommandStatus<TRequest, TError> : IEquatable<InputCommandStatus<TRequest, TError>>, IStructuralEquatable, IComparable<InputCommandStatus<TRequest, TError>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// A value option, so having no attempt is a value-type empty case rather than a null
    /// reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<InputCommandStatusAttempt<TRequest, TError>> lastAttempt;

    public InputCommandStatus(FSharpValueOption<InputCommandStatusAttempt<TRequest, TError>> lastAttempt)
    {
        this.lastAttempt = lastAttempt;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<InputCommandStatusAttempt<TRequest, TError>> LastAttempt => lastAttempt;

    public int CompareTo(InputCommandStatus<TRequest, TError> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((InputCommandStatus<TRequest, TError>)obj);

    public int CompareTo(object obj, IComparer comp) => this.CompareTo((InputCommandStatus<TRequest, TError>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(InputCommandStatus<TRequest, TError> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        // With one field, the order is the option's own order; under FSharp.Core comparison an
        // empty option sorts before one that holds an attempt.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, lastAttempt, obj.lastAttempt);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // This is a single fold step from zero, so the hash is the constant plus the option's
        // hash; for example, an option hashing to 10 gives the constant plus 10.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, lastAttempt) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(InputCommandStatus<TRequest, TError> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, lastAttempt, obj.lastAttempt);

    public bool Equals(object obj, IEqualityComparer comp) => obj is InputCommandStatus<TRequest, TError> other && this.Equals(other, comp);

    /// <summary>
    /// Returns false for a null argument. Two statuses with no attempt are equal, and two with
    /// attempts are equal only when request and error both match.
    /// </summary>
    public bool Equals(InputCommandStatus<TRequest, TError> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lastAttempt, obj.lastAttempt);

    public override bool Equals(object obj) => obj is InputCommandStatus<TRequest, TError> other && this.Equals(other);
}
