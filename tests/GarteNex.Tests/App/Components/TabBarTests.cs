/*
 * Renders the tab bar through bUnit for a given current item and connectivity flag, and records
 * each command it raises. Each test then checks the rendered markup and the list of sent commands
 * together.
 */
using System.Collections.Generic;
using Bunit;
using Microsoft.FSharp.Core;
using Xunit;
using GarteNex.Mobile.App.Shared.TabBar;
using TabBar = GarteNex.Mobile.App.TabBar;
using Navigation = GarteNex.Mobile.App.TabBar.Navigation;

namespace GarteNex.Tests.App.Components;

public class TabBarTests : BunitContext
{
    /// <summary>
    /// The OnCommand callback fills this list in the order the component raises commands. xUnit
    /// creates a new class instance per test, so each test starts with an empty list.
    /// </summary>
    readonly List<TabBar.Command> sent = new();

    IRenderedComponent<TabBar.TabBar<object>> RenderTabBar(NavigationItem current, bool connectivityIssues = false) =>
        Render<TabBar.TabBar<object>>(parameters => parameters
            .Add(c => c.Arg, new object())
            .Add(c => c.View, new TabBar.View(new Navigation.View(FSharpValueOption<NavigationItem>.NewValueSome(current), connectivityIssues)))
            .Add(c => c.OnCommand, (_, command) => sent.Add(command)));

    /// <summary>
    /// Wraps a navigation command the way the tab bar reports it, so the expected lists compare
    /// equal to the recorded ones.
    /// </summary>
    static TabBar.Command Sent(Navigation.Command command) => TabBar.Command.NewNavigation(command);

    [Fact]
    public void TheCurrentTabIsMarkedAndATapNavigatesToItsPage()
    {
        var cut = RenderTabBar(NavigationItem.Main);

        Assert.Contains("fa-house", cut.Find("li.active").InnerHtml);
        Assert.Empty(cut.FindAll(".connectivity-issues"));

        // The expected command shows that the third tab leads to the profile page.
        cut.Find("li:nth-child(3) a").Click();

        Assert.Equal([Sent(Navigation.Command.NewNavigate(NavigationItem.Profile))], sent);
    }

    [Fact]
    public void MoreOpensTheOtherItemsAndAChoiceSendsItsCommandAndClosesThem()
    {
        var cut = RenderTabBar(NavigationItem.Recommendations, connectivityIssues: true);
        Assert.Single(cut.FindAll(".connectivity-issues"));
        Assert.Empty(cut.FindAll("ul.more"));

        cut.Find("li:nth-child(4) a").Click();
        // Clicking the fourth tab opened the list; its fourth entry must send OpenSurvey and close
        // the list again.
        cut.Find("ul.more li:nth-child(4) a").Click();

        Assert.Equal([Sent(Navigation.Command.OpenSurvey)], sent);
        Assert.Empty(cut.FindAll("ul.more"));
    }
}
