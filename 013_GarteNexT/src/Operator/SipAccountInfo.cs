/*
 * Holds a SIP user name and password as an immutable pair with structural equality, ordering and
 * hashing. Equality and ordering read UserName before Password, while the hash folds in Password
 * first and UserName second. The order changes only the hash value, not which values count as
 * equal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Operator;

/// <summary>
/// The SIP account an operator's calls go through.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct SipAccountInfo : IEquatable<SipAccountInfo>, IStructuralEquatable, IComparable<SipAccountInfo>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string userName;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string UserName
    {
        [DebuggerNonUserCode] get => userName;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string password;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Password
    {
        [DebuggerNonUserCode] get => password;
    }

    /// <summary>
    /// Both strings are stored unchanged, null included.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SipAccountInfo))]
    public SipAccountInfo(string userName, string password)
    {
        this.userName = userName;
        this.password = password;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SipAccountInfo, string>, Unit, string, string, SipAccountInfo>("%+A")).Invoke(this);

    /// <summary>
    /// Uses F#'s generic comparer, so both strings order ordinally.
    /// </summary>
    public int CompareTo(SipAccountInfo obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws on null or on a boxed value of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SipAccountInfo)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (SipAccountInfo)obj;
        int num;
        // User names decide first: ("amy", "z") sorts before ("bob", "a") whatever the passwords
        // are.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, userName, other.userName);
        if (num != 0) return num;
        // Reached only when the user names are equal, and the password then settles the order.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, password, other.password);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Step one: from seed 0 the shift term is 0, which gives the constant plus the password's
        // hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, password) + ((num << 6) + (num >> 2)));
        // Step two mixes in the previous value as (num << 6) + (num >> 2) before adding the user
        // name's hash and the constant, so swapping the two strings usually changes the result.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, userName) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The &amp;&amp; stops at the first field that differs, so the password is read only when the
    /// user names match.
    /// </summary>
    public bool Equals(SipAccountInfo obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, userName, obj.userName)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, password, obj.password);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SipAccountInfo other && Equals(other, comp);

    public bool Equals(SipAccountInfo obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(userName, obj.userName)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(password, obj.password);

    /// <summary>
    /// Returns false, without throwing, for null or for anything that is not a SipAccountInfo.
    /// </summary>
    public override bool Equals(object obj) => obj is SipAccountInfo other && Equals(other);
}
