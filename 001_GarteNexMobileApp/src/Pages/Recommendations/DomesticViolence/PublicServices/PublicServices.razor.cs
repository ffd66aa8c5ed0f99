/*
 * Renders a fixed two-section list inside a flex column. Each top-level item has a bullet icon
 * with an h5 heading, a context paragraph and a numbered sub-list. The second section adds a
 * further paragraph and an indented list led by a sub-bullet item. All text comes from resource
 * strings and all icons from raw img markup, so nothing depends on component state or TArg.
 * Numbers come from image files named 1 to 5 rather than being computed, so reordering or
 * inserting items means changing the image paths by hand.
 */
namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices;

using Microsoft.AspNetCore.Components.Rendering;
using static GarteNex.Mobile.App.Client.Resources.Resource;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App;

public class PublicServices<TArg> : PureComponentBase<TArg, View, Command>
{
  /// <summary>
  /// Sequence numbers run from 0 to 172 in source order. Blazor's diff matches frames by them, so
  /// each must stay a unique constant literal, and new elements need their own numbers rather than
  /// reusing ones already taken.
  /// </summary>
  protected override void BuildRenderTree(RenderTreeBuilder __builder)
  {
    // Flex column container whose class sets layout and gap; its only child is the outer ul, and
    // it is closed by the final call of the method.
    __builder.OpenElement(0, "div");
    __builder.AddAttribute(1, "class", "flex direction-column gap-16");
    __builder.AddAttribute(2, "b-es25l64vwr");
    __builder.OpenElement(3, "ul");
    __builder.AddAttribute(4, "b-es25l64vwr");
    // First section's li. It holds a header row, a context paragraph and a numbered ul, and it is
    // closed only after that ul ends.
    __builder.OpenElement(5, "li");
    __builder.AddAttribute(6, "b-es25l64vwr");
    // Header row: a raw bullet image followed by a text div wrapping the h5 heading. The h5, the
    // text div and this div are closed in that order before the context paragraph starts.
    __builder.OpenElement(7, "div");
    __builder.AddAttribute(8, "b-es25l64vwr");
    __builder.AddMarkupContent(9, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-es25l64vwr>\n                ");
    __builder.OpenElement(10, "div");
    __builder.AddAttribute(11, "class", "text");
    __builder.AddAttribute(12, "b-es25l64vwr");
    __builder.OpenElement(13, "h5");
    __builder.AddAttribute(14, "b-es25l64vwr");
    // AddContent encodes the resource value as text, so markup characters in it appear literally
    // rather than as HTML.
    __builder.AddContent(15, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet1);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(16, "\n           ");
    // The context paragraph is a sibling of the header div inside the li, not part of the text
    // div, so it sits below the icon and heading rather than beside them.
    __builder.OpenElement(17, "p");
    __builder.AddAttribute(18, "b-es25l64vwr");
    __builder.AddContent(19, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet1Context);
    __builder.CloseElement();
    __builder.AddMarkupContent(20, "\n           ");
    // Numbered list. Each li wraps a div that holds a raw numbered image and a p, so each item
    // takes three CloseElement calls: p, div, li.
    __builder.OpenElement(21, "ul");
    __builder.AddAttribute(22, "b-es25l64vwr");
    __builder.OpenElement(23, "li");
    __builder.AddAttribute(24, "b-es25l64vwr");
    __builder.OpenElement(25, "div");
    __builder.AddAttribute(26, "b-es25l64vwr");
    // The digit shown comes from the image file name, not from list position. Moving items means
    // swapping their image paths too, or the numbers go out of order.
    __builder.AddMarkupContent(27, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/1.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(28, "p");
    __builder.AddAttribute(29, "b-es25l64vwr");
    __builder.AddContent(30, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet1Item1);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(31, "\n                ");
    __builder.OpenElement(32, "li");
    __builder.AddAttribute(33, "b-es25l64vwr");
    __builder.OpenElement(34, "div");
    __builder.AddAttribute(35, "b-es25l64vwr");
    __builder.AddMarkupContent(36, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/2.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(37, "p");
    __builder.AddAttribute(38, "b-es25l64vwr");
    __builder.AddContent(39, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet1Item2);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(40, "\n                ");
    __builder.OpenElement(41, "li");
    __builder.AddAttribute(42, "b-es25l64vwr");
    __builder.OpenElement(43, "div");
    __builder.AddAttribute(44, "b-es25l64vwr");
    __builder.AddMarkupContent(45, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/3.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(46, "p");
    __builder.AddAttribute(47, "b-es25l64vwr");
    __builder.AddContent(48, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet1Item3);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(49, "\n                ");
    __builder.OpenElement(50, "li");
    __builder.AddAttribute(51, "b-es25l64vwr");
    __builder.OpenElement(52, "div");
    __builder.AddAttribute(53, "b-es25l64vwr");
    __builder.AddMarkupContent(54, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/4.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(55, "p");
    __builder.AddAttribute(56, "b-es25l64vwr");
    __builder.AddContent(57, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet1Item4);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    // The first close ends the numbered ul, the second ends the first section's li; the next li
    // starts the second section at the same depth.
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(58, "\n       ");
    // The second section repeats the first section's header, context and numbered-list shape with
    // the Bullet2 resources, then adds more content inside the same li.
    __builder.OpenElement(59, "li");
    __builder.AddAttribute(60, "b-es25l64vwr");
    __builder.OpenElement(61, "div");
    __builder.AddAttribute(62, "b-es25l64vwr");
    __builder.AddMarkupContent(63, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-es25l64vwr>\n                ");
    __builder.OpenElement(64, "div");
    __builder.AddAttribute(65, "class", "text");
    __builder.AddAttribute(66, "b-es25l64vwr");
    __builder.OpenElement(67, "h5");
    __builder.AddAttribute(68, "b-es25l64vwr");
    __builder.AddContent(69, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet2);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(70, "\n            ");
    __builder.OpenElement(71, "p");
    __builder.AddAttribute(72, "b-es25l64vwr");
    __builder.AddContent(73, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet2Context);
    __builder.CloseElement();
    __builder.AddMarkupContent(74, "\n           ");
    __builder.OpenElement(75, "ul");
    __builder.AddAttribute(76, "b-es25l64vwr");
    __builder.OpenElement(77, "li");
    __builder.AddAttribute(78, "b-es25l64vwr");
    __builder.OpenElement(79, "div");
    __builder.AddAttribute(80, "b-es25l64vwr");
    __builder.AddMarkupContent(81, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/1.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(82, "p");
    __builder.AddAttribute(83, "b-es25l64vwr");
    __builder.AddContent(84, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet2Item1);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(85, "\n                ");
    __builder.OpenElement(86, "li");
    __builder.AddAttribute(87, "b-es25l64vwr");
    __builder.OpenElement(88, "div");
    __builder.AddAttribute(89, "b-es25l64vwr");
    __builder.AddMarkupContent(90, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/2.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(91, "p");
    __builder.AddAttribute(92, "b-es25l64vwr");
    __builder.AddContent(93, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet2Item2);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(94, "\n                ");
    __builder.OpenElement(95, "li");
    __builder.AddAttribute(96, "b-es25l64vwr");
    __builder.OpenElement(97, "div");
    __builder.AddAttribute(98, "b-es25l64vwr");
    __builder.AddMarkupContent(99, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/3.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(100, "p");
    __builder.AddAttribute(101, "b-es25l64vwr");
    __builder.AddContent(102, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet2Item3);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(103, "\n                ");
    __builder.OpenElement(104, "li");
    __builder.AddAttribute(105, "b-es25l64vwr");
    __builder.OpenElement(106, "div");
    __builder.AddAttribute(107, "b-es25l64vwr");
    __builder.AddMarkupContent(108, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/4.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(109, "p");
    __builder.AddAttribute(110, "b-es25l64vwr");
    __builder.AddContent(111, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet2Item4);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    // Closes only the Bullet2 numbered ul; the li stays open, so the paragraph and indented list
    // that follow still belong to the second section.
    __builder.CloseElement();
    __builder.AddMarkupContent(112, "\n           ");
    // unWomanItem5Bullet2Item5 is rendered as a plain paragraph between the two lists, not as a
    // fifth numbered item.
    __builder.OpenElement(113, "p");
    __builder.AddAttribute(114, "b-es25l64vwr");
    __builder.AddContent(115, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem5Bullet2Item5);
    __builder.CloseElement();
    __builder.AddMarkupContent(116, "\n           ");
    // Indented list, set off by the ml-3 class. Its first item uses the sub-bullet image as a
    // lead-in, then five items reuse the same numbered image files as the lists above.
    __builder.OpenElement(117, "ul");
    __builder.AddAttribute(118, "class", "ml-3");
    __builder.AddAttribute(119, "b-es25l64vwr");
    __builder.OpenElement(120, "li");
    __builder.AddAttribute(121, "b-es25l64vwr");
    __builder.OpenElement(122, "div");
    __builder.AddAttribute(123, "b-es25l64vwr");
    // The sub-bullet item holding unWomanInnerBullet has no number, so the numbered items after it
    // start again at 1.
    __builder.AddMarkupContent(124, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/sub-bullet.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(125, "p");
    __builder.AddAttribute(126, "b-es25l64vwr");
    __builder.AddContent(127, GarteNex.Mobile.App.Client.Resources.Resource.unWomanInnerBullet);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(128, "\n                ");
    __builder.OpenElement(129, "li");
    __builder.AddAttribute(130, "b-es25l64vwr");
    __builder.OpenElement(131, "div");
    __builder.AddAttribute(132, "b-es25l64vwr");
    __builder.AddMarkupContent(133, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/1.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(134, "p");
    __builder.AddAttribute(135, "b-es25l64vwr");
    __builder.AddContent(136, GarteNex.Mobile.App.Client.Resources.Resource.unWomanInnerBulletItem1);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(137, "\n                ");
    __builder.OpenElement(138, "li");
    __builder.AddAttribute(139, "b-es25l64vwr");
    __builder.OpenElement(140, "div");
    __builder.AddAttribute(141, "b-es25l64vwr");
    __builder.AddMarkupContent(142, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/2.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(143, "p");
    __builder.AddAttribute(144, "b-es25l64vwr");
    __builder.AddContent(145, GarteNex.Mobile.App.Client.Resources.Resource.unWomanInnerBulletItem2);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(146, "\n                ");
    __builder.OpenElement(147, "li");
    __builder.AddAttribute(148, "b-es25l64vwr");
    __builder.OpenElement(149, "div");
    __builder.AddAttribute(150, "b-es25l64vwr");
    __builder.AddMarkupContent(151, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/3.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(152, "p");
    __builder.AddAttribute(153, "b-es25l64vwr");
    __builder.AddContent(154, GarteNex.Mobile.App.Client.Resources.Resource.unWomanInnerBulletItem3);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(155, "\n                ");
    __builder.OpenElement(156, "li");
    __builder.AddAttribute(157, "b-es25l64vwr");
    __builder.OpenElement(158, "div");
    __builder.AddAttribute(159, "b-es25l64vwr");
    __builder.AddMarkupContent(160, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/4.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(161, "p");
    __builder.AddAttribute(162, "b-es25l64vwr");
    __builder.AddContent(163, GarteNex.Mobile.App.Client.Resources.Resource.unWomanInnerBulletItem4);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(164, "\n                ");
    __builder.OpenElement(165, "li");
    __builder.AddAttribute(166, "b-es25l64vwr");
    __builder.OpenElement(167, "div");
    __builder.AddAttribute(168, "b-es25l64vwr");
    // 5.png appears only in this list; the other numbered lists stop at 4.png.
    __builder.AddMarkupContent(169, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/5.png\" b-es25l64vwr>\n                        ");
    __builder.OpenElement(170, "p");
    __builder.AddAttribute(171, "b-es25l64vwr");
    __builder.AddContent(172, GarteNex.Mobile.App.Client.Resources.Resource.unWomanInnerBulletItem5);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    // Four closes in order: the indented ul, the second section's li, the outer ul and the flex
    // container. Together they bring the builder back to the depth it had before the method.
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
  }
}
