/*
 * Holds one request to mute or unmute the microphone as an immutable value made of the mute flag
 * and the moment of the request. Equality, ordering and hashing all read the same two fields. Two
 * values built from equal arguments are therefore equal, hash alike and compare as 0. Ordering
 * looks at the mute flag first, so these events are not sorted by time across both flag values.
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
/// Muting (or unmuting) the microphone was asked for.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct MuteMicrophoneRequestedEvent : IEquatable<MuteMicrophoneRequestedEvent>, IStructuralEquatable, IComparable<MuteMicrophoneRequestedEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool isMuted;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool IsMuted
    {
        [DebuggerNonUserCode] get => isMuted;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MuteMicrophoneRequestedEvent))]
    public MuteMicrophoneRequestedEvent(bool isMuted, DateTimeOffset time)
    {
        this.isMuted = isMuted;
        this.time = time;
    }

    /// <summary>
    /// Renders the value with the F# core library's %+A structured format, which prints each field
    /// with its name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MuteMicrophoneRequestedEvent, string>, Unit, string, string, MuteMicrophoneRequestedEvent>("%+A")).Invoke(this);

    public int CompareTo(MuteMicrophoneRequestedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The unboxing cast throws when obj is null or a boxed value of another type, instead of
    /// returning an order.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MuteMicrophoneRequestedEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (MuteMicrophoneRequestedEvent)obj;
        int num;
        // false sorts before true, so (false, 10:00) comes before (true, 09:00) even though its
        // time is later.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, isMuted, other.isMuted);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // num starts at 0, so this first step gives the constant plus the time hash. The flag's
        // hash is then added to that result shifted left 6 plus shifted right 2. Fields are mixed
        // last-declared first, and reordering these steps changes the hashes but not equality.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, isMuted) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(MuteMicrophoneRequestedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, isMuted, obj.isMuted)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is MuteMicrophoneRequestedEvent other && Equals(other, comp);

    public bool Equals(MuteMicrophoneRequestedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(isMuted, obj.isMuted)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is MuteMicrophoneRequestedEvent other && Equals(other);
}
