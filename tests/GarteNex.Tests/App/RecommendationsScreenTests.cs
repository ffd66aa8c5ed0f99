/*
 * Checks the recommendations page view by running its view info with a page location and nothing
 * else that varies. There are three cases: a topic with a sub-page, a topic without one, and no
 * location at all. Each case reads which topic the view chose, whether the department entry shows,
 * and the header output (title and back target) that the page hands to the shared header.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using Xunit;
using InitiatorKey = GarteNex.Shared.Initiator.Key;
using PhoneNumber = GarteNex.Shared.PhoneNumber;

namespace GarteNex.Tests.App.Recommendations;

using Recommendations = GarteNex.Mobile.App.Pages.Recommendations;
using Back = GarteNex.Mobile.App.Shared.Header.Back;
using Environment = GarteNex.Platform.Mvu.ViewEnvironment<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Shared.RecommendationsPageLocation>, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, Microsoft.FSharp.Core.Unit>;
using Output = GarteNex.Platform.Mvu.ViewOutput<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AppViewOutputValue<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>;

public class RecommendationsScreenTests
{
    /// <summary>
    /// Runs the view once with a fixed signed-in identity, the Unix epoch as the time, and null for
    /// the state and the extra value. Only the location differs from one call to the next.
    /// </summary>
    static (Recommendations.View View, Output Output) Show(FSharpValueOption<RecommendationsPageLocation> location)
    {
        var (result, output) = ViewInfo.Run(
            Recommendations.ViewModule.info<Unit, DateTimeOffset, Unit, Unit, Unit, Unit, Unit, Unit>(),
            new Environment(null, location, new AuthenticatedIdentity(InitiatorKey.NewKey(PhoneNumber.NewPhoneNumber("995555123456"))), DateTimeOffset.UnixEpoch, null));
        return (result.ResultValue, output);
    }

    [Fact]
    public void A_location_gives_its_topic_page_and_no_sub_page_the_list()
    {
        var (view, output) = Show(FSharpValueOption<RecommendationsPageLocation>.NewValueSome(
            RecommendationsPageLocation.NewNaturalDisasters(FSharpValueOption<NaturalDisastersLocation>.NewValueSome(NaturalDisastersLocation.Floods))));

        var topic = Assert.IsType<Recommendations.Recommendations.NaturalDisasters>(view.RecommendationsOption.Value);
        Assert.True(topic.Item.NaturalDisastersOption.Value.IsFloods);
        Assert.True(view.ShowHumanRightsProtectionDepartment);
        // With a sub-page chosen, the header title is the sub-page's text and Back goes one level
        // up, to its topic.
        Assert.Equal("flood", output.Value.HeaderOutput.Title.Item.Value);
        Assert.Equal(Back.NaturalDisasters, output.Value.HeaderOutput.Back.Item.Value);

        // A topic without a sub-page and no location at all are the two list levels checked next.
        var (topicList, topicOutput) = Show(FSharpValueOption<RecommendationsPageLocation>.NewValueSome(
            RecommendationsPageLocation.NewDomesticViolence(FSharpValueOption<DomesticViolenceLocation>.ValueNone)));
        var (list, _) = Show(FSharpValueOption<RecommendationsPageLocation>.ValueNone);

        var topicPage = Assert.IsType<Recommendations.Recommendations.DomesticViolence>(topicList.RecommendationsOption.Value);
        Assert.True(topicPage.Item.DomesticViolenceOption.IsValueNone);
        // Without a sub-page the back target is the recommendations list itself, not a topic.
        Assert.Equal(Back.Recommendations, topicOutput.Value.HeaderOutput.Back.Item.Value);
        // With no location no topic is chosen, yet the department entry still shows, as it did on
        // the topic page.
        Assert.True(list.RecommendationsOption.IsValueNone);
        Assert.True(list.ShowHumanRightsProtectionDepartment);
    }
}
