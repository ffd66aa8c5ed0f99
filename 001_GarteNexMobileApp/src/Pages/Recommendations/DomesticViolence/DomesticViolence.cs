/*
 * Renders the domestic-violence recommendations section in one of two modes, chosen by the
 * optional page held in the component's View. When a page is present, the matching sub-page
 * component is rendered with that page's payload and a callback. The callback wraps the sub-page's
 * commands in this component's Command and hands them to Send. When no page is present, a list of
 * six links to the sub-page routes is rendered. AddLink builds each link item and uses a fixed
 * block of sequence numbers.
 */
using Fills;
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;
using TypeInference = global::__Blazor.GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolence.TypeInference;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence
{
    public class DomesticViolence<TArg> : GarteNex.Platform.Mvu.PureComponentBase<TArg, View, Command>
    {
        /// <summary>
        /// Attribute name stamped, with no value, on every element emitted here and also written
        /// into the raw img markup in AddLink, so styles scoped to this marker reach each element.
        /// </summary>
        private const string ScopeId = "b-4dt8reb48h";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (base.View.DomesticViolenceOption.TryGetValue(out var page))
            {
                // Each case renders one child in its own sequence range (0-3, 4-7, up to 20-23),
                // apart from the menu's 24 onward, so the diff never confuses one branch's frames
                // with another's. A page of any other type matches no case and renders nothing.
                switch (page)
                {
                    case DomesticViolence.DomesticViolenceVariations variations:
                        // The lambda receives this component and the child's command, lifts the
                        // command into the matching case of this component's Command and passes it
                        // to Send, so child events come back through this component.
                        TypeInference.CreateDomesticViolenceVariations_0<DomesticViolence<TArg>>(
                            __builder, 0, 1, this, 2, variations.Item, 3,
                            (DomesticViolence<TArg> a, DomesticViolenceVariations.Command c) => a.Send(Command.NewDomesticViolenceVariations(c)));
                        break;

                    case DomesticViolence.HotLine hotLine:
                        TypeInference.CreateHotLine_1<DomesticViolence<TArg>>(
                            __builder, 4, 5, this, 6, hotLine.Item, 7,
                            (DomesticViolence<TArg> a, HotLine.Command c) => a.Send(Command.NewHotLine(c)));
                        break;

                    case DomesticViolence.PublicServices publicServices:
                        TypeInference.CreatePublicServices_2<DomesticViolence<TArg>>(
                            __builder, 8, 9, this, 10, publicServices.Item, 11,
                            (DomesticViolence<TArg> a, PublicServices.Command c) => a.Send(Command.NewPublicServices(c)));
                        break;

                    case DomesticViolence.Violator violator:
                        TypeInference.CreateViolator_3<DomesticViolence<TArg>>(
                            __builder, 12, 13, this, 14, violator.Item, 15,
                            (DomesticViolence<TArg> a, Violator.Command c) => a.Send(Command.NewViolator(c)));
                        break;

                    case DomesticViolence.WhatIsDomesticViolence whatIsDomesticViolence:
                        TypeInference.CreateWhatIsDomesticViolence_4<DomesticViolence<TArg>>(
                            __builder, 16, 17, this, 18, whatIsDomesticViolence.Item, 19,
                            (DomesticViolence<TArg> a, WhatIsDomesticViolence.Command c) => a.Send(Command.NewWhatIsDomesticViolence(c)));
                        break;

                    case DomesticViolence.WhatToDo whatToDo:
                        TypeInference.CreateWhatToDo_5<DomesticViolence<TArg>>(
                            __builder, 20, 21, this, 22, whatToDo.Item, 23,
                            (DomesticViolence<TArg> a, WhatToDo.Command c) => a.Send(Command.NewWhatToDo(c)));
                        break;
                }
            }
            else
            {
                __builder.OpenElement(24, "ul");
                __builder.AddAttribute(25, ScopeId);
                // Each AddLink call takes nine sequence numbers from the one passed (26 covers
                // 26-34), which is why the whitespace markup between calls continues at 35, 45 and
                // so on. Any change to AddLink's frame count must shift every start number here.
                AddLink(__builder, 26, "recommendations/domestic-violence/what-is-domestic-violence", Resource.unWomanHeader1);
                __builder.AddMarkupContent(35, "\n        ");
                AddLink(__builder, 36, "recommendations/domestic-violence/domestic-violence-variations", Resource.unWomanHeader2);
                __builder.AddMarkupContent(45, "\n        ");
                AddLink(__builder, 46, "recommendations/domestic-violence/what-to-do", Resource.unWomanHeader3);
                __builder.AddMarkupContent(55, "\n        ");
                AddLink(__builder, 56, "recommendations/domestic-violence/violator", Resource.unWomanHeader4);
                __builder.AddMarkupContent(65, "\n        ");
                AddLink(__builder, 66, "recommendations/domestic-violence/public-services", Resource.unWomanHeader5);
                __builder.AddMarkupContent(75, "\n        ");
                AddLink(__builder, 76, "recommendations/domestic-violence/hot-line", Resource.unWomanHeader6);
                __builder.CloseElement();
            }
        }

        /// <summary>
        /// Emits li &gt; div &gt; (bullet img markup, a[href]) and uses sequence through sequence +
        /// 8 in a fixed order, so the same link gets the same numbers on every render.
        /// </summary>
        private static void AddLink(RenderTreeBuilder builder, int sequence, string href, string text)
        {
            builder.OpenElement(sequence, "li");
            builder.AddAttribute(sequence + 1, ScopeId);
            builder.OpenElement(sequence + 2, "div");
            builder.AddAttribute(sequence + 3, ScopeId);
            builder.AddMarkupContent(sequence + 4, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" " + ScopeId + ">\n                ");
            builder.OpenElement(sequence + 5, "a");
            builder.AddAttribute(sequence + 6, "href", href);
            builder.AddAttribute(sequence + 7, ScopeId);
            // The label is added as text content, so resource strings are not parsed as markup,
            // unlike the img string above.
            builder.AddContent(sequence + 8, text);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
