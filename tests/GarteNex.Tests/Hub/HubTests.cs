using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Serialization;
using GarteNex.Shared;
using HubServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.FSharp.Core;
using Xunit;
using SessionState = global::GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, global::GarteNex.Shared.MobileUserSession.Token>;
using SessionEvent = global::GarteNex.T.MobileUserSession.Event<Microsoft.FSharp.Core.Unit, global::GarteNex.Shared.MobileUserSession.Token>;
using ListState = global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>;
using ListEvent = global::GarteNex.Platform.Domain.ResultSet.Event<global::GarteNex.Shared.OnlineMessage.Key>;

namespace GarteNex.Tests.Hub;

/// <summary>
/// The session's rules read the code from the process's CODE setting, which other tests set too:
/// these run apart from them.
/// </summary>
[CollectionDefinition(nameof(HubTests), DisableParallelization = true)]
public sealed class HubTestsCollection;

/// <summary>
/// The stand-in hub server in-process on a free port, called by a real SignalR client as the app
/// calls it.
/// </summary>
[Collection(nameof(HubTests))]
public sealed class HubTests : IAsyncLifetime
{
    static readonly PhoneNumber Phone = PhoneNumber.NewPhoneNumber("995555123456");

    WebApplication server;
    HubConnection connection;

    public async Task InitializeAsync()
    {
        this.server = AppHubServer.Create(new HubSettings(0, "4711", default));
        await this.server.StartAsync();
        this.connection = new HubConnectionBuilder()
            .WithUrl(this.server.Urls.First() + AppHubServer.Path)
            .AddJsonProtocol(options => options.PayloadSerializerOptions = JsonHelper.Options)
            .Build();
        await this.connection.StartAsync();
    }

    public async Task DisposeAsync()
    {
        await this.connection.DisposeAsync();
        await this.server.DisposeAsync();
    }

    static async Task<T> First<T>(IAsyncEnumerable<T> stream)
    {
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        await foreach (var item in stream.WithCancellation(timeout.Token))
            return item;
        throw new InvalidOperationException("The stream ended empty.");
    }

    Task<VersionResponse> Verify(MobileUserSession.Key key, string code) =>
        this.connection.InvokeAsync<VersionResponse>("AuthenticationVerify", key, new VerifyRequest(MobileUserSession.VerificationToken.NewVerificationToken(code)));

    [Fact]
    public async Task ASignInGoesFromThePhoneNumberThroughAWrongAndThenTheRightCodeToAnActiveSession()
    {
        var key = MobileUserSession.Key.NewKey(Guid.NewGuid());
        // A session the hub never saw opens in its first step, which takes the app off its pending screen.
        var opening = await First(this.connection.StreamAsync<Versioned<Int64Version, EventUpdate<SessionState, SessionEvent>>>(
            "TMobileUserSessionEventUpdates2", key, Int64Version.Initial));
        Assert.Equal(SessionState.TermsAndConditionsAgreement, Assert.IsType<EventUpdate<SessionState, SessionEvent>.State>(opening.Item).Item);

        await this.connection.InvokeAsync<VersionResponse>("AgreeToTermsAndConditions", key, EmptyRequest.Request);
        var entered = await this.connection.InvokeAsync<VersionResponse>("AuthenticationEnterPhoneNumber", key, new EnterPhoneNumberRequest(Phone));
        Assert.Equal(new Int64Version(3), entered.Version);

        var refused = await Assert.ThrowsAsync<HubException>(() => this.Verify(key, "0000"));
        Assert.Contains("InvalidVerificationToken", refused.Message);
        Assert.Equal(new Int64Version(4), (await this.Verify(key, "4711")).Version);

        var update = await First(this.connection.StreamAsync<Versioned<Int64Version, EventUpdate<SessionState, SessionEvent>>>(
            "TMobileUserSessionEventUpdates2", key, Int64Version.Initial));
        Assert.Equal(new Int64Version(4), update.Version);
        var active = Assert.IsType<SessionState.Active>(Assert.IsType<EventUpdate<SessionState, SessionEvent>.State>(update.Item).Item);
        Assert.Equal(Phone, active.Item.Previous.PhoneNumber);
    }

    [Fact]
    public async Task ASentMessageShowsInTheSendersMessageListStream()
    {
        var from = Initiator.Key.NewKey(Phone);
        var sent = await this.connection.InvokeAsync<MessageKeyResponse>("SendMessage", from, "I need an ambulance");

        var listKey = new OnlineMessageListKey(from, FSharpValueOption<DateTimeOffset>.NewValueSome(DateTimeOffset.UtcNow.AddHours(-4)));
        var update = await First(this.connection.StreamAsync<Versioned<DynamicVersion<Int64Version>, EventUpdate<ListState, ListEvent>>>(
            "TOnlineMessageListStateUpdatesByKey", listKey, DynamicVersion<Int64Version>.Initial));
        Assert.Contains(sent.MessageKey, Assert.IsType<EventUpdate<ListState, ListEvent>.State>(update.Item).Item.Keys);
    }
}
