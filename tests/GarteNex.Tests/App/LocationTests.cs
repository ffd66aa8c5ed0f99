/*
 * Checks that the app's addresses and Location values map onto each other in both directions. It
 * covers a table of known addresses, a full round trip over every page and panel combination,
 * addresses that must parse to none, and the fixed locations for the header back link and the tab
 * bar items. AddressOf rebuilds the address text from uriStateOf, so every comparison is between
 * plain strings.
 */
using System.Collections.Generic;
using System.Linq;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
using Xunit;
using Back = GarteNex.Mobile.App.Shared.Header.Back;
using NavigationItem = GarteNex.Mobile.App.Shared.TabBar.NavigationItem;

namespace GarteNex.Tests.App.Location;

using Location = GarteNex.Mobile.App.Shared.Location;

public class LocationTests
{
    static FSharpValueOption<T> Some<T>(T value) => FSharpValueOption<T>.NewValueSome(value);
    static FSharpValueOption<T> None<T>() => FSharpValueOption<T>.ValueNone;

    /// <summary>
    /// The default of the struct option is ValueNone, so leaving out actions means no panel is
    /// open.
    /// </summary>
    static Location At(PageLocation page, FSharpValueOption<ActionsLocation> actions = default) => new(page, actions);

    /// <summary>
    /// Always builds the recommendations page with a topic set; pages with no topic are built
    /// directly with None.
    /// </summary>
    static PageLocation Recommendations(RecommendationsPageLocation topic) => PageLocation.NewRecommendationsPage(Some(topic));

    /// <summary>
    /// The address as the app's infrastructure writes it from uriStateOf.
    /// </summary>
    static string AddressOf(Location location)
    {
        // Segments become the path and the query pairs become the text after the question mark.
        var state = LocationModule.uriStateOf(location);
        var path = string.Join('/', state.Segments.Select(segment => segment.ToString()));
        // A key with several values is written once per value. For example, the key actions with
        // the value chat gives "actions=chat".
        var query = string.Join('&', state.Query.SelectMany(pair => pair.Value.Select(value => pair.Key.Value + "=" + value)));
        // The question mark appears only when there is a query. The main page has no segments, so
        // it gives "" alone, or "?actions=..." when a panel is open.
        return query.Length == 0 ? path : path + "?" + query;
    }

    /// <summary>
    /// Each row pairs a location with the exact address expected for it, for use by the theory
    /// below.
    /// </summary>
    public static IEnumerable<object[]> Pages()
    {
        yield return new object[] { At(PageLocation.MainPage), "" };
        yield return new object[] { At(PageLocation.ProfilePage), "profile" };
        yield return new object[] { At(PageLocation.NewRecommendationsPage(None<RecommendationsPageLocation>())), "recommendations" };
        yield return new object[] { At(Recommendations(RecommendationsPageLocation.NewTobaccoControl(None<TobaccoControlLocation>()))), "recommendations/tobacco-control" };
        yield return new object[] { At(Recommendations(RecommendationsPageLocation.NewTobaccoControl(Some(TobaccoControlLocation.QuitSmoking)))), "recommendations/tobacco-control/quit-smoking" };
        yield return new object[] { At(Recommendations(RecommendationsPageLocation.NewDomesticViolence(Some(DomesticViolenceLocation.HotLine)))), "recommendations/domestic-violence/hot-line" };
        yield return new object[] { At(Recommendations(RecommendationsPageLocation.NewNaturalDisasters(Some(NaturalDisastersLocation.NaturalGas)))), "recommendations/natural-disasters/natural-gas" };
        yield return new object[] { At(Recommendations(RecommendationsPageLocation.NewEarlyMarriage(Some(EarlyMarriageLocation.WhatToDoEarlyMarriageRisk)))), "recommendations/early-marriage/what-to-do-early-marriage-risk" };
        yield return new object[] { At(PageLocation.ProfilePage, Some(ActionsLocation.Chat)), "profile?actions=chat" };
        yield return new object[] { At(PageLocation.MainPage, Some(ActionsLocation.TermsAndConditions)), "?actions=terms-and-conditions" };
    }

    [Theory]
    [MemberData(nameof(Pages))]
    public void AnAddressOfTheAppsLinksReadsAsItsLocationAndIsWrittenBack(Location location, string address)
    {
        // Checks both directions: reading the address gives the location, and writing the location
        // gives the same address.
        Assert.Equal(Some(location), LocationModule.optionOfUriString(address));
        Assert.Equal(address, AddressOf(location));
    }

