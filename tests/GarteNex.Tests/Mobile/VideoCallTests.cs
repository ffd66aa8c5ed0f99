/*
 * Covers the video call in two ways. The first test starts the app through MainApplication and
 * AndroidHost, so the in-call component resolves its services from the app's own container, then
 * checks its two video elements and that its button sends HangUp. The second runs
 * VideoCallCommandService against an in-process hub server twice in a row. The test pushes the
 * connection and termination signals that the call phase waits for, and checks that each call
 * connects, clears and leaves the screen free to turn off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Bunit;
using GarteNex.Mobile.App.Actions.VideoCall.InCall;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.MainPage;
using GarteNex.Mobile.MauiBlazor;
using GarteNex.Mobile.WebRtc.Client;
using GarteNex.Shared;
using GarteNex.Tests.Hub;
using HubServer;
using Microsoft.FSharp.Core;
using Microsoft.Maui.Devices;
using StandIn;
using Xunit;
using ConnectionContext = GarteNex.Mobile.App.Shared.MainPage.ConnectionContext;
using Unit = System.Reactive.Unit;

namespace GarteNex.Tests.Mobile;

/// <summary>
/// The video call's in-call view through the services that the app registers (MauiProgram, as the
/// stand-in Android host starts the app), its JS calls answered by bUnit; and the call as 003's
/// VideoCallCommandService runs it over the stand-in hub, the WebRTC client's part played by the test.
/// </summary>
[Collection(nameof(HubTests))]
public sealed class VideoCallTests : BunitContext
{
    [Fact]
    public void TheInCallViewShowsBothVideosAndItsHangUpButtonHangsUp()
    {
        var application = new MainApplication();
        AndroidHost.StartApplication(application);
        // Any service the bUnit context does not register is resolved from the started app's
        // provider.
        Services.AddFallbackServiceProvider(application.Services);
        JSInterop.Mode = JSRuntimeMode.Loose;
        var sent = new List<Command>();

        var cut = Render<InCallC<object>>(parameters => parameters
            .Add(c => c.Arg, new object())
            .Add(c => c.View, new View(FSharpValueOption<DateTimeOffset>.ValueNone))
            .Add(c => c.OnCommand, (_, command) => sent.Add(command)));

        // The ids are sorted, so the order in which the view renders the two videos does not
        // matter.
        Assert.Equal(["local-video", "remote-video"], cut.FindAll("video").Select(video => video.Id).Order());
        // Find takes the first rendered button and throws if there is none.
        cut.Find("button").Click();
        Assert.Equal([Command.HangUp], sent);
    }

    [Fact]
    public async Task ACallThatTheFarSideEndsIsClearedAndLetsTheScreenTurnOffEachTime()
    {
        // Settings come from the environment with the port set to 0, so the server binds any free
        // port; its real address is read from Urls below.
        var server = AppHubServer.Create(HubSettings.FromEnvironment() with { Port = 0 });
        await server.StartAsync();
        Environment.SetEnvironmentVariable("GARTENEX_HUB_URL", server.Urls.First() + AppHubServer.Path);
        Environment.SetEnvironmentVariable("GARTENEX_LOCATION", "41.6938,44.8015,12");
        try
        {
            // The test reads infos and pushes into connections and terminations, the three handles
            // the call phase is built on.
            var (infos, connections, terminations) = (new ConnectionInfos(), new CallConnections(), new CallTerminations());
            using var service = new VideoCallCommandService(new AppHubConnections(), new VideoCallCommandServiceCallPhase(connections, terminations, infos));
            var context = new ConnectionContext(MobileUserSession.Key.NewKey(Guid.NewGuid()), Initiator.Key.NewKey(PhoneNumber.NewPhoneNumber("995555123456")), Guid.NewGuid());
            // Two calls on one service check that ending a call leaves the service ready for the
            // next.
            for (var call = 0; call < 2; call++)
            {
                // Subscribed before Make; the list ends at this call's Cleared event or fails
                // after 20 seconds.
                var events = service.TakeWhile(e => !e.IsCleared).ToList().Timeout(TimeSpan.FromSeconds(20)).ToTask();
                // Skip(call) passes over as many infos as earlier calls, so the loop waits for an
                // info after them.
                var info = infos.Skip(call).FirstAsync().Timeout(TimeSpan.FromSeconds(20)).ToTask();
                service.Make(context);
                await info;
                // The web view's client answers later, once the call phase listens for it.
                await Task.Delay(200);
                // Connected first, then terminated: the far side ends the call.
                connections.OnNext(Unit.Default);
                terminations.OnNext(Unit.Default);

                Assert.Contains(await events, e => e.IsCallConnected);
                // After each cleared call the keep-screen-on flag must be off.
                Assert.False(DeviceDisplay.KeepScreenOn);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("GARTENEX_HUB_URL", null);
            Environment.SetEnvironmentVariable("GARTENEX_LOCATION", null);
            await server.DisposeAsync();
        }
    }
}
