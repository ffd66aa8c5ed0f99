/*
 * An immutable value that pairs a ClosedStatePrevious with a DateTimeOffset timestamp, with
 * structural equality, ordering and hashing over both fields. Ordering compares Previous first and
 * uses Time only to break ties. Equality requires both fields to match, and the hash mixes both,
 * so equal values hash alike.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ClosedState<VerificationToken, Token> : IEquatable<ClosedState<VerificationToken, Token>>, IComparable<ClosedState<VerificationToken, Token>>, IComparable, IStructuralEquatable, IStructuralComparable
{
    /// <summary>
    /// Uses the F# "%+A" structured format, so the output shows field names beside their values.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClosedState<VerificationToken, Token>, string>, Unit, string, string, ClosedState<VerificationToken, Token>>("%+A")).Invoke(this);

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ClosedStatePrevious<VerificationToken, Token> Previous {
        [DebuggerNonUserCode] get => bae;
    }

    /// <summary>
    /// Backing fields: bae holds Previous and baf holds Time; both are fixed by the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ClosedStatePrevious<VerificationToken, Token> bae;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time {
        [DebuggerNonUserCode] get => baf;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly DateTimeOffset baf;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClosedState<,>))]
    public ClosedState(ClosedStatePrevious<VerificationToken, Token> previous, DateTimeOffset time)
    {
        bae = previous;
        baf = time;
    }

    public int CompareTo(ClosedState<VerificationToken, Token> obj)
    {
        // Previous decides the order; Time matters only when the Previous values compare equal.
        // For example, with equal Previous values, a Time of 10:00 sorts before 11:00.
        int num = LanguagePrimitives.GenericComparer.Compare(bae, obj.bae);
        return num == 0 ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, baf, obj.baf) : num;
    }

    /// <summary>
    /// Unboxing a null argument throws NullReferenceException, and an argument of another type
    /// throws InvalidCastException.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((ClosedState<VerificationToken, Token>)obj!);

    public int CompareTo(object? obj, IComparer comp)
    {
        ClosedState<VerificationToken, Token> obj2 = (ClosedState<VerificationToken, Token>)obj!;
        // Same field order as the generic CompareTo, but the supplied comparer is used for both
        // fields.
        int num = comp.Compare(bae, obj2.bae);
        return num == 0 ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, baf, obj2.baf) : num;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Folds Time in first and then Previous. Each step shifts the running value and adds a
        // constant, so swapping the steps changes every hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, baf) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (bae.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object? obj, IEqualityComparer comp)
    {
        // A null or foreign-typed argument yields false instead of throwing, unlike
        // CompareTo(object).
        if (obj is ClosedState<VerificationToken, Token> obj2)
        {
            ClosedState<VerificationToken, Token> obj3 = obj2;
            return Equals(obj3, comp);
        }

        return false;
    }

    public bool Equals(ClosedState<VerificationToken, Token> obj, IEqualityComparer comp)
    {
        if (bae.Equals(obj.bae, comp))
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, baf, obj.baf);
        }

        return false;
    }

    /// <summary>
    /// Returns false without comparing Time when the Previous values differ.
    /// </summary>
    public bool Equals(ClosedState<VerificationToken, Token> obj) => bae.Equals(obj.bae) ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(baf, obj.baf) : false;
    public override bool Equals(object? obj)
    {
        if (obj is ClosedState<VerificationToken, Token> obj2)
        {
            ClosedState<VerificationToken, Token> obj3 = obj2;
            return Equals(obj3);
        }

        return false;
    }
}
