/*
 * Renders the main page's row of action buttons inside an "actions" div, and each click sends a
 * fixed Command through the inherited Send. The call, chat and SOS buttons always render. The
 * video-call button renders only while View.CanMakeVideoCall is true. Icon-only buttons take their
 * accessible name from a localized Resource string.
 */
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace GarteNex.Mobile.App.Pages.Main.Actions;

public class Actions<TArg> : PureComponentBase<TArg, View, Command> {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "actions");

        __builder.OpenElement(3, "button");
        // The mouse event argument is discarded because every button sends the same command
        // whatever the click details.
        __builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs _) => Send(Command.Call)));
        __builder.AddAttribute(5, "aria-label", Resource.call);
        __builder.AddMarkupContent(7, "<i class=\"fa-duotone fa-phone\"></i>");
        __builder.CloseElement();

        __builder.AddMarkupContent(8, "\n    ");

        __builder.OpenElement(9, "button");
        __builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs _) => Send(Command.Chat)));
        __builder.AddAttribute(11, "aria-label", Resource.chat);
        __builder.AddMarkupContent(13, "<i class=\"fa-duotone fa-comments\"></i>");
        __builder.CloseElement();

        __builder.AddMarkupContent(14, "\n    ");

        __builder.OpenElement(15, "button");
        __builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs _) => Send(Command.Sos)));
        // This button has no aria-label, so its visible "SOS" text serves as its accessible name.
        __builder.AddMarkupContent(18, "<span class=\"sos\">SOS</span>");
        __builder.CloseElement();

        // When this flag changes, the button is added or removed on the next render without
        // touching the other buttons.
        if (View.CanMakeVideoCall) {
            __builder.OpenElement(19, "button");
            __builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs _) => Send(Command.MakeVideoCall)));
            __builder.AddAttribute(21, "aria-label", Resource.videoCall);
            __builder.AddMarkupContent(23, "<i class=\"fa-duotone fa-video\"></i>");
            __builder.CloseElement();
        }

        __builder.CloseElement();
    }
}
