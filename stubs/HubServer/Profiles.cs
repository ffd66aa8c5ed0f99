// Part of the stand-in for the app's hub server (see Program.cs).
using System.Collections.Concurrent;
using GarteNex.P.MobileUser;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Microsoft.AspNetCore.SignalR;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;

namespace HubServer;

/// <summary>
/// The users' profiles (P.MobileUser), one for each phone number, changed only through the
/// profile's own update rules.
/// </summary>
public sealed class Profiles
{
    private readonly ConcurrentDictionary<Initiator.Key, VersionedEntity<State<GeorgianAddress>, Event<GeorgianAddress>, TStateEvent<GeorgianAddress>>> profiles = new();

    private VersionedEntity<State<GeorgianAddress>, Event<GeorgianAddress>, TStateEvent<GeorgianAddress>> Of(Initiator.Key key) =>
        this.profiles.GetOrAdd(key, static _ => new());

    public IObservable<Versioned<Int64Version, EventTransition<State<GeorgianAddress>, Event<GeorgianAddress>>>> Transitions(Initiator.Key key) =>
        this.Of(key).Transitions;

    public FSharpValueOption<Versioned<Int64Version, State<GeorgianAddress>>> Opening(Initiator.Key key, Int64Version availableVersion) =>
        this.Of(key).Opening(availableVersion);

    /// <summary>
    /// Runs the update and gives the version it left the profile at; an update that the rules
    /// refuse changes nothing and is answered with the rules' error.
    /// </summary>
    public Int64Version Update(Initiator.Key key, UpdateCommand<GeorgianAddress> update)
    {
        var version = this.Of(key).Append(state =>
        {
            var execution = Command.execute<GeorgianAddress, Unit, Unit>(state, Command<GeorgianAddress>.NewUpdate(update));
            var (result, _) = execution.CommandExecution.Reader.Invoke(new CommandExecutionEnvironment<Unit>(DateTimeOffset.UtcNow, null)).State.Invoke(null);
            if (result.IsError)
            {
                Console.WriteLine($"[profile {key.Item.Item}] update refused: {result.ErrorValue}");
                throw new HubException(result.ErrorValue.ToString());
            }
            return result.ResultValue;
        });
        Console.WriteLine($"[profile {key.Item.Item}] updated to version {version.Item}");
        return version;
    }
}
