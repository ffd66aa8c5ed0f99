/*
 * Defines two immutable, serializable command records keyed by a generic episode value. The first
 * pairs an episode with a Status to accept, and the second carries only the episode key to end.
 * Each struct gives F#-style structural semantics through the F# LanguagePrimitives helpers:
 * equality, ordering and hashing walk the fields, so a command can act as a dictionary key, set
 * member or sort key. The overloads that take an IComparer or IEqualityComparer use the caller's
 * comparer. The parameterless ones fall back to the F# generic comparer.
 */
namespace GarteNex.S.OperatorSession;

using System;
using System.Collections;
using Microsoft.FSharp.Core;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AcceptStatusProposalCommand<TEpisode> : IEquatable<AcceptStatusProposalCommand<TEpisode>>, IStructuralEquatable, IComparable<AcceptStatusProposalCommand<TEpisode>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The constructor is the only place these backing fields are set; Episode and Status expose
    /// them read-only, and the Field indices 0 and 1 give their record order for F# reflection.
    /// </summary>
    internal readonly TEpisode episodeValue;
    internal readonly Status statusValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TEpisode Episode => episodeValue;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Status Status => statusValue;

    public AcceptStatusProposalCommand(TEpisode episode, Status status)
    {
        episodeValue = episode;
        statusValue = status;
    }

    public override string ToString()
    {
        // Formats with F#'s %+A pattern, which prints the record with its field names and values;
        // a new format object is built on every call.
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<AcceptStatusProposalCommand<TEpisode>, string>, Unit, string, string, AcceptStatusProposalCommand<TEpisode>>("%+A")).Invoke(this);
    }

    public int CompareTo(AcceptStatusProposalCommand<TEpisode> other)
    {
        // Routes the typed comparison through the shared private overload, using the F# generic
        // comparer.
        return CompareTo(other, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
        // Unboxes obj, so an object of another type throws InvalidCastException and null throws
        // NullReferenceException, unlike Equals(object), which returns false.
        return CompareTo((AcceptStatusProposalCommand<TEpisode>)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((AcceptStatusProposalCommand<TEpisode>)obj, comp);
    }

    /// <summary>
    /// Orders by episode first and consults status only when the episodes tie; two commands with
    /// the same episode therefore sort by their Status values alone.
    /// </summary>
    private int CompareTo(AcceptStatusProposalCommand<TEpisode> other, IComparer comp)
    {
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, episodeValue, other.episodeValue);
        if (result != 0)
        {
            return result;
        }
        return statusValue.CompareTo((object)other.statusValue, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Hashes status first, then folds in the episode. Because hash starts at 0, the shift
        // terms add nothing in the first step, which leaves just the constant plus the status
        // hash. The second step mixes that result, shifted left by 6 and right by 2, with the
        // episode hash. Overflow wraps in the default unchecked context.
        hash = -1640531527 + (statusValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, episodeValue) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(AcceptStatusProposalCommand<TEpisode> other, IEqualityComparer comp)
    {
        // Short-circuits, so status is compared only when the episodes match under comp.
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, episodeValue, other.episodeValue)
            && statusValue.Equals(other.statusValue, comp);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Any other type, including null, is unequal rather than an error.
        if (obj is AcceptStatusProposalCommand<TEpisode> other)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(AcceptStatusProposalCommand<TEpisode> other)
    {
        // Uses the ER form of generic equality for the episode instead of a caller comparer, then
        // Status's own Equals.
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(episodeValue, other.episodeValue)
            && statusValue.Equals(other.statusValue);
    }

    public override bool Equals(object obj)
    {
        if (obj is AcceptStatusProposalCommand<TEpisode> other)
        {
            return Equals(other);
        }
        return false;
    }
}

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EndCommand<TEpisode> : IEquatable<EndCommand<TEpisode>>, IStructuralEquatable, IComparable<EndCommand<TEpisode>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only field, so equality, ordering and hashing all depend on this key alone.
    /// </summary>
    internal readonly TEpisode keyValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TEpisode Key => keyValue;

    public EndCommand(TEpisode key)
    {
        keyValue = key;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<EndCommand<TEpisode>, string>, Unit, string, string, EndCommand<TEpisode>>("%+A")).Invoke(this);
    }

    public int CompareTo(EndCommand<TEpisode> other)
    {
        // Compares just the key with the F# generic comparer; the sign of the result is the key
        // ordering.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, keyValue, other.keyValue);
    }

    public int CompareTo(object obj)
    {
        return CompareTo((EndCommand<TEpisode>)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        EndCommand<TEpisode> other = (EndCommand<TEpisode>)obj;
        // Same as the typed CompareTo but with the caller's comparer; the cast throws for a wrong
        // type or null.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, keyValue, other.keyValue);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // One round of the same mixing used by the two-field command; starting from 0, the result
        // is the constant plus the key hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, keyValue) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(EndCommand<TEpisode> other, IEqualityComparer comp)
    {
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, keyValue, other.keyValue);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is EndCommand<TEpisode> other)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(EndCommand<TEpisode> other)
    {
        // Equality reduces to ER generic equality of the key.
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(keyValue, other.keyValue);
    }

    public override bool Equals(object obj)
    {
        if (obj is EndCommand<TEpisode> other)
        {
            return Equals(other);
        }
        return false;
    }
}
