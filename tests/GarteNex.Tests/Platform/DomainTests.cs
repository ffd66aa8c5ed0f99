/*
 * Tests small domain value types: mapping over Versioned and Identified wrappers, the ordering of
 * Versioned values and Int64Version, the append and empty operations of several monoid types, and
 * the ResultSet reducer, which keeps a list of keys in the order they joined.
 */
using System;
using System.Collections.Immutable;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.Platform.Domain;

using ResultSet = GarteNex.Platform.Domain.ResultSet;

public class DomainTests
{
    static readonly DateTimeOffset Noon = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);

    [Fact]
    public void MappingAVersionedOrIdentifiedValueKeepsItsVersionAndKey()
    {
        var versioned = new Versioned<Int64Version, int>(new Int64Version(3L), 20);
        var identified = Identified.OfValues("key", 20);

        // Select changes only the item; 20 maps to "21" under the same version or key.
        Assert.Equal(new Versioned<Int64Version, string>(new Int64Version(3L), "21"), versioned.Select(i => (i + 1).ToString()));
        // ManySelect hands the whole wrapper to the function, here to read its version, and wraps
        // the result under the same version.
        Assert.Equal(new Versioned<Int64Version, long>(new Int64Version(3L), 3L), versioned.ManySelect(v => v.Version.Item));
        Assert.Equal(Identified.OfValues("key", "21"), identified.Select(i => (i + 1).ToString()));
        // Without a function, ManySelect nests the wrapper inside itself under the same key.
        Assert.Equal(Identified.OfValues("key", Identified.OfValues("key", 20)), identified.ManySelect());
    }

    [Fact]
    public void VersionedValuesOrderByVersionFirstAndDifferWhenOnlyTheItemDiffers()
    {
        var older = new Versioned<Int64Version, string>(new Int64Version(1L), "z");
        var newer = new Versioned<Int64Version, string>(new Int64Version(2L), "a");

        // The version decides the order before the item does, so version 1 holding z sorts before
        // version 2 holding a.
        Assert.True(older.CompareTo(newer) < 0);
        // Equality still compares the item when the versions match.
        Assert.NotEqual(newer, new Versioned<Int64Version, string>(new Int64Version(2L), "b"));
        Assert.Equal(new Int64Version(3L), Int64Version.Successor(newer.Version));
        // The comparison is signed: the smallest long sorts below 1.
        Assert.True(Int64Version.Compare(new Int64Version(long.MinValue), new Int64Version(1L)) < 0);
    }

    [Fact]
    public void OutputsAppendTheEarliestExpirationTheLastSetValueAndBothLists()
    {
        // At(h) is an expiration h hours after noon.
        static Expiration At(int hour) => Expiration.NewExpiration(FSharpValueOption<DateTimeOffset>.NewValueSome(Noon.AddHours(hour)));

        // Append keeps the earlier of two expirations, and the empty expiration leaves the other
        // one as it is.
        Assert.Equal(At(1), Expiration.Append(At(2), At(1)));
        Assert.Equal(At(2), Expiration.Append(Monoid.Empty<Expiration>(), At(2)));
        // MVOption keeps the right value when both are set, and a set value appended to the empty
        // one survives.
        Assert.Equal(MVOption.OfValue("b"), MVOption<string>.Append(MVOption.OfValue("a"), MVOption.OfValue("b")));
        Assert.Equal(MVOption.OfValue("a"), MVOption<string>.Append(MVOption.OfValue("a"), Monoid.Empty<MVOption<string>>()));
        // MList joins the lists in order, and MMap keeps the right value for a repeated key.
        Assert.Equal(new[] { 1, 2 }, MList<int>.Append(MList<int>.NewMList(ImmutableList.Create(1)), MList<int>.NewMList(ImmutableList.Create(2))).Item);
        Assert.Equal(2, MMap<string, int>.Append(MMap.OfKeyValue("k", 1), MMap.OfKeyValue("k", 2)).Item["k"]);
        // The empty OrBool is false and the empty AndBool is true, the identities of or and of
        // and.
        Assert.False(Monoid.Empty<OrBool>().Item);
        Assert.True(Monoid.Empty<AndBool>().Item);
    }

    [Fact]
    public void AResultSetKeepsItsKeysInJoiningOrderAndIgnoresRepeatsAndAbsentRemovals()
    {
        // The sequence adds a and b, adds a again, removes x, which was never added, adds c, and
        // then removes a.
        var events = new[]
        {
            ResultSet.Event<string>.NewAdded("a"), ResultSet.Event<string>.NewAdded("b"), ResultSet.Event<string>.NewAdded("a"),
            ResultSet.Event<string>.NewRemoved("x"), ResultSet.Event<string>.NewAdded("c"), ResultSet.Event<string>.NewRemoved("a"),
        };

        var state = ResultSet.TStateEvent<string>.InitialState;
        foreach (var e in events)
        {
            state = ResultSet.TStateEvent<string>.Reducer(state, e);
        }

        // The repeated add does not move a, removing x changes nothing, and removing a leaves b
        // and c in the order they joined.
        Assert.Equal(ListModule.OfArray(new[] { "b", "c" }), state.Keys);
    }
}
