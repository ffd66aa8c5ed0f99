/*
 * Serializes any T through JSON. Writing produces JSON text with System.Text.Json and
 * JsonHelper.Options, then converts that text into MessagePack. Reading reverses this: it renders
 * the MessagePack data as JSON and parses it back to T.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text.Json;
using MessagePack;
using MessagePack.Formatters;
using MessagePack.Resolvers;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.FSharpResult<object, string>;
using static Microsoft.FSharp.Core.ResultModule;

namespace GarteNex.Platform.Serialization;

internal sealed class JsonMessagePackFormatter<T> : IMessagePackFormatter<T>
{
    /// <summary>
    /// One stateless instance per T, returned for every request by
    /// JsonMessagePackFormatterResolver.
    /// </summary>
    public static readonly JsonMessagePackFormatter<T> Default = new();

    private JsonMessagePackFormatter() { }

    /// <summary>
    /// The whole MessagePack value is first built up as a JSON string, so memory use grows with the
    /// payload size.
    /// </summary>
    public T Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
    {
        using var sw = new StringWriter();
        MessagePackSerializer.ConvertToJson(ref reader, sw, options);
        return JsonSerializer.Deserialize<T>(sw.ToString(), JsonHelper.Options);
    }

    public void Serialize(ref MessagePackWriter writer, T value, MessagePackSerializerOptions options)
    {
        MessagePackSerializer.ConvertFromJson(JsonSerializer.Serialize(value, JsonHelper.Options), ref writer, options);
    }
}
