using System;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.CallSession;

[CompilationMapping(SourceConstructFlags.Module)]
public static class State
{
    /// <summary>
    /// How long a cleared call stays in a session's calls before it drops out.
    /// </summary>
    public static TimeSpan expirationDuration { get; } = TimeSpan.FromMinutes(5);

    /// <summary>
    /// The calls as they stand at time: those whose expiration has passed drop out, and the whole
    /// map expires when the first of the remaining calls does.
    /// </summary>
    public static Expirable<FSharpMap<TKey, Expirable<TValue>>> callsForTime<TKey, TValue>(DateTimeOffset time, Expirable<FSharpMap<TKey, Expirable<TValue>>> calls)
    {
        var kept = MapModule.Filter(
            FuncConvert.FromFunc<TKey, Expirable<TValue>, bool>((_, call) => call.Expiration.Item.IsNone || call.Expiration.Item.Value > time),
            calls.Value);
        var expiration = Monoid.Empty<Expiration>();
        foreach (var call in kept)
        {
            expiration = Expiration.Append(expiration, call.Value.Expiration);
        }
        return new Expirable<FSharpMap<TKey, Expirable<TValue>>>(expiration, kept);
    }
}
