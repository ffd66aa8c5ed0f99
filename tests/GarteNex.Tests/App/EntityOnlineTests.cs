/*
 * Checks that EntityOnline survives a failed update feed. The first feed fails and a later one
 * succeeds, and the test expects a state for the user's key to reach the shared versioned states.
 * Passing therefore depends on EntityOnline asking its updates for the key again after the error.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using GarteNex.Mobile.App.Shared.P.MobileUser;
using GarteNex.P.MobileUser;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using Xunit;
using StateModule = GarteNex.Mobile.App.Shared.StateModule;

namespace GarteNex.Tests.App;

/// <summary>
/// The user states that the app keeps for its next start come through the shared states of every
/// online user (EntityStorageCommandHandler stores what it publishes).
/// </summary>
public class EntityOnlineTests
{
    /// <summary>
    /// The first ObserveByKey call fails. Every later call returns a single version-1 initial
    /// state.
    /// </summary>
    sealed class FailingOnceUpdates : IVersionedUpdates
    {
        int calls;

        public IObservable<Versioned<Int64Version, State<GeorgianAddress>>> ObserveByKey(Initiator.Key key, Versioned<Int64Version, State<GeorgianAddress>> available) =>
            ++calls == 1
                ? Observable.Throw<Versioned<Int64Version, State<GeorgianAddress>>>(new Exception("the hub's connection was lost"))
                : Observable.Return(new Versioned<Int64Version, State<GeorgianAddress>>(Int64Version.NewInt64Version(1), TStateEvent<GeorgianAddress>.InitialState));
    }

    [Fact]
    public async Task AUsersFeedThatFailedAndCameBackStillPublishesItsStates()
    {
        var key = Initiator.Key.NewKey(PhoneNumber.NewPhoneNumber("995555123456"));
        using var versionedStates = new EntityOnlineVersionedStates();
        // Subscribing before EntityOnline starts keeps the first publication from being missed.
        // The ten-second timeout turns a feed that never recovers into a failure rather than a
        // hang.
        var published = versionedStates.FirstAsync().Timeout(TimeSpan.FromSeconds(10)).ToTask();

        using var online = new EntityOnline(new FailingOnceUpdates(), versionedStates)
            .WhenOnline(key, StateModule.initial, Observable.Never<System.Reactive.Unit>()).Subscribe();

        // Only the key is compared, because the published value only needs to come from this
        // user's feed.
        Assert.Equal(key, (await published).Key);
    }
}
