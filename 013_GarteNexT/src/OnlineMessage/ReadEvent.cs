/*
 * Wraps a single DateTimeOffset, exposed as TimeRead, in a readonly struct with record-style
 * equality, hashing, ordering and text, each delegated to F#'s generic helpers on that one field.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessage;

/// <summary>
/// A delivered message was shown on the phone at TimeRead.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ReadEvent : IEquatable<ReadEvent>, IStructuralEquatable, IComparable<ReadEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for TimeRead, assigned only by the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset bbp;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset TimeRead
    {
        [DebuggerNonUserCode] get => bbp;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReadEvent))]
    public ReadEvent(DateTimeOffset timeRead)
    {
        this.bbp = timeRead;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReadEvent, string>, Unit, string, string, ReadEvent>("%+A")).Invoke(this);

    public int CompareTo(ReadEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes obj, so a null or an object of another type throws instead of comparing.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ReadEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ReadEvent)obj;
        int num;
        // DateTimeOffset values order by their UTC instant, so 12:00 at +02:00 and 10:00 at +00:00
        // compare as 0 even though their offsets differ.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bbp, other.bbp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num = 0 the shifts add nothing, so the result is the DateTimeOffset hash minus
        // 1640531527.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bbp) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ReadEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bbp, obj.bbp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ReadEvent other && Equals(other, comp);

    /// <summary>
    /// Equality also goes by instant, so the two values in the example above are equal and hash
    /// alike even though their Offset differs.
    /// </summary>
    public bool Equals(ReadEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bbp, obj.bbp);

    public override bool Equals(object obj) => obj is ReadEvent other && Equals(other);
}
