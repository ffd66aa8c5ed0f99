/*
 * Memoizes JsonNamingPolicy.ConvertName results in two levels of concurrent dictionaries: one
 * cache per policy, then one converted name per input string.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace GarteNex.Platform.Serialization;

public sealed class JsonNamingPolicyCache
{
    public static readonly JsonNamingPolicyCache Default=new();

    private readonly ConcurrentDictionary<JsonNamingPolicy, JsonNamingPolicyConvertedNamesCache> caches = new();

    /// <summary>
    /// Under contention GetOrAdd can run the factory more than once, but only one cache per policy
    /// is kept.
    /// </summary>
    public JsonNamingPolicyConvertedNamesCache this[JsonNamingPolicy jsonNamingPolicy] =>
        caches.GetOrAdd(jsonNamingPolicy, a => new(a));
}

public sealed class JsonNamingPolicyConvertedNamesCache
{
    private readonly JsonNamingPolicy jsonNamingPolicy;
    private readonly ConcurrentDictionary<string, string> names = new();

    public JsonNamingPolicyConvertedNamesCache(JsonNamingPolicy jsonNamingPolicy) => this.jsonNamingPolicy = jsonNamingPolicy;

    /// <summary>
    /// The policy is passed as factory state, so the lambda captures nothing and needs no closure
    /// allocation.
    /// </summary>
    public string this[string name] =>
        names.GetOrAdd(name, (a, jsonNamingPolicy) => jsonNamingPolicy.ConvertName(a), jsonNamingPolicy);
}
