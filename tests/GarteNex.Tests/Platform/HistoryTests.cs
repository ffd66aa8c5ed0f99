/*
 * Tests History, a chain of timed values in which each entry points back to the earlier history,
 * and the root at the end of the chain has no time. Root and Then build chains directly, with no
 * equality check. Read turns a chain into text through its serializable snapshot, newest entry
 * first and the root last, so each assertion compares a whole chain at once.
 */
using System;
using System.Linq;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Serialization;
using MessagePack;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.Platform.History;

using H = GarteNex.Platform.Domain.History;

public class HistoryTests
{
    static DateTimeOffset At(int hour) => new(2024, 1, 1, hour, 0, 0, TimeSpan.Zero);

    /// <summary>
    /// A root has no bound, so it carries no time and ends every chain.
    /// </summary>
    static History<T> Root<T>(T value) =>
        new(new HistoryF<History<T>, T>(FSharpValueOption<HistoryBound<History<T>>>.ValueNone, value));

    /// <summary>Adds an entry without the equality check that AddDistinct makes.</summary>
    static History<T> Then<T>(History<T> history, int hour, T value) =>
        new(new HistoryF<History<T>, T>(FSharpValueOption<HistoryBound<History<T>>>.NewValueSome(new(history, At(hour))), value));

    /// <summary>The entries newest first as hour=value, then the root value.</summary>
    static string Read<T>(History<T> history)
    {
        var snapshot = SerializableHistory.ofHistory(history);
        // For Then(Root(1), 5, 2) this gives "5=2 root=1".
        return string.Concat(snapshot.Bounds.Select(b => $"{b.Time.Hour}={b.Value} ")) + $"root={snapshot.Value}";
    }

    [Fact]
    public void MergeSourcesPairsTheValuesInForceAtEveryChangeOfEither()
    {
        var a = Then(Root("a0"), 5, "a5");
        // b changes at hours 3 and 7, a only at hour 5.
        var b = Then(Then(Root(0), 3, 1), 7, 2);

        var merged = HistoryBuilder.history.MergeSources(a, b);

        // Each time at which either side changes appears once, paired with both values in force at
        // that moment; before any change, the two roots are paired.
        Assert.Equal("7=(a5, 2) 5=(a5, 1) 3=(a0, 1) root=(a0, 0)", Read(merged));
    }

    [Fact]
    public void StartingAtKeepsTheEntryInForceAndStartingBeforeDropsLaterOnes()
    {
        var history = Then(Then(Root(1), 5, 2), 9, 3);

        // From hour 5 or hour 7 the value in force is 2, so that entry becomes the root and loses
        // its time, while later entries stay.
        Assert.Equal("9=3 root=2", Read(H.StartingAt(At(5), history)));
        Assert.Equal("9=3 root=2", Read(H.StartingAt(At(7), history)));
        // Starting at hour 1, before the first change, leaves the chain whole.
        Assert.Equal("9=3 5=2 root=1", Read(H.StartingAt(At(1), history)));
        // StartingBefore drops the entry at the cut time and every later one.
        Assert.Equal("5=2 root=1", Read(H.StartingBefore(At(9), history)));
        // An entry at the cut moment itself is dropped, down to the root.
        Assert.Equal("root=1", Read(H.StartingBefore(At(5), history)));
    }

    [Fact]
    public void DistinctChangesCollapseRunsToTheirEarliestEntry()
    {
        // By hour the values are: root 1, then 1 at 2, 2 at 3, 2 at 4, and 1 at 5.
        var history = Then(Then(Then(Then(Root(1), 2, 1), 3, 2), 4, 2), 5, 1);

        // The repeats at hours 2 and 4 are dropped, and the earliest entry of each run stays.
        Assert.Equal("5=1 3=2 root=1", Read(H.DistinctUntilChanged(history)));

        // 2 differs from the latest value 1, so a new entry at hour 6 is added.
        var added = H.AddDistinct(At(6), 2, history);
        Assert.StartsWith("6=2 5=1 ", Read(added));
        // An equal value gives back the same record, without the new time.
        Assert.Same(added, H.AddDistinct(At(7), 2, added));
    }

    [Fact]
    public void SnapshotRoundTripsThroughMessagePack()
    {
        var history = Then(Then(Root("x"), 5, "y"), 9, "z");
        // The same options are used both to write and to read.
        var options = MessagePackSerializerOptions.Standard.WithPlatformResolvers();

        var bytes = MessagePackSerializer.Serialize(history, options);

        Assert.Equal(history, MessagePackSerializer.Deserialize<History<string>>(bytes, options));
        // The snapshot conversion also round-trips on its own, without MessagePack.
        Assert.Equal(history, SerializableHistory.asHistory(SerializableHistory.ofHistory(history)));
        // A snapshot whose shape is not [bounds, value] is refused.
        var wrongShape = MessagePackSerializer.Serialize(new object[] { "x" }, options);
        Assert.Throws<MessagePackSerializationException>(() => MessagePackSerializer.Deserialize<History<string>>(wrongShape, options));
    }
}
