/*
 * Holds a single DateTimeOffset in an immutable struct, kept in the field azi and read through
 * Deadline. Equality, ordering and hashing cover that one value through FSharp.Core's generic
 * helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// Closes every call still open once Deadline has passed.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EnsureCompletionCommand : IEquatable<EnsureCompletionCommand>, IStructuralEquatable, IComparable<EnsureCompletionCommand>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset azi;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset Deadline
    {
        [DebuggerNonUserCode] get => azi;
    }

    /// <summary>
    /// Stores deadline as given: nothing checks it against the current time, and a
    /// default(EnsureCompletionCommand) holds DateTimeOffset's default value.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnsureCompletionCommand))]
    public EnsureCompletionCommand(DateTimeOffset deadline)
    {
        this.azi = deadline;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EnsureCompletionCommand, string>, Unit, string, string, EnsureCompletionCommand>("%+A")).Invoke(this);

    public int CompareTo(EnsureCompletionCommand obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((EnsureCompletionCommand)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EnsureCompletionCommand)obj;
        int num;
        // DateTimeOffset orders by the UTC instant. Example: deadlines of 10:00 at +02:00 and
        // 08:00 at +00:00 are the same instant, compare as 0 here, and are Equal too.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, azi, other.azi);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // DateTimeOffset's hash follows its UTC instant, so deadlines that are equal by the rule
        // above also hash alike, whatever their offsets.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, azi) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EnsureCompletionCommand obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, azi, obj.azi);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EnsureCompletionCommand other && Equals(other, comp);

    public bool Equals(EnsureCompletionCommand obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(azi, obj.azi);

    public override bool Equals(object obj) => obj is EnsureCompletionCommand other && Equals(other);
}
