/*
 * A read-only struct record pairs a received info message with the time it arrived, and gives
 * value equality, ordering and hashing in the F# record style. Ordering compares the message text
 * ordinally first and looks at the time only when the texts match. Equality needs both fields to
 * match. Hashing mixes the time first and the message second. Any comparer passed through the
 * structural interfaces is applied only to the time; the message always uses ordinal string rules.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct RecvInfoEvent
: IEquatable<RecvInfoEvent>,
  IStructuralEquatable,
  IComparable<RecvInfoEvent>,
  IComparable,
  IStructuralComparable
{
    /// <summary>
    /// Backing field for the Time property, set directly by the constructor.
    /// </summary>
    internal readonly DateTimeOffset Time00;

    /// <summary>
    /// Keeps this struct's fields and properties from being trimmed away, so reflection over them
    /// still finds them.
    /// </summary>
    [method: DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecvInfoEvent))]
    public RecvInfoEvent(string infoMessage,
            DateTimeOffset time)
    {
        InfoMessage = infoMessage;
        Time00 = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string InfoMessage { get; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
        => Time00;

    /// <summary>
    /// "%+A" prints the record structurally, with its field names.
    /// </summary>
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<
                FSharpFunc<RecvInfoEvent, string>,
                Unit,
                string,
                string,
                RecvInfoEvent>("%+A"))
            .Invoke(this);

    public int CompareTo(RecvInfoEvent obj)
    {
        int c;
        // CompareOrdinal can return any negative or positive number, not only -1 or 1, and treats
        // null as less than any string.
        if ((c = string.CompareOrdinal(InfoMessage,
                    obj.InfoMessage)) < 0)
        {
            return c;
        }
        else if (c > 0)
        {
            return c;
        }
        else
        {
            // Reached only when the messages are equal, so events with the same text sort by time.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer,
                Time00,
                obj.Time00);
        }
    }

    /// <summary>
    /// The unboxing cast throws for null or for an object of another type.
    /// </summary>
    public int CompareTo(object obj)
        => CompareTo((RecvInfoEvent)obj);

    public int CompareTo(object obj,
            IComparer comp)
    {
        var other = (RecvInfoEvent)obj;
        int c;
        if ((c = string.CompareOrdinal(InfoMessage,
                    other.InfoMessage)) < 0)
        {
            return c;
        }
        else if (c > 0)
        {
            return c;
        }
        else
        {
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                comp,
                Time00,
                other.Time00);
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        var num = 0;
        // num starts at 0, so this step is the constant plus the time's hash; the next step folds
        // in the message using shifts of this value, so field order changes the result.
        num = -1640531527
                + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(
                        comp,
                        Time00)
                    + ((num << 6)
                        + (num >> 2))));
        var s = InfoMessage;
        // A null message hashes as 0, which matches string.Equals treating two nulls as equal.
        num = -1640531527
                + (((s is not null
                            ? s.GetHashCode()
                            : 0)
                        + ((num << 6)
                            + (num >> 2))));
        return num;
    }

    public override int GetHashCode()
        => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(RecvInfoEvent obj,
            IEqualityComparer comp)
    {
        // The passed comparer is used only for the time; the message is always compared with
        // ordinal string equality.
        return string.Equals(InfoMessage,
                obj.InfoMessage)
            && LanguagePrimitives
                .HashCompare
                .GenericEqualityWithComparerIntrinsic(
                    comp,
                    Time00,
                    obj.Time00);
    }

    public bool Equals(object obj,
            IEqualityComparer comp)
        => obj is RecvInfoEvent @this
                && Equals(@this,
                    comp);

    public bool Equals(RecvInfoEvent obj)
    {
        return string.Equals(InfoMessage,
                obj.InfoMessage)
            && LanguagePrimitives
                .HashCompare
                .GenericEqualityERIntrinsic(
                    Time00,
                    obj.Time00);
    }

    /// <summary>
    /// Returns false for null or for a value of any other type.
    /// </summary>
    public override bool Equals(object obj)
        => obj is RecvInfoEvent @this
                && Equals(@this);
}
