using System;
using System.Collections.Generic;
using System.Linq;
using Bunit;
using GarteNex.Mobile.App.Actions.VideoCall.InCall;
using GarteNex.Mobile.MauiBlazor;
using Microsoft.FSharp.Core;
using StandIn;
using Xunit;

namespace GarteNex.Tests.Mobile;

/// <summary>
/// The video call's in-call view through the services that the app registers (MauiProgram, as the
/// stand-in Android host starts the app), its JS calls answered by bUnit.
/// </summary>
public sealed class VideoCallTests : BunitContext
{
    [Fact]
    public void TheInCallViewShowsBothVideosAndItsHangUpButtonHangsUp()
    {
        var application = new MainApplication();
        AndroidHost.StartApplication(application);
        Services.AddFallbackServiceProvider(application.Services);
        JSInterop.Mode = JSRuntimeMode.Loose;
        var sent = new List<Command>();

        var cut = Render<InCallC<object>>(parameters => parameters
            .Add(c => c.Arg, new object())
            .Add(c => c.View, new View(FSharpValueOption<DateTimeOffset>.ValueNone))
            .Add(c => c.OnCommand, (_, command) => sent.Add(command)));

        Assert.Equal(["local-video", "remote-video"], cut.FindAll("video").Select(video => video.Id).Order());
        cut.Find("button").Click();
        Assert.Equal([Command.HangUp], sent);
    }
}
