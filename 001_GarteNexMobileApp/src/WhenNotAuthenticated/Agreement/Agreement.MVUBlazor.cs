/*
 * Renders the terms-and-conditions page: a heading, a localized description inserted as markup, a
 * privacy-policy link and one accept button. The button's enabled state comes from View.Status, a
 * command-status union for the agree-to-terms request. Clicking the button sends Command.Agree.
 * While the status is Submit the button stays disabled, so no second Agree can be sent from this
 * page until the status returns to Input.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.Agreement;

using System;
using Client.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Shared.Authentication;
using GarteNex.Platform.Mvu;

public class Agreement<TArg> : PureComponentBase<TArg, View, Command>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        Boolean submitting;
       
        {
            // submitting is worked out before any markup is written: Input gives false and Submit
            // gives true. The request or result carried in each case is not used here.
            switch (this.View.Status)
            {
                case CommandStatus<Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, String>.Input { Item: var input }:
                    submitting = false;
                    break;
    
                case CommandStatus<Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, String>.Submit { Item: var submit }:
                    submitting = true;
                    break;
    
                // Any other status case throws during rendering instead of drawing the page.
                default:
                    throw new NotImplementedException($"Unknown union case {this.View.Status}.");
            };
        }
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "page");
        __builder.OpenElement(2, "h3");
        __builder.AddContent(3, GarteNex.Mobile.App.Client.Resources.Resource.termsTitle);
        __builder.CloseElement();
        __builder.AddMarkupContent(4, "\n    ");
        // The cast to MarkupString makes the resource text render as HTML rather than escaped
        // text, so the resource may contain tags.
        __builder.AddContent(5, (MarkupString)GarteNex.Mobile.App.Client.Resources.Resource.termsFirstDescription);
        __builder.AddMarkupContent(6, "\n    ");
        __builder.OpenElement(7, "p");
        __builder.AddAttribute(8, "class", "privacy-policy");
        __builder.OpenElement(9, "a");
        // The link target is a fixed prefix plus a localized path segment, so each language can
        // point to its own policy page.
        __builder.AddAttribute(10, "href", "https://public-safety.example/" + GarteNex.Mobile.App.Client.Resources.Resource.privacyPolicyUriSegment);
        __builder.AddContent(11, GarteNex.Mobile.App.Client.Resources.Resource.privacyPolicy);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(12, "\n    ");
        __builder.OpenElement(13, "div");
        __builder.AddAttribute(14, "class", "submit");
        __builder.OpenElement(15, "button");
        __builder.AddAttribute(16, "type", "button");
        // A bool attribute adds disabled when true and leaves it out when false.
        __builder.AddAttribute(17, "disabled", submitting);
        __builder.AddAttribute(18, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, () => base.Send(Command.Agree)));
        __builder.AddContent(19, GarteNex.Mobile.App.Client.Resources.Resource.acceptConditionsButton);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
   }
}
