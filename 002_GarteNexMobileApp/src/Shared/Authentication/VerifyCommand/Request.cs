/*
 * Wraps the verification token the user enters in an immutable one-field record that the verify
 * command sends. Equality, hashing and ordering are structural over the token. The overloads that
 * take a comparer are used by FSharp.Core's generic comparison and hashing. The plain overloads
 * either call those with LanguagePrimitives.GenericComparer or GenericEqualityComparer, or use the
 * equivalence-relation form.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Authentication.VerifyCommand;

/// <summary>
/// Verifies the SMS code the user typed.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Request : IEquatable<Request>, IStructuralEquatable, IComparable<Request>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Holds the token exactly as passed to the constructor; nothing here checks or changes it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.MobileUserSession.VerificationToken coz;

    public Request(GarteNex.Shared.MobileUserSession.VerificationToken verificationToken)
    {
        this.coz = verificationToken;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GarteNex.Shared.MobileUserSession.VerificationToken VerificationToken => coz;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Request, string>, Unit, string, string, Request>("%+A")).Invoke(this);

    public int CompareTo(Request obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Request)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Request)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(Request obj, IComparer comp)
    {
        // A null right-hand side gives 1, so any Request sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.MobileUserSession.VerificationToken>(comp, coz, obj.coz);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // hash starts at 0, so the result is the constant plus the token's hash; a token hash of 3
        // gives -1640531524.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.MobileUserSession.VerificationToken>(comp, coz) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Compares the token through the supplied comparer, whereas Equals(Request) uses the
    /// equivalence-relation form and takes no comparer.
    /// </summary>
    public bool Equals(Request obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.MobileUserSession.VerificationToken>(comp, coz, obj.coz);

    /// <summary>
    /// Any argument that is not a Request, including null, gives false instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Request other && Equals(other, comp);

    public bool Equals(Request obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.MobileUserSession.VerificationToken>(coz, obj.coz);

    public override bool Equals(object obj) => obj is Request other && Equals(other);
}
