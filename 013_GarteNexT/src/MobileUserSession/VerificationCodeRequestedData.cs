/*
 * Records a freshly drawn verification value with the time of the request, as an immutable pair
 * with equality, ordering and hashing over both fields. Ordering looks at meta first and time
 * second, while hashing folds time in first; equal values still hash alike because both paths use
 * every field.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// A new code (meta) was drawn for the number already entered, at time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct VerificationCodeRequestedData<VerificationToken> : IEquatable<VerificationCodeRequestedData<VerificationToken>>, IStructuralEquatable, IComparable<VerificationCodeRequestedData<VerificationToken>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly VerificationToken _meta;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public VerificationToken meta
    {
        [DebuggerNonUserCode] get => _meta;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset _time;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset time
    {
        [DebuggerNonUserCode] get => _time;
    }

    /// <summary>
    /// Both values are stored unchecked; a default instance has a default meta and
    /// DateTimeOffset.MinValue as time.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VerificationCodeRequestedData<>))]
    public VerificationCodeRequestedData(VerificationToken meta, DateTimeOffset time)
    {
        this._meta = meta;
        this._time = time;
    }

    /// <summary>
    /// F# %+A formatting, listing both field names with their values.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VerificationCodeRequestedData<VerificationToken>, string>, Unit, string, string, VerificationCodeRequestedData<VerificationToken>>("%+A")).Invoke(this);

    /// <summary>
    /// Supplies the F# generic comparer so this overload and the structural one agree.
    /// </summary>
    public int CompareTo(VerificationCodeRequestedData<VerificationToken> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws for null or for a boxed value of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((VerificationCodeRequestedData<VerificationToken>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (VerificationCodeRequestedData<VerificationToken>)obj;
        int num;
        // How meta values order is decided by the VerificationToken type under the comparer passed
        // in.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _meta, other._meta);
        if (num != 0) return num;
        // Reached only on a meta tie; DateTimeOffset orders by UTC instant, so two requests at the
        // same moment under different offsets return 0.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _time, other._time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Starting from 0 the shift terms add nothing, so this step is -1640531527 plus the time's
        // hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _time) + ((num << 6) + (num >> 2)));
        // The previous value goes through shifts of 6 left and 2 right before being added, so the
        // two field hashes are not simply summed.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _meta) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(VerificationCodeRequestedData<VerificationToken> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _meta, obj._meta)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _time, obj._time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is VerificationCodeRequestedData<VerificationToken> other && Equals(other, comp);

    /// <summary>
    /// F# equivalence-relation equality over both fields, used when no comparer is given.
    /// </summary>
    public bool Equals(VerificationCodeRequestedData<VerificationToken> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_meta, obj._meta)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_time, obj._time);

    /// <summary>
    /// Returns false for null or another type instead of throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is VerificationCodeRequestedData<VerificationToken> other && Equals(other);
}
