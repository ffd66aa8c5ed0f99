/*
 * Renders a static page of localized text: a heading, description paragraphs, a list of three
 * labelled icons, a second list of three text items, and a privacy policy link. The component also
 * closes itself by sending Command.Close whenever the cascaded DrawerCloseClicks subject fires.
 * The constructor wires that pipeline, but it reads the subject only when OnInitialized emits on
 * initializes. The pipeline ends when Dispose emits on disposes. SetParameter stores the cascaded
 * subject itself instead of handing it to the base class.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Fills;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;
using System.Reactive.Subjects;
using GarteNex.Mobile.App;

namespace GarteNex.Mobile.App.Actions.AboutUs;

public class AboutUs<TArg> : PureComponentBase<TArg, View, Command>, IDisposable
    where TArg : Panel<TArg, View, Command>
{
    /// <summary>
    /// Carries the single initialization signal; the buffer of one replays that value to a
    /// subscriber that attaches after it was sent, and OnInitialized completes it so it can never
    /// fire twice.
    /// </summary>
    readonly ReplaySubject<Unit> initializes = new ReplaySubject<Unit>(1);
    /// <summary>
    /// Stops the drawer subscription through TakeUntil once Dispose emits.
    /// </summary>
    readonly ReplaySubject<Unit> disposes = new ReplaySubject<Unit>(1);

    /// <summary>
    /// Assigned in SetParameter under this exact name; the constructor's pipeline reads it only
    /// when initializes fires, since during construction it still holds its default.
    /// </summary>
    [CascadingParameter(Name = "DrawerCloseClicks")]
    public Subject<MouseEventArgs> DrawerCloseClicks { get; set; } = default!;
    /// <summary>
    /// The integer on each builder call is a sequence number the renderer uses to match frames
    /// between renders, so each number must stay tied to its position in the markup when content is
    /// edited.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "flex direction-column gap-16");

        __builder.OpenElement(2, "h5");
        __builder.AddContent(3, Resource.about);
        __builder.CloseElement();
        __builder.AddMarkupContent(4, "\n\n    ");

        __builder.OpenElement(5, "p");
        __builder.AddContent(6, Resource.aboutPageDescription);
        __builder.CloseElement();
        __builder.AddMarkupContent(7, "\n\n    ");

        __builder.OpenElement(8, "p");
        __builder.AddAttribute(9, "class", "mt-3");
        __builder.AddContent(10, Resource.aboutPageDescriptionPart1);
        __builder.CloseElement();
        __builder.AddMarkupContent(11, "\n\n    ");

        // First list: each item pairs a packaged icon image with a localized label.
        __builder.OpenElement(12, "ul");
        __builder.AddAttribute(13, "class", "first");

        __builder.OpenElement(14, "li");
        __builder.OpenElement(15, "div");
        __builder.AddMarkupContent(16, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/police.png\" alt=\"police\">\n                ");
        __builder.OpenElement(17, "div");
        __builder.AddAttribute(18, "class", "text");
        __builder.OpenElement(19, "p");
        __builder.AddContent(20, Resource.police);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(21, "\n        ");

        __builder.OpenElement(22, "li");
        __builder.OpenElement(23, "div");
        __builder.AddMarkupContent(24, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/fire-rescue.png\" alt=\"fire-rescue\">\n                ");
        __builder.OpenElement(25, "div");
        __builder.AddAttribute(26, "class", "text");
        __builder.OpenElement(27, "p");
        __builder.AddContent(28, Resource.fireRescue);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(29, "\n        ");

        __builder.OpenElement(30, "li");
        __builder.OpenElement(31, "div");
        __builder.AddMarkupContent(32, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/ambulance.png\" alt=\"ambulance\">\n                ");
        __builder.OpenElement(33, "div");
        __builder.AddAttribute(34, "class", "text");
        __builder.OpenElement(35, "p");
        __builder.AddContent(36, Resource.ambulance);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.CloseElement();
        __builder.AddMarkupContent(37, "\n\n    ");

        __builder.OpenElement(38, "p");
        __builder.AddAttribute(39, "class", "mt-3");
        __builder.AddContent(40, Resource.aboutPageDescriptionPart2);
        __builder.CloseElement();
        __builder.AddMarkupContent(41, "\n\n    ");

        // Second list repeats the item layout of the first, but without icons.
        __builder.OpenElement(42, "ul");
        __builder.AddAttribute(43, "class", "second");

        __builder.OpenElement(44, "li");
        __builder.OpenElement(45, "div");
        __builder.OpenElement(46, "div");
        __builder.AddAttribute(47, "class", "text");
        __builder.OpenElement(48, "p");
        __builder.AddContent(49, Resource.aboutPageDescriptionPart2Item1);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(50, "\n        ");

        __builder.OpenElement(51, "li");
        __builder.OpenElement(52, "div");
        __builder.OpenElement(53, "div");
        __builder.AddAttribute(54, "class", "text");
        __builder.OpenElement(55, "p");
        __builder.AddContent(56, Resource.aboutPageDescriptionPart2Item2);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(57, "\n        ");

        __builder.OpenElement(58, "li");
        __builder.OpenElement(59, "div");
        __builder.OpenElement(60, "div");
        __builder.AddAttribute(61, "class", "text");
        __builder.OpenElement(62, "p");
        __builder.AddContent(63, Resource.aboutPageDescriptionPart2Item3);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.CloseElement();
        __builder.AddMarkupContent(64, "\n\n    ");

        __builder.OpenElement(65, "p");
        __builder.AddAttribute(66, "class", "privacy-policy");
        __builder.OpenElement(67, "a");
        // The target is a fixed base address followed by a localized path segment, so each
        // resource culture can point at its own policy page.
        __builder.AddAttribute(68, "href", "https://emergency-service.example/" + Resource.privacyPolicyUriSegment);
        __builder.AddContent(69, Resource.privacyPolicy);
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.CloseElement();
    }

    public AboutUs()
    {
        // Select defers reading DrawerCloseClicks until initializes emits, avoiding the default it
        // has during construction. Switch then subscribes to the subject, and each click sends
        // Command.Close. TakeUntil unsubscribes once disposes emits, and the argument-less
        // Subscribe only starts the chain.
        initializes
            .Select(_ => DrawerCloseClicks)
            .Switch()
            .Do(FillsObserver.Create<AboutUs<TArg>, MouseEventArgs>(this, (c, _) => c.Send(Command.Close), Hint.Of<MouseEventArgs>()))
            .TakeUntil(disposes)
            .Subscribe();
    }

    protected override async ValueTask<bool> SetParameter(ParameterValue parameterValue)
    {
        // Handles this parameter by name and returns true without consulting the base; the cast
        // throws InvalidCastException if the value is of any other type.
        if(parameterValue.Name == "DrawerCloseClicks")
        {
            DrawerCloseClicks = (Subject<MouseEventArgs>) parameterValue.Value;
            return true;
        }

        return await base.SetParameter(parameterValue);
    }

    protected override void OnInitialized()
    {
        // F# Unit's single value is represented as null, so null is the payload; completing right
        // after means the pipeline's Select runs only once.
        initializes.OnNext(null);
        initializes.OnCompleted();
    }

    public void Dispose()
    {
        // The emission ends the pipeline via TakeUntil; completing prevents any later signal.
        disposes.OnNext(null);
        disposes.OnCompleted();
    }
}
