/*
 * Represents the state of sending the SOS, holding one LocationAcquisitionResult that says when
 * and how the location attempt ended. Equality, hashing and ordering all defer to that single
 * value. Being a class, its typed methods treat a null argument as greater for ordering and as
 * unequal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.SosCommand;

/// <summary>
/// The SOS is being sent, with the location if one could be had.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SendingLocationState : IEquatable<SendingLocationState>, IStructuralEquatable, IComparable<SendingLocationState>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Set only by the constructor and read through LocationAcquisition. It is the sole field every
    /// comparison uses.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly LocationAcquisitionResult cre;

    /// <summary>
    /// The argument is stored as given, with no null check.
    /// </summary>
    public SendingLocationState(LocationAcquisitionResult locationAcquisition)
    {
        this.cre = locationAcquisition;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public LocationAcquisitionResult LocationAcquisition => cre;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SendingLocationState, string>, Unit, string, string, SendingLocationState>("%+A")).Invoke(this);

    public int CompareTo(SendingLocationState obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((SendingLocationState)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((SendingLocationState)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(SendingLocationState obj, IComparer comp)
    {
        // A non-null state always sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // Ordering is that of LocationAcquisitionResult: time first, then the outcome.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LocationAcquisitionResult>(comp, cre, obj.cre);
    }

    /// <summary>
    /// Hash starts at 0, so the result is simply -1640531527 plus the hash of the wrapped result.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LocationAcquisitionResult>(comp, cre) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null argument gives false. Otherwise the answer is whether the wrapped results are equal
    /// under the given comparer.
    /// </summary>
    public bool Equals(SendingLocationState obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LocationAcquisitionResult>(comp, cre, obj.cre);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SendingLocationState other && Equals(other, comp);

    public bool Equals(SendingLocationState obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LocationAcquisitionResult>(cre, obj.cre);

    public override bool Equals(object obj) => obj is SendingLocationState other && Equals(other);
}
