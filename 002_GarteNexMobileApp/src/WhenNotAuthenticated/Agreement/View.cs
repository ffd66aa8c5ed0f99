/*
 * Holds the state of the terms page as an F# record with one field, the status of the agreement
 * command, keyed by its request and carrying a string error. Equality, hashing and ordering all
 * hand that one field to the F# generic primitives, so two views match exactly when their statuses
 * match under the comparer in use. ToString prints the record in F# structured format.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.Agreement;

/// <summary>
/// The terms page: whether the agreement is being sent, or the last attempt and its error.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Set once by the constructor and exposed read-only through Status.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string> status;

    public View(global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string> status)
    {
        this.status = status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string> Status => status;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Orders with F#'s generic comparer, so the status is compared structurally.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-View argument makes the cast throw InvalidCastException; a null argument becomes null
    /// and compares as 1 in the private overload.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        // With only one field, the status alone decides the order, and the comparer that was
        // passed in is handed on so that nested values are compared with it too.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string>>(comp, status, obj.status);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Since hash starts at 0, both shift terms add 0, so the result is -1640531527 plus the
        // status hash; for example, a status hash of 10 gives -1640531517.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string>>(comp, status) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Delegates to the comparer overload with F#'s generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string>>(comp, status, obj.status);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Uses F#'s equivalence-relation equality directly instead of taking a comparer, which is the
    /// form that IEquatable callers such as .NET collections use.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string>>(status, obj.status);

    /// <summary>
    /// Any argument that is not a View, null included, gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is View other && Equals(other);
}
