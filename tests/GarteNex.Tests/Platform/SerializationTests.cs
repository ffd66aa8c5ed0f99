/*
 * Tests three serialization helpers: JSON options that handle F# unions and records, name-based
 * GUID creation from a namespace GUID and name bytes, and a builder backed by a pooled array,
 * which is disposed after use.
 */
using System;
using System.Text;
using System.Text.Json;
using GarteNex.Platform.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.Platform.Serialization;

public class SerializationTests
{
    [Fact]
    public void JsonHelperRoundTripsAnFSharpUnionOfRecords()
    {
        // An Ok result holding a snapshot with one bound exercises a union case that holds a
        // record, which in turn holds a list of records.
        var snapshot = new SerializableHistory.HistorySnapshot<string>(
            ListModule.OfArray(new[] { new SerializableHistory.SerializableHistoryBound<string>("new", new DateTimeOffset(2024, 1, 1, 5, 0, 0, TimeSpan.Zero)) }),
            "old");
        var value = FSharpResult<SerializableHistory.HistorySnapshot<string>, string>.NewOk(snapshot);

        var json = JsonSerializer.Serialize(value, JsonHelper.Options);

        // A union is written as an object keyed by its case name, and record fields are written in
        // camel case.
        Assert.StartsWith("{\"Ok\":{\"resultValue\":{\"bounds\":[{\"value\":\"new\",", json);
        Assert.Equal(value, JsonSerializer.Deserialize<FSharpResult<SerializableHistory.HistorySnapshot<string>, string>>(json, JsonHelper.Options));
        // An unknown case name throws JsonException.
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<FSharpResult<SerializableHistory.HistorySnapshot<string>, string>>("{\"Nope\":{}}", JsonHelper.Options));
    }

    [Fact]
    public void NameBasedGuidsFollowRfc4122()
    {
        var dns = Guid.Parse("6ba7b810-9dad-11d1-80b4-00c04fd430c8");
        var name = Encoding.UTF8.GetBytes("python.org");

        // The default overload and the MD5 one give different GUIDs for the same namespace and
        // name, each matching a fixed expected value.
        Assert.Equal(Guid.Parse("886313e1-3b8a-5372-9b90-0c9aee199e5d"), NameBasedGuid.Create(dns, name));
        Assert.Equal(Guid.Parse("6fa459ea-ee8a-3ca4-894e-db77e160355e"), NameBasedGuid.Create<Md5NameBasedGuidVersion>(dns, name));
    }

    [Fact]
    public void PooledSpanBuilderEnumeratesOnlyTheItemsAdded()
    {
        var builder = new PooledArraySpanBuilder<int>();
        try
        {
            // AddRange and Add both append, so enumeration must see all six items in order, even
            // where the pooled array is longer than the item count.
            builder.AddRange(new[] { 1, 2, 3, 4, 5 });
            builder.Add(6);
            var items = new System.Collections.Generic.List<int>();
            foreach (var item in builder) items.Add(item);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, items);
        }
        finally
        {
            // Dispose runs in finally, so it is called even when an assertion throws.
            builder.Dispose();
        }
    }
}
