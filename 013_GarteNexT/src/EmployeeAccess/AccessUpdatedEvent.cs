/*
 * Holds one change to the shared access rights: the list of access events that make it up and when
 * it happened, as an immutable record value. The constructor stores the F# list as given. Equality
 * and ordering follow the list content, so two updates with the same events in the same order and
 * the same time are equal. Comparison decides on Events before Time, and hashing mixes Time before
 * Events.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.EmployeeAccess;

/// <summary>
/// The shared access rights changed at Time by Events, applied in order.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AccessUpdatedEvent : IEquatable<AccessUpdatedEvent>, IStructuralEquatable, IComparable<AccessUpdatedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for Events, in the order the events are applied.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Microsoft.FSharp.Collections.FSharpList<GarteNex.T.Access.Event> aov;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Microsoft.FSharp.Collections.FSharpList<GarteNex.T.Access.Event> Events
    {
        [DebuggerNonUserCode] get => aov;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset aow;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => aow;
    }

    /// <summary>
    /// Keeps the fields and properties through trimming so that %A formatting can find them by
    /// reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AccessUpdatedEvent))]
    public AccessUpdatedEvent(Microsoft.FSharp.Collections.FSharpList<GarteNex.T.Access.Event> events, DateTimeOffset time)
    {
        this.aov = events;
        this.aow = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AccessUpdatedEvent, string>, Unit, string, string, AccessUpdatedEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the value and compares it with the F# generic comparer, so the typed and untyped
    /// overloads agree.
    /// </summary>
    public int CompareTo(AccessUpdatedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws on null or a non-AccessUpdatedEvent argument, because the cast unboxes to a struct.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AccessUpdatedEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (AccessUpdatedEvent)obj;
        int num;
        // F# lists compare element by element, and a list that is a prefix of the other sorts
        // first. Time therefore matters only when both event lists are identical.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aov, other.aov);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aow, other.aow);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // The first step yields the constant plus the hash of aow, since num is 0. The second step
        // adds the list's hash and the shifted running value, e.g. a running 16 adds 1024 + 4 =
        // 1028.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aow) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aov) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality with a caller-supplied comparer. The list is compared first and the time only if
    /// the lists match.
    /// </summary>
    public bool Equals(AccessUpdatedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aov, obj.aov)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aow, obj.aow);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AccessUpdatedEvent other && Equals(other, comp);

    /// <summary>
    /// ER equality, used by IEquatable and consistent with the parameterless GetHashCode.
    /// </summary>
    public bool Equals(AccessUpdatedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aov, obj.aov)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aow, obj.aow);

    public override bool Equals(object obj) => obj is AccessUpdatedEvent other && Equals(other);
}
