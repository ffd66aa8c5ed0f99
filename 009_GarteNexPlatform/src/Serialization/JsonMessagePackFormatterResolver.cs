/*
 * A resolver that answers every type with the JSON-bridging formatter, so data written with
 * Options follows System.Text.Json shapes rather than MessagePack's own contracts.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using MessagePack;
using MessagePack.FSharp;
using MessagePack.Formatters;
using MessagePack.Resolvers;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.FSharpResult<object, string>;
using static Microsoft.FSharp.Core.ResultModule;


namespace GarteNex.Platform.Serialization;

public sealed class JsonMessagePackFormatterResolver : IFormatterResolver
{
    public static readonly JsonMessagePackFormatterResolver Default = new();
    /// <summary>
    /// Standard options with only this resolver; since it never returns null, no other MessagePack
    /// formatter is ever consulted.
    /// </summary>
    public static readonly MessagePackSerializerOptions Options = MessagePackSerializerOptions.Standard.WithResolver(Default);

    private JsonMessagePackFormatterResolver() { }

    public IMessagePackFormatter<T> GetFormatter<T>() => JsonMessagePackFormatter<T>.Default;
}
