/*
 * Holds one shared System.Text.Json configuration: camel-case property names, unlimited depth,
 * enums as strings, and F# union and option support through an FSharp.SystemTextJson converter.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.FSharpResult<object, string>;
using static Microsoft.FSharp.Core.ResultModule;

namespace GarteNex.Platform.Serialization;

public static class JsonHelper
{
    /// <summary>
    /// Unions are written with the tag as an outer key and with named fields, and field-less cases
    /// become bare tags. Options unwrap to their value, and readers accept the tag in any position;
    /// "Case" and "Fields" are the tag and field names.
    /// </summary>
    public static readonly JsonFSharpConverter JsonFSharpConverter =
        new(JsonUnionEncoding.ExternalTag | JsonUnionEncoding.NamedFields | JsonUnionEncoding.UnwrapFieldlessTags | JsonUnionEncoding.UnwrapOption | JsonUnionEncoding.UnwrapSingleCaseUnions | JsonUnionEncoding.AllowUnorderedTag, "Case", "Fields");
    public static readonly JsonSerializerOptions Options = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        MaxDepth = int.MaxValue,
    };
    /// <summary>
    /// The converters are added in the static constructor, which runs before any caller can read
    /// Options, so Options is never seen without them.
    /// </summary>
    static JsonHelper()
    {
        Options.Converters.Add(new JsonStringEnumConverter());
        Options.Converters.Add(JsonFSharpConverter);
    }
}