    [Fact]
    public void EveryPageAndPanelIsReadBackFromTheAddressWrittenForIt()
    {
        // Lists every recommendation topic once with no subpage and once for each of its subpages.
        var topics = new List<RecommendationsPageLocation>();
        topics.Add(RecommendationsPageLocation.NewTobaccoControl(None<TobaccoControlLocation>()));
        topics.AddRange(new[] { TobaccoControlLocation.Law, TobaccoControlLocation.Prohibition, TobaccoControlLocation.QuitSmoking, TobaccoControlLocation.TobaccoInfluence }.Select(page => RecommendationsPageLocation.NewTobaccoControl(Some(page))));
        topics.Add(RecommendationsPageLocation.NewDomesticViolence(None<DomesticViolenceLocation>()));
        topics.AddRange(new[] { DomesticViolenceLocation.WhatIsDomesticViolence, DomesticViolenceLocation.DomesticViolenceVariations, DomesticViolenceLocation.WhatToDo, DomesticViolenceLocation.Violator, DomesticViolenceLocation.PublicServices, DomesticViolenceLocation.HotLine }.Select(page => RecommendationsPageLocation.NewDomesticViolence(Some(page))));
        topics.Add(RecommendationsPageLocation.NewNaturalDisasters(None<NaturalDisastersLocation>()));
        topics.AddRange(new[] { NaturalDisastersLocation.Earthquake, NaturalDisastersLocation.Floods, NaturalDisastersLocation.Fire, NaturalDisastersLocation.Landslide, NaturalDisastersLocation.Wind, NaturalDisastersLocation.Thunderstorm, NaturalDisastersLocation.Chemical, NaturalDisastersLocation.NaturalGas, NaturalDisastersLocation.Mudflow }.Select(page => RecommendationsPageLocation.NewNaturalDisasters(Some(page))));
        topics.Add(RecommendationsPageLocation.NewEarlyMarriage(None<EarlyMarriageLocation>()));
        topics.AddRange(new[] { EarlyMarriageLocation.WhatIsEarlyMarriage, EarlyMarriageLocation.EarlyMarriageLegalRegulation, EarlyMarriageLocation.WhatToDoEarlyMarriageRisk, EarlyMarriageLocation.EarlyMarriageOffenderPunishment }.Select(page => RecommendationsPageLocation.NewEarlyMarriage(Some(page))));
        var pages = new[] { PageLocation.MainPage, PageLocation.ProfilePage, PageLocation.NewRecommendationsPage(None<RecommendationsPageLocation>()) }.Concat(topics.Select(Recommendations)).ToList();
        // ValueNone is put first, so every page is also tried with no panel open.
        var panels = new[] { ActionsLocation.TermsAndConditions, ActionsLocation.Language, ActionsLocation.Chat, ActionsLocation.AboutUs, ActionsLocation.Instructions, ActionsLocation.ContactUs, ActionsLocation.Survey, ActionsLocation.Settings }
            .Select(Some).Prepend(None<ActionsLocation>());

        // Every page is combined with every panel. There are 27 topic entries (5, 7, 10 and 5)
        // plus 3 other pages, making 30 pages. With 9 panel choices this gives 270 locations.
        var locations = pages.SelectMany(page => panels.Select(panel => At(page, panel))).ToList();
        var addresses = locations.Select(AddressOf).ToList();

        Assert.Equal(locations.Select(Some), addresses.Select(LocationModule.optionOfUriString));
        // No two locations may share an address, otherwise reading one address back could not give
        // both of them.
        Assert.Equal(addresses.Count, addresses.Distinct().Count());
    }

    /// <summary>
    /// The cases cover an unknown segment, a segment after a leaf, a subpage that exists only under
    /// another topic, an unknown panel value and a malformed percent escape.
    /// </summary>
    [Theory]
    [InlineData("unknown")]
    [InlineData("profile/more")]
    [InlineData("recommendations/unknown")]
    [InlineData("recommendations/tobacco-control/unknown")]
    [InlineData("recommendations/tobacco-control/law/more")]
    [InlineData("recommendations/early-marriage/law")]
    [InlineData("profile?actions=unknown")]
    [InlineData("recommendations/tobacco%zz")]
    public void AnAddressThatIsNoLocationOfTheAppGivesNone(string address)
    {
        Assert.Equal(None<Location>(), LocationModule.optionOfUriString(address));
    }

    [Fact]
    public void TheBackLinkAndTheTabsLeadToTheirPagesWithNoPanelOpen()
    {
        // Each back target opens its page at the topic level, with no subpage and no panel.
        Assert.Equal(At(PageLocation.NewRecommendationsPage(None<RecommendationsPageLocation>())), LocationModule.ofHeaderBack(Back.Recommendations));
        Assert.Equal(At(Recommendations(RecommendationsPageLocation.NewTobaccoControl(None<TobaccoControlLocation>()))), LocationModule.ofHeaderBack(Back.TobaccoControl));
        Assert.Equal(At(Recommendations(RecommendationsPageLocation.NewDomesticViolence(None<DomesticViolenceLocation>()))), LocationModule.ofHeaderBack(Back.DomesticViolence));
        Assert.Equal(At(Recommendations(RecommendationsPageLocation.NewNaturalDisasters(None<NaturalDisastersLocation>()))), LocationModule.ofHeaderBack(Back.NaturalDisasters));
        Assert.Equal(At(Recommendations(RecommendationsPageLocation.NewEarlyMarriage(None<EarlyMarriageLocation>()))), LocationModule.ofHeaderBack(Back.EarlyMarriage));

        // A tab always leads to its page with no panel, whatever panel was open before.
        Assert.Equal(At(PageLocation.MainPage), LocationModule.ofTabBarNavigationItem(NavigationItem.Main));
        Assert.Equal(At(PageLocation.NewRecommendationsPage(None<RecommendationsPageLocation>())), LocationModule.ofTabBarNavigationItem(NavigationItem.Recommendations));
        Assert.Equal(At(PageLocation.ProfilePage), LocationModule.ofTabBarNavigationItem(NavigationItem.Profile));
    }
}
