/*
 * Runs the app's hub clients against a hub server that InitializeAsync starts in-process on a free
 * port; the clients get its URL through an environment variable. One test walks a session through
 * the sign-in commands while watching the session's versioned updates. The other sends a chat
 * message and waits for it in the sender's message list. Both wait on replayed observables with a
 * timeout, so an update that arrived before a wait began is still seen.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using HubServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;
using Microsoft.FSharp.Core;
using Xunit;
using Auth = GarteNex.Mobile.App.Shared.Authentication;
using SessionState = global::GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, global::GarteNex.Shared.MobileUserSession.Token>;
using SessionStateEvent = global::GarteNex.T.MobileUserSession.TStateEvent<Microsoft.FSharp.Core.Unit, global::GarteNex.Shared.MobileUserSession.Token>;
using ListState = global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>;
using ListStateEvent = global::GarteNex.Platform.Domain.ResultSet.TStateEvent<global::GarteNex.Shared.OnlineMessage.Key>;

namespace GarteNex.Tests.Hub;

/// <summary>
/// The app's settings and the session's rules are read from the process's environment, which
/// other tests set too: these run apart from them.
/// </summary>
[CollectionDefinition(nameof(HubTests), DisableParallelization = true)]
public sealed class HubTestsCollection;

/// <summary>
/// 003's hub clients (the sign-in commands, the chat and the entity streams) as the app joins them,
/// against the stand-in hub server in-process on a free port.
/// </summary>
[Collection(nameof(HubTests))]
public sealed class HubTests : IAsyncLifetime
{
    static readonly PhoneNumber Phone = PhoneNumber.NewPhoneNumber("995555123456");

    WebApplication server;
    AppHubConnections connections;

    /// <summary>
    /// Port 0 lets the server bind a free port. Its first URL plus the hub path is then set as the
    /// variable the clients read, before AppHubConnections is created.
    /// </summary>
    public async Task InitializeAsync()
    {
        this.server = AppHubServer.Create(new HubSettings(0, "4711", default));
        await this.server.StartAsync();
        Environment.SetEnvironmentVariable("GARTENEX_HUB_URL", this.server.Urls.First() + AppHubServer.Path);
        this.connections = new AppHubConnections();
    }

    public async Task DisposeAsync()
    {
        // Clears the URL before stopping the server, so the other tests in the collection start
        // without it.
        Environment.SetEnvironmentVariable("GARTENEX_HUB_URL", null);
        await this.server.DisposeAsync();
    }

    /// <summary>
    /// Completes with the first state that meets the predicate, or fails after ten seconds. On a
    /// replayed stream this includes states pushed before the call.
    /// </summary>
    static Task<T> Until<T>(IObservable<T> states, Func<T, bool> predicate) =>
        states.FirstAsync(state => predicate(state)).Timeout(TimeSpan.FromSeconds(10)).ToTask();

    [Fact]
    public async Task ASignInGoesFromTheTermsThroughAWrongAndThenTheRightCodeToAnActiveSession()
    {
        // A fresh key on each run gives a session the hub has never seen.
        var key = MobileUserSession.Key.NewKey(Guid.NewGuid());
        var auth = new Auth.CommandService(this.connections, new Identities(), new EntityStorage(), new GarteNex.Mobile.MauiBlazor.MainPage());
        // Replay keeps every update, so an Until call made later still sees earlier states;
        // Connect starts the subscription and disposing it ends it.
        var states = new GarteNex.Mobile.App.Shared.T.MobileUserSession.VersionedUpdates(this.connections)
            .ObserveByKey(key, new Versioned<Int64Version, SessionState>(Int64Version.Initial, SessionStateEvent.InitialState)).Replay();
        using var connection = states.Connect();

        // A session the hub never saw opens in its first step, which takes the app off its pending screen.
        Assert.Equal(SessionState.TermsAndConditionsAgreement, (await Until(states, _ => true)).Item);
        // The agreement and phone commands are awaited in order; the test then waits for the
        // verification stage before it sends any code.
        await auth.AgreeToTermsAndConditions(key, Auth.AgreeToTermsAndConditionsCommand.Request.Request, CancellationToken.None);
        await auth.EnterPhoneNumber(key, new Auth.EnterPhoneNumberCommand.Request(Phone), CancellationToken.None);
        await Until(states, state => state.Item.Tag == SessionState.Tags.Verification);

        // A wrong code makes the hub call throw HubException, and its message names the error.
        var refused = await Assert.ThrowsAsync<HubException>(() => auth.Verify(key, new Auth.VerifyCommand.Request(MobileUserSession.VerificationToken.NewVerificationToken("0000")), CancellationToken.None));
        Assert.Contains("InvalidVerificationToken", refused.Message);
        // The test expects this code, the same string given to HubSettings at start-up, to be
        // accepted.
        var verified = await auth.Verify(key, new Auth.VerifyCommand.Request(MobileUserSession.VerificationToken.NewVerificationToken("4711")), CancellationToken.None);

        // The active update must carry the version that the verify response returned, and its
        // previous stage must hold the phone number entered.
        var active = await Until(states, state => state.Item.Tag == SessionState.Tags.Active);
        Assert.Equal(verified.Version, active.Version);
        Assert.Equal(Phone, ((SessionState.Active)active.Item).Item.Previous.PhoneNumber);
    }

    [Fact]
    public async Task ASentMessageShowsInTheSendersMessageList()
    {
        var from = Initiator.Key.NewKey(Phone);
        var chat = new GarteNex.Mobile.App.Shared.Chat.CommandService(this.connections, new GarteNex.Mobile.MauiBlazor.MainPage(), new GarteNex.Mobile.App.Shared.MainPage.OpenLocationSettings());
        // The list is keyed by the sender and a time four hours back; it starts from the initial
        // version and an empty result set.
        var list = new GarteNex.Mobile.App.Shared.T.OnlineMessageList.VersionedUpdates(this.connections).ObserveByKey(
            new GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key(from, FSharpValueOption<DateTimeOffset>.NewValueSome(DateTimeOffset.UtcNow.AddHours(-4))),
            new Versioned<DynamicVersion<Int64Version>, ListState>(DynamicVersion<Int64Version>.Initial, ListStateEvent.InitialState)).Replay();
        using var connection = list.Connect();
        // The first state is an empty list, so the single key that appears later can only be the
        // message just sent.
        Assert.Empty((await Until(list, _ => true)).Item.Keys);

        var sent = await chat.SendMessage(from, "I need an ambulance", CancellationToken.None);

        // Waits for the first non-empty list and checks that its one key is the key SendMessage
        // returned.
        Assert.Equal(sent.MessageKey, Assert.Single((await Until(list, state => !state.Item.Keys.IsEmpty)).Item.Keys));
    }
}
