/*
 * Records, as a readonly F# record struct, the time at which an employee's password was removed.
 * The constructor stores a DateTimeOffset and the Time property returns it. Comparison, hashing
 * and equality read only that field through F# generic operations, which fall back on
 * DateTimeOffset's own instant-based behaviour.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Employee;

/// <summary>
/// The employee's password was removed at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct PasswordRemovedEvent : IEquatable<PasswordRemovedEvent>, IStructuralEquatable, IComparable<PasswordRemovedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only field; two events match exactly when their times are the same instant.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PasswordRemovedEvent))]
    public PasswordRemovedEvent(DateTimeOffset time)
    {
        // Keeps the offset as given; comparison and equality look only at the instant it marks.
        this.time = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PasswordRemovedEvent, string>, Unit, string, string, PasswordRemovedEvent>("%+A")).Invoke(this);

    public int CompareTo(PasswordRemovedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws NullReferenceException for null and InvalidCastException for a boxed value
    /// of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((PasswordRemovedEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (PasswordRemovedEvent)obj;
        int num;
        // DateTimeOffset orders by UTC instant, so 12:00 at +02:00 and 10:00 at +00:00 compare as
        // 0 despite different offsets.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num at 0 the shift terms drop out, leaving -1640531527 plus the time's hash; equal
        // instants hash alike whatever their offsets.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(PasswordRemovedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is PasswordRemovedEvent other && Equals(other, comp);

    /// <summary>
    /// Two events at the same instant under different offsets are equal, in line with the
    /// comparison above.
    /// </summary>
    public bool Equals(PasswordRemovedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is PasswordRemovedEvent other && Equals(other);
}
