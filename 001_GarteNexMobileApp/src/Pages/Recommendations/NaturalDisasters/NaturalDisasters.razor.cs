/*
 * Acts as the hub page for the disaster recommendations and picks one of two layouts from
 * `View.NaturalDisastersOption`. When the option holds a value, it renders the matching sub-page
 * component inside a `naturalDisasters` wrapper. It hands that component its own view item and a
 * callback that wraps the child's commands into this page's `Command` and sends them through
 * `Send`. When the option is empty, it renders a menu of nine links, one per disaster kind, so
 * navigating to one of those routes can produce the selected state. The sub-pages shown in this
 * document render static resource text.
 */
using GarteNex.Platform.Mvu;
using Radzen;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters;

using Fills;
using Fills.Unit;
using GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical;
using GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake;
using GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire;
using GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods;
using GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide;
using GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow;
using GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas;
using GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm;
using GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind;
using static Fills.Operators.Main;

/// <summary>
/// Its `View` carries the optional selected disaster, and its `Command` has one constructor per
/// disaster kind. Child messages are relayed upward through these constructors.
/// </summary>
public class NaturalDisasters<TArg> : PureComponentBase<TArg, View, Command>
{
    /// <summary>
    /// Sequence numbers 3–38 belong to the selected-disaster branch and 39–129 to the menu branch.
    /// The two ranges never overlap, so Blazor's diff can tell the layouts apart when the option
    /// switches between set and empty.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // `TryGetValue` yields the selected disaster only when the option is set. Otherwise
        // control falls to the `else` menu. For example, with no selection, the user sees the
        // nine-link list and no wrapper `div`.
        if (base.View.NaturalDisastersOption.TryGetValue(out var val))
        {
            // The wrapper `div` is opened before the `switch` and closed after it. Every case
            // therefore renders inside the same `naturalDisasters` container.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "naturalDisasters");
            __builder.AddAttribute(2, "b-ztjm4fqn3s");
            // Each case matches one variant of the `NaturalDisasters` union and reads its `Item`.
            // There is no `default` branch: a value that matches none of the nine cases leaves the
            // wrapper `div` empty.
            switch (val)
            {
                case NaturalDisasters.Chemical chemical:
                    // The helper receives the builder, a block of four sequence numbers, this
                    // component as the receiver, the child's view item, and a callback. The
                    // callback takes the receiver `a` and a child command `c`, wraps `c` with
                    // `Command.NewChemical`, and sends it through `a`. For example, a
                    // `Chemical.Command` raised by the child reaches this page's update logic as
                    // `Command.NewChemical(c)`.
                    __Blazor.GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalDisasters.TypeInference.CreateChemical_0<NaturalDisasters<TArg>>(__builder, 3, 4, this, 5, chemical.Item, 6, (NaturalDisasters<TArg> a, Chemical.Command c) => a.Send(Command.NewChemical(c)));
                    break;
                case NaturalDisasters.Mudflow mudflow:
                    // Uses the same pattern as the chemical case, with its own four sequence
                    // numbers (7–10). Commands from `Mudflow` are wrapped by `Command.NewMudflow`.
                    __Blazor.GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalDisasters.TypeInference.CreateMudflow_1<NaturalDisasters<TArg>>(__builder, 7, 8, this, 9, mudflow.Item, 10, (NaturalDisasters<TArg> a, Mudflow.Command c) => a.Send(Command.NewMudflow(c)));
                    break;
                case NaturalDisasters.Earthquake earthquake:
                    __Blazor.GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalDisasters.TypeInference.CreateEarthquake_2<NaturalDisasters<TArg>>(__builder, 11, 12, this, 13, earthquake.Item, 14, (NaturalDisasters<TArg> a, Earthquake.Command c) => a.Send(Command.NewEarthquake(c)));
                    break;
                case NaturalDisasters.Fire fire:
                    __Blazor.GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalDisasters.TypeInference.CreateFire_3<NaturalDisasters<TArg>>(__builder, 15, 16, this, 17, fire.Item, 18, (NaturalDisasters<TArg> a, Fire.Command c) => a.Send(Command.NewFire(c)));
                    break;
                case NaturalDisasters.Floods floods:
                    __Blazor.GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalDisasters.TypeInference.CreateFloods_4<NaturalDisasters<TArg>>(__builder, 19, 20, this, 21, floods.Item, 22, (NaturalDisasters<TArg> a, Floods.Command c) => a.Send(Command.NewFloods(c)));
                    break;
                case NaturalDisasters.Landslide landslide:
                    __Blazor.GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalDisasters.TypeInference.CreateLandslide_5<NaturalDisasters<TArg>>(__builder, 23, 24, this, 25, landslide.Item, 26, (NaturalDisasters<TArg> a, Landslide.Command c) => a.Send(Command.NewLandslide(c)));
                    break;
                case NaturalDisasters.NaturalGas naturalGas:
                    __Blazor.GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalDisasters.TypeInference.CreateNaturalGas_6<NaturalDisasters<TArg>>(__builder, 27, 28, this, 29, naturalGas.Item, 30, (NaturalDisasters<TArg> a, NaturalGas.Command c) => a.Send(Command.NewNaturalGas(c)));
                    break;
                case NaturalDisasters.Thunderstorm thunderstorm:
                    __Blazor.GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalDisasters.TypeInference.CreateThunderstorm_7<NaturalDisasters<TArg>>(__builder, 31, 32, this, 33, thunderstorm.Item, 34, (NaturalDisasters<TArg> a, Thunderstorm.Command c) => a.Send(Command.NewThunderstorm(c)));
                    break;
                case NaturalDisasters.Wind wind:
                    // This last case uses sequence numbers 35–38, the top of the selected-branch
                    // range. A new case would need numbers that do not collide with the menu's 39
                    // and up.
                    __Blazor.GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalDisasters.TypeInference.CreateWind_8<NaturalDisasters<TArg>>(__builder, 35, 36, this, 37, wind.Item, 38, (NaturalDisasters<TArg> a, Wind.Command c) => a.Send(Command.NewWind(c)));
                    break;
            }
            // Closes the wrapper `div`, whichever case ran or if none matched.
            __builder.CloseElement();
        }
        else
        {
            // The menu branch renders nine entries, each an `li` holding a bullet image and a
            // link. The entry text comes from `Resource`, so labels follow the current
            // localization while the routes stay fixed.
            __builder.OpenElement(39, "ul");
            __builder.AddAttribute(40, "b-ztjm4fqn3s");
            __builder.OpenElement(41, "li");
            __builder.AddAttribute(42, "b-ztjm4fqn3s");
            __builder.OpenElement(43, "div");
            __builder.AddAttribute(44, "b-ztjm4fqn3s");
            // The same bullet image markup is repeated for every entry. It is emitted as one raw
            // block together with the whitespace before the link.
            __builder.AddMarkupContent(45, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ztjm4fqn3s>\n                ");
            __builder.OpenElement(46, "a");
            // Routes are relative paths with no leading slash, so they resolve against the app's
            // base address. Each path segment corresponds to one of the sub-page namespaces
            // imported above.
            __builder.AddAttribute(47, "href", "recommendations/natural-disasters/earthquake");
            __builder.AddAttribute(48, "b-ztjm4fqn3s");
            // Link labels are plain strings, so `AddContent` encodes them. This contrasts with the
            // sub-pages, which inject their resource text as HTML.
            __builder.AddContent(49, Client.Resources.Resource.earthquake);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(50, "\n        ");
            __builder.OpenElement(51, "li");
            __builder.AddAttribute(52, "b-ztjm4fqn3s");
            __builder.OpenElement(53, "div");
            __builder.AddAttribute(54, "b-ztjm4fqn3s");
            __builder.AddMarkupContent(55, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ztjm4fqn3s>\n                ");
            __builder.OpenElement(56, "a");
            __builder.AddAttribute(57, "href", "recommendations/natural-disasters/floods");
            __builder.AddAttribute(58, "b-ztjm4fqn3s");
            __builder.AddContent(59, Client.Resources.Resource.flood);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(60, "\n        ");
            __builder.OpenElement(61, "li");
            __builder.AddAttribute(62, "b-ztjm4fqn3s");
            __builder.OpenElement(63, "div");
            __builder.AddAttribute(64, "b-ztjm4fqn3s");
            __builder.AddMarkupContent(65, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ztjm4fqn3s>\n                ");
            __builder.OpenElement(66, "a");
            __builder.AddAttribute(67, "href", "recommendations/natural-disasters/fire");
            __builder.AddAttribute(68, "b-ztjm4fqn3s");
            __builder.AddContent(69, Client.Resources.Resource.fire);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(70, "\n        ");
            __builder.OpenElement(71, "li");
            __builder.AddAttribute(72, "b-ztjm4fqn3s");
            __builder.OpenElement(73, "div");
            __builder.AddAttribute(74, "b-ztjm4fqn3s");
            __builder.AddMarkupContent(75, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ztjm4fqn3s>\n                ");
            __builder.OpenElement(76, "a");
            __builder.AddAttribute(77, "href", "recommendations/natural-disasters/landslide");
            __builder.AddAttribute(78, "b-ztjm4fqn3s");
            __builder.AddContent(79, Client.Resources.Resource.landslide);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(80, "\n        ");
            __builder.OpenElement(81, "li");
            __builder.AddAttribute(82, "b-ztjm4fqn3s");
            __builder.OpenElement(83, "div");
            __builder.AddAttribute(84, "b-ztjm4fqn3s");
            __builder.AddMarkupContent(85, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ztjm4fqn3s>\n                ");
            __builder.OpenElement(86, "a");
            __builder.AddAttribute(87, "href", "recommendations/natural-disasters/wind");
            __builder.AddAttribute(88, "b-ztjm4fqn3s");
            // The label resource here is `strongWind` while the route segment is `wind`. Label
            // names and routes do not have to match.
            __builder.AddContent(89, Client.Resources.Resource.strongWind);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(90, "\n        ");
            __builder.OpenElement(91, "li");
            __builder.AddAttribute(92, "b-ztjm4fqn3s");
            __builder.OpenElement(93, "div");
            __builder.AddAttribute(94, "b-ztjm4fqn3s");
            __builder.AddMarkupContent(95, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ztjm4fqn3s>\n                ");
            __builder.OpenElement(96, "a");
            __builder.AddAttribute(97, "href", "recommendations/natural-disasters/thunderstorm");
            __builder.AddAttribute(98, "b-ztjm4fqn3s");
            __builder.AddContent(99, Client.Resources.Resource.thunderstorm);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(100, "\n        ");
            __builder.OpenElement(101, "li");
            __builder.AddAttribute(102, "b-ztjm4fqn3s");
            __builder.OpenElement(103, "div");
            __builder.AddAttribute(104, "b-ztjm4fqn3s");
            __builder.AddMarkupContent(105, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ztjm4fqn3s>\n                ");
            __builder.OpenElement(106, "a");
            __builder.AddAttribute(107, "href", "recommendations/natural-disasters/chemical");
            __builder.AddAttribute(108, "b-ztjm4fqn3s");
            __builder.AddContent(109, Client.Resources.Resource.chemicalHazard);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(110, "\n        ");
            __builder.OpenElement(111, "li");
            __builder.AddAttribute(112, "b-ztjm4fqn3s");
            __builder.OpenElement(113, "div");
            __builder.AddAttribute(114, "b-ztjm4fqn3s");
            __builder.AddMarkupContent(115, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ztjm4fqn3s>\n                ");
            __builder.OpenElement(116, "a");
            // This route uses a hyphenated segment, `natural-gas`, unlike the single-word segments
            // of the other entries.
            __builder.AddAttribute(117, "href", "recommendations/natural-disasters/natural-gas");
            __builder.AddAttribute(118, "b-ztjm4fqn3s");
            __builder.AddContent(119, Client.Resources.Resource.naturalGasPoisoning);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(120, "\n        ");
            __builder.OpenElement(121, "li");
            __builder.AddAttribute(122, "b-ztjm4fqn3s");
            __builder.OpenElement(123, "div");
            __builder.AddAttribute(124, "b-ztjm4fqn3s");
            __builder.AddMarkupContent(125, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ztjm4fqn3s>\n                ");
            __builder.OpenElement(126, "a");
            __builder.AddAttribute(127, "href", "recommendations/natural-disasters/mudflow");
            __builder.AddAttribute(128, "b-ztjm4fqn3s");
            __builder.AddContent(129, Client.Resources.Resource.mudflow);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            // Closes the menu `ul` after the ninth entry.
            __builder.CloseElement();
        }
    }
}
