/*
 * Renders the header's language switch: a focusable anchor with the button role and a localized
 * aria-label, showing a round flag image for the current View.Language. Clicking it sends
 * Command.Switch. The component never picks the next language itself, so which language comes next
 * is decided by whatever handles Switch. Nothing here keeps state between renders.
 */
namespace GarteNex.Mobile.App.Header.Language;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;

public class Language<TArg> : PureComponentBase<TArg, View, Command>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "language");
        __builder.OpenElement(2, "a");
        __builder.AddAttribute(3, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, () => base.Send(global::GarteNex.Mobile.App.Header.Language.Command.Switch)));
        // tabindex 0 puts the anchor, which has no href, into keyboard tab order.
        __builder.AddAttribute(4, "tabindex", "0");
        __builder.AddAttribute(5, "role", "button");
        __builder.AddAttribute(6, "aria-label", global::GarteNex.Mobile.App.Client.Resources.Resource.selectLanguage);
        {
            global::GarteNex.Mobile.App.Shared.Language language = this.View.Language;
            switch (language)
            {
                // A null language renders the anchor with no image, so only the aria-label
                // describes it.
                case null:
                    break;
                default:
                    // The tests run in order: Georgian, English, Armenian, Azerbaijani, Russian.
                    // The first one that is true wins, and each image has its own sequence number.
                    if (language.IsGeorgian)
                    {
                        __builder.AddMarkupContent(7, "<img src=\"/_content/GarteNex.Mobile.App.Client/assets/media/icons/flags-round/ge.png\" height=\"32px\" alt=\"ქართულზე გადართვა\" />");
                        break;
                    }
                    else if (language.IsEnglish)
                    {
                        __builder.AddMarkupContent(8, "<img src=\"/_content/GarteNex.Mobile.App.Client/assets/media/icons/flags-round/uk.png\" height=\"32px\" alt=\"Switch to English\" />");
                        break;
                    }
                    else if (language.IsArmenian)
                    {
                        __builder.AddMarkupContent(9, "<img src=\"/_content/GarteNex.Mobile.App.Client/assets/media/icons/flags-round/ar.png\" height=\"32px\" alt=\"Erməni dilinə keçin\" />");
                        break;
                    }
                    else if (language.IsAzerbaijani)
                    {
                        __builder.AddMarkupContent(10, "<img src=\"/_content/GarteNex.Mobile.App.Client/assets/media/icons/flags-round/az.png\" height=\"32px\" alt=\"Azərbaycan dilinə keçin\" />");
                        break;
                    }
                    else if (language.IsRussian)
                    {
                        __builder.AddMarkupContent(11, "<img src=\"/_content/GarteNex.Mobile.App.Client/assets/media/icons/flags-round/ru.png\" height=\"32px\" alt=\"Переключиться на русский язык\" />");
                        break;
                    }
                    else
                    {
                        // A language that passes none of the five tests also renders no flag.
                        break;
                    }
            }
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
