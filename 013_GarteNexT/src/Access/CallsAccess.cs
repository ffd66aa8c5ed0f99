/*
 * An immutable value that groups a holder's call rights. The list-calls right has no option
 * wrapper, while the live-listen and external-call rights are each present only as ValueSome. The
 * constructor stores the three arguments unchanged. Equality and ordering walk the fields in
 * declaration order, while the hash mixes them in reverse order. A change to the field set must be
 * made in all three places together so that equal values keep equal hashes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

/// <summary>
/// The rights over calls.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct CallsAccess : IEquatable<CallsAccess>, IStructuralEquatable, IComparable<CallsAccess>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ListCallsAccess listCallsAccess;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ListCallsAccess ListCalls
    {
        [DebuggerNonUserCode] get => listCallsAccess;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<LiveListenCallsAccess> liveListenAccess;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<LiveListenCallsAccess> LiveListen
    {
        [DebuggerNonUserCode] get => liveListenAccess;
    }

    /// <summary>
    /// ValueNone means no right to call outside numbers. ValueSome holds the
    /// CallToExternalNumberAccess value, which carries nothing else.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<CallToExternalNumberAccess> callToExternalNumberAccess;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<CallToExternalNumberAccess> CallToExternalNumber
    {
        [DebuggerNonUserCode] get => callToExternalNumberAccess;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CallsAccess))]
    public CallsAccess(ListCallsAccess listCalls, FSharpValueOption<LiveListenCallsAccess> liveListen, FSharpValueOption<CallToExternalNumberAccess> callToExternalNumber)
    {
        this.listCallsAccess = listCalls;
        this.liveListenAccess = liveListen;
        this.callToExternalNumberAccess = callToExternalNumber;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CallsAccess, string>, Unit, string, string, CallsAccess>("%+A")).Invoke(this);

    public int CompareTo(CallsAccess obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// obj is unboxed to CallsAccess, so null or a boxed value of another type throws rather than
    /// returning a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((CallsAccess)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (CallsAccess)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, listCallsAccess, other.listCallsAccess);
        if (num != 0) return num;
        // F# orders ValueNone before ValueSome. With equal ListCalls, a value without live-listen
        // access sorts before one with it, whatever CallToExternalNumber holds.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, liveListenAccess, other.liveListenAccess);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, callToExternalNumberAccess, other.callToExternalNumberAccess);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Starts at 0 and folds in the fields from last to first. After the first step, num is
        // -1640531527 plus the hash of callToExternalNumberAccess. Each later step adds the next
        // field's hash to that constant and to num shifted left by 6 plus num shifted right by 2,
        // wrapping on overflow in C#'s default unchecked arithmetic.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, callToExternalNumberAccess) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, liveListenAccess) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, listCallsAccess) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Uses the caller's comparer for each field and stops at the first field that differs.
    /// </summary>
    public bool Equals(CallsAccess obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, listCallsAccess, obj.listCallsAccess)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, liveListenAccess, obj.liveListenAccess)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, callToExternalNumberAccess, obj.callToExternalNumberAccess);

    public bool Equals(object obj, IEqualityComparer comp) => obj is CallsAccess other && Equals(other, comp);

    /// <summary>
    /// Same field walk as above, but with F# generic equality in its equivalence-relation form
    /// instead of a passed comparer.
    /// </summary>
    public bool Equals(CallsAccess obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(listCallsAccess, obj.listCallsAccess)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(liveListenAccess, obj.liveListenAccess)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(callToExternalNumberAccess, obj.callToExternalNumberAccess);

    public override bool Equals(object obj) => obj is CallsAccess other && Equals(other);
}
