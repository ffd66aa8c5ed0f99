/*
 * Runs an SOS through SosCommandService against an in-process hub server and checks what follows
 * with and without a device location. InitializeAsync starts the server for each test. The Sos
 * helper then sets GARTENEX_HUB_URL to the server's address and GARTENEX_LOCATION before building
 * the service, collects its events up to Cleared, and returns them with the redirects and settings
 * openings that the service caused. DisposeAsync clears both variables and stops the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.MainPage;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using GarteNex.Tests.Hub;
using HubServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.FSharp.Core;
using Xunit;
using SosEvent = GarteNex.Mobile.App.Shared.MainPage.SosCommand.Event;

namespace GarteNex.Tests.Mobile;

/// <summary>
/// The SOS as the main page's button runs it: 003's SosCommandService over the device stand-in
/// (its location and alerts from the process's settings) and the stand-in hub, in-process.
/// </summary>
[Collection(nameof(HubTests))]
public sealed class SosTests : IAsyncLifetime
{
    /// <summary>
    /// The sender's number; the chat check later looks up messages by an initiator key built from
    /// it.
    /// </summary>
    static readonly PhoneNumber Phone = PhoneNumber.NewPhoneNumber("995555123456");
    /// <summary>
    /// Where the service must redirect after a successful SOS: the main page with the Chat action
    /// open.
    /// </summary>
    static readonly Location Chat = new(PageLocation.MainPage, FSharpValueOption<ActionsLocation>.NewValueSome(ActionsLocation.Chat));

    WebApplication server;

    /// <summary>
    /// Records each redirect instead of navigating; the lock guards the list in case the service
    /// calls from a thread other than the test's.
    /// </summary>
    sealed class Redirects : MvuApp.Infrastructure
    {
        public readonly List<Location> Locations = new();

        public override Task RedirectToLocation(Location location, CancellationToken cancellationToken)
        {
            lock (this.Locations) this.Locations.Add(location);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Counts calls to either settings opener, so a test can tell whether the service sent the user
    /// to the location settings.
    /// </summary>
    sealed class LocationSettings : IOpenLocationSettings
    {
        public int Opened;
        public void OpenSettings() => this.Opened++;
        public void OpenServiceSettings() => this.Opened++;
    }

    public async Task InitializeAsync()
    {
        this.server = AppHubServer.Create(new HubSettings(0, "4711", default));
        await this.server.StartAsync();
    }

    public async Task DisposeAsync()
    {
        // Cleared before the server goes, so later tests in the collection do not pick up this
        // hub's address or location.
        Environment.SetEnvironmentVariable("GARTENEX_HUB_URL", null);
        Environment.SetEnvironmentVariable("GARTENEX_LOCATION", null);
        await this.server.DisposeAsync();
    }

    async Task<(IList<SosEvent> Events, Redirects Redirects, LocationSettings Settings)> Sos(string location)
    {
        // Read from server.Urls only after StartAsync, when the listening address is known;
        // AppHubServer.Path appends the hub's route.
        Environment.SetEnvironmentVariable("GARTENEX_HUB_URL", this.server.Urls.First() + AppHubServer.Path);
        // A null location makes location acquisition fail, which the second test relies on.
        Environment.SetEnvironmentVariable("GARTENEX_LOCATION", location);
        var (redirects, settings) = (new Redirects(), new LocationSettings());
        // The service is disposed when Sos returns, after its events have been collected.
        using var service = new SosCommandService(new AppHubConnections(), new GarteNex.Mobile.MauiBlazor.MainPage(), settings, redirects);
        // Subscribed before Start so no early event is missed; the list completes at the first
        // Cleared event, which TakeWhile leaves out, and Timeout fails the test after 20 seconds.
        var events = service.TakeWhile(e => !e.IsCleared).ToList().Timeout(TimeSpan.FromSeconds(20)).ToTask();
        service.Start(Phone);
        return (await events, redirects, settings);
    }

    [Fact]
    public async Task AnSosWithTheDevicesLocationReachesTheSendersChatAndOpensTheChat()
    {
        var (events, redirects, settings) = await this.Sos("41.6938,44.8015,12");

        var located = Assert.Single(events, e => e.IsLocationAcquisitionSucceeded);
        // The location taken from the variable comes back with its first number as the latitude.
        Assert.Equal(41.6938, ((SosEvent.LocationAcquisitionSucceeded)located).Item.Location.Geolocation.Latitude);
        Assert.Equal(Chat, Assert.Single(redirects.Locations));
        Assert.Equal(0, settings.Opened);
        var messages = this.server.Services.GetRequiredService<Messages>();
        // The hub's Messages service is asked for the sender's online message list; its first
        // transition must arrive within 5 seconds and hold a single message key.
        var chat = await messages.Transitions(new OnlineMessageListKey(Initiator.Key.NewKey(Phone), default)).FirstAsync().Timeout(TimeSpan.FromSeconds(5));
        Assert.Single(chat.Item.State.Keys);
    }

    [Fact]
    public async Task WithoutALocationNoSosIsSentAndTheLocationSettingsOpen()
    {
        var (events, redirects, settings) = await this.Sos(null);

        Assert.Contains(events, e => e.IsLocationAcquisitionFailed);
        // Without a location the service opens the settings exactly once and never redirects.
        Assert.Equal(1, settings.Opened);
        Assert.Empty(redirects.Locations);
    }
}
