/*
 * Renders the root component with bUnit for a session whose result is still pending, then checks
 * the markup and the commands raised by clicks. RenderPending builds a header and a pending error
 * result, with an optional actions panel. It collects each command the component sends into a
 * list, and tests compare that list with commands built by Sent.
 */
using System;
using System.Collections.Generic;
using Bunit;
using GarteNex.Mobile.App;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using Microsoft.FSharp.Core;
using Xunit;
using Header = GarteNex.Mobile.App.Header;
using AppActions = GarteNex.Mobile.App.Actions;
using Language = GarteNex.Mobile.App.Shared.Language;

namespace GarteNex.Tests.App.Components;

public class RootTests : BunitContext
{
    static readonly Identity Session = new(MobileUserSession.Key.NewKey(Guid.NewGuid()));

    readonly List<Command> sent = new();

    /// <summary>
    /// The header has no back button, the title "main" and English as the language; actions decides
    /// whether a panel is open.
    /// </summary>
    IRenderedComponent<Root<object>> RenderPending(FSharpValueOption<AppActions.View> actions)
    {
        var header = new Header.View(
            FSharpValueOption<Identified<GarteNex.Mobile.App.Shared.Header.Back, Header.Back.View>>.ValueNone,
            new Header.Title.View("main"),
            new Header.Language.View(Language.English));
        var content = new ViewContent(header,
            FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenPending(default)),
            actions, true);

        // Arg is an unused object, and OnCommand appends each command to sent while ignoring the
        // first argument.
        return Render<Root<object>>(parameters => parameters
            .Add(c => c.Arg, new object())
            .Add(c => c.View, View.NewView(Identified.OfValues(Session, content)))
            .Add(c => c.OnCommand, (_, command) => sent.Add(command)));
    }

    static Command Sent(CommandContent content) => Command.NewCommand(Identified.OfValues(Session, content));

    [Fact]
    public void APendingResultShowsTheSpinnerUnderTheHeaderWhoseCommandsLeaveWithTheIdentity()
    {
        var cut = RenderPending(FSharpValueOption<AppActions.View>.ValueNone);

        Assert.Single(cut.FindAll(".spinner-container"));
        // The spinner shows, and with no actions panel there is no drawer.
        Assert.Empty(cut.FindAll(".drawer"));

        cut.Find(".language a").Click();

        // The header's language link sends a Switch command wrapped with the session identity.
        Assert.Equal([Sent(CommandContent.NewHeader(Header.Command.NewLanguage(Header.Language.Command.Switch)))], sent);
    }

    [Fact]
    public void TheDrawersCloseButtonClosesTheOpenPanel()
    {
        var cut = RenderPending(FSharpValueOption<AppActions.View>.NewValueSome(AppActions.View.NewAboutUs(default)));

        cut.Find(".drawer button.close").Click();

        // The drawer's close button sends Close to the open About Us panel, again under the
        // session identity.
        Assert.Equal([Sent(CommandContent.NewActions(AppActions.Command.NewAboutUs(AppActions.AboutUs.Command.Close)))], sent);
    }
}
