/*
 * Renders one chat message from the view as a Blazor render tree, using the union cases of the
 * online message type to choose the layout. When the view holds no message, nothing is emitted.
 * Otherwise an outer "sms" div carries a direction class from GetDirection. A sent message then
 * shows its send time and a text bubble next to the operator image. A received message shows its
 * receive time and one bubble for its body kind (text, address, location, call location or SOS)
 * next to the user image. Nothing is kept between renders; every render rebuilds the tree from
 * View.
 */
using System;

using Microsoft.AspNetCore.Components.Rendering;

using Fills;

using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.T.OnlineMessage;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item
{
    using T = T.OnlineMessage.OnlineMessage<PhoneNumber, AddressView, Employee.Key>;

    public class Item<TArg> :
        PureComponentBase<TArg, View, Command>
    {
        /// <summary>
        /// The integer in each builder call is a Blazor sequence number used to diff successive
        /// renders. The numbers here are literal constants that differ between source positions,
        /// and each switch branch uses its own range. A new element therefore needs a fresh
        /// constant, not a reused or computed one.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // When the option is empty the method returns without writing anything, not even the
            // wrapper div.
            if (View.TOnlineMessageOption.TryGetValue(out var t))
            {
                __builder.OpenElement(0, "div");
                // The class is "sms " plus the direction, so a message that is neither sent nor
                // received ends up with "sms " and only a trailing space.
                __builder.AddAttribute(1, "class", "sms " + GetDirection(t));
                switch (t)
                {
                    case T.Sent { Item: var i }:
                        __builder.OpenElement(3, "div");
                        __builder.AddAttribute(4, "class", "time");
                        // Each matched status shows the original send time. Sent holds it
                        // directly, Delivered reaches it one Previous back, and Read two Previous
                        // back, because Read wraps the delivered record. A status not matched here
                        // leaves the time div empty.
                        switch (i.Status)
                        {
                            case OnlineMessageStatus.Sent { Item: var sent }:
                                // ToLocalTime moves the stored timestamp into the device's time
                                // zone before formatting it as day/month/two-digit year and
                                // 24-hour time. Received messages use the same pattern.
                                __builder.AddContent(6, sent.TimeSent.ToLocalTime().ToString("dd/MM/yy HH:mm:ss"));
                                break;
                            case OnlineMessageStatus.Delivered { Item: var delivered }:
                                __builder.AddContent(7, delivered.Previous.TimeSent.ToLocalTime().ToString("dd/MM/yy HH:mm:ss"));
                                break;
                            case OnlineMessageStatus.Read { Item: var read }:
                                __builder.AddContent(8, read.Previous.Previous.TimeSent.ToLocalTime().ToString("dd/MM/yy HH:mm:ss"));
                                break;
                        }
                        __builder.CloseElement();
                        // Only text bodies are drawn for sent messages; any other sent body kind
                        // leaves the wrapper holding just the time div.
                        switch (i.Body)
                        {
                            case SentBody.Text ti:
                                __builder.OpenElement(9, "div");
                                __builder.AddAttribute(10, "class", "flex gap-8");
                                // The image is added as raw markup, so its HTML is emitted as
                                // written.
                                __builder.AddMarkupContent(12, "<img src=\"/_content/GarteNex.Mobile.App.Client/assets/media/operator.png\">\n");
                                __builder.OpenElement(13, "div");
                                __builder.AddAttribute(14, "class", "bubble");
                                // AddContent writes the message as a text node, so any HTML inside
                                // the text is shown literally and not interpreted.
                                __builder.AddContent(16, ti.Item.Text);
                                __builder.CloseElement();
                                __builder.CloseElement();
                                break;
                        }

                        break;
                    // A received message puts the time div first, then a right-aligned flex row
                    // holding the body bubble, followed by the user avatar added after the inner
                    // switch.
                    case T.Received { Item: var i }:
                        __builder.OpenElement(17, "div");
                        __builder.AddAttribute(18, "class", "time");
                        __builder.AddContent(20, i.TimeReceived.ToLocalTime().ToString("dd/MM/yy HH:mm:ss"));
                        __builder.CloseElement();
                        __builder.OpenElement(22, "div");
                        __builder.AddAttribute(23, "class", "flex justify-content-end gap-8");
                        switch (i.Body)
                        {
                            case ReceivedBody<AddressView>.Text rt:
                                __builder.OpenElement(25, "div");
                                __builder.AddAttribute(26, "class", "bubble");
                                __builder.AddContent(28, rt.Item.Text);
                                __builder.CloseElement();
                                break;
                            // The address bubble is drawn only when the address option has a
                            // value; otherwise the row holds just the avatar.
                            case ReceivedBody<AddressView>.Address a:
                                if (a.Item.Address.Item.TryGetValue(out var ao))
                                {
                                    __builder.OpenElement(29, "div");
                                    __builder.AddAttribute(30, "class", "bubble");
                                    __builder.OpenElement(32, "div");
                                    __builder.AddAttribute(33, "class", "flex gap-12");
                                    // Two parallel lists are built. The first holds the localized
                                    // labels for region, district and address, and the second
                                    // holds the matching values in the same order, so a new field
                                    // needs an item in both.
                                    __builder.OpenElement(35, "ul");
                                    __builder.OpenElement(37, "li");
                                    __builder.OpenElement(39, "span");
                                    __builder.AddContent(41, Client.Resources.Resource.addressRegion);
                                    __builder.AddContent(42, ": ");
                                    __builder.CloseElement();
                                    __builder.CloseElement();
                                    __builder.OpenElement(44, "li");
                                    __builder.OpenElement(46, "span");
                                    __builder.AddContent(48, Client.Resources.Resource.addressDistrict);
                                    __builder.AddContent(49, ": ");
                                    __builder.CloseElement();
                                    __builder.CloseElement();
                                    __builder.OpenElement(51, "li");
                                    __builder.OpenElement(53, "span");
                                    __builder.AddContent(55, Client.Resources.Resource.address);
                                    __builder.AddContent(56, ": ");
                                    __builder.CloseElement();
                                    __builder.CloseElement();
                                    __builder.CloseElement();
                                    __builder.OpenElement(58, "ul");
                                    __builder.OpenElement(60, "li");
                                    // The region name is a resource lookup keyed "addressRegion"
                                    // plus the region's string form. ResourceManager.GetString
                                    // returns null for a missing key, and the list item then
                                    // renders empty.
                                    __builder.AddContent(62, Client.Resources.Resource.ResourceManager.GetString($"addressRegion{ao.Address.Content.Region}"));
                                    __builder.CloseElement();
                                    __builder.OpenElement(64, "li");
                                    // The district key drops the spaces from the district's string
                                    // form, so a district that prints as "North Hill" is looked up
                                    // as "addressDistrictNorthHill".
                                    var districtName = ao.Address.Content.District.ToString().Replace(" ", string.Empty);
                                    __builder.AddContent(66, Client.Resources.Resource.ResourceManager.GetString($"addressDistrict" + districtName));
                                    __builder.CloseElement();
                                    __builder.OpenElement(68, "li");
                                    __builder.OpenElement(70, "span");
                                    __builder.AddContent(72, ao.Address.Content.Line.Item);
                                    __builder.CloseElement();
                                    __builder.CloseElement();
                                    __builder.CloseElement();
                                    __builder.CloseElement();
                                    __builder.CloseElement();
                                }
                                break;
                            // Location, call location and SOS bubbles share one layout: latitude,
                            // longitude and an optional accuracy line. They differ only in the
                            // icon markup and the extra "sos" class on the SOS bubble, so a layout
                            // change must be made in all three branches.
                            case ReceivedBody<AddressView>.Location g:
                                __builder.OpenElement(73, "div");
                                __builder.AddAttribute(74, "class", "bubble");
                                __builder.OpenElement(76, "div");
                                __builder.AddAttribute(77, "class", "location");
                                __builder.AddMarkupContent(79, "<i class=\"fa-duotone fa-location\"></i>\n");
                                __builder.OpenElement(80, "div");
                                __builder.AddAttribute(81, "class", "flex direction-column");
                                __builder.OpenElement(83, "span");
                                __builder.AddAttribute(84, "class", "latitude");
                                __builder.AddMarkupContent(86, "Lat: ");
                                __builder.AddContent(87, g.Item.AcquiredGeolocation.Geolocation.Latitude);
                                __builder.AddMarkupContent(88, ",");
                                __builder.CloseElement();
                                __builder.OpenElement(90, "span");
                                __builder.AddAttribute(91, "class", "longitude");
                                __builder.AddMarkupContent(93, "Lng: ");
                                __builder.AddContent(94, g.Item.AcquiredGeolocation.Geolocation.Longitude);
                                __builder.CloseElement();
                                // Accuracy is optional, and its span appears only when a value is
                                // present. The "&nbsp;" keeps the label and the number from
                                // wrapping onto separate lines.
                                if (g.Item.AcquiredGeolocation.Accuracy.TryGetValue(out var accuracy))
                                {
                                    __builder.OpenElement(95, "span");
                                    __builder.AddAttribute(96, "class", "accuracy");
                                    __builder.AddMarkupContent(98, "Accuracy: &nbsp;");
                                    __builder.AddContent(99, accuracy);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                                __builder.CloseElement();
                                __builder.CloseElement();
                                break;
                            case ReceivedBody<AddressView>.CallLocation cl:
                                __builder.OpenElement(100, "div");
                                __builder.AddAttribute(101, "class", "bubble");
                                __builder.OpenElement(103, "div");
                                __builder.AddAttribute(104, "class", "location");
                                __builder.AddMarkupContent(106, "<i class=\"fa-duotone fa-phone\"></i>\n<i class=\"fa-duotone fa-location\"></i>\n");
                                __builder.OpenElement(107, "div");
                                __builder.AddAttribute(108, "class", "flex direction-column");
                                __builder.OpenElement(110, "span");
                                __builder.AddAttribute(111, "class", "latitude");
                                __builder.AddMarkupContent(113, "Lat: ");
                                __builder.AddContent(114, cl.Item.AcquiredGeolocation.Geolocation.Latitude);
                                __builder.AddMarkupContent(115, ",");
                                __builder.CloseElement();
                                __builder.OpenElement(117, "span");
                                __builder.AddAttribute(118, "class", "longitude");
                                __builder.AddMarkupContent(120, "Lng: ");
                                __builder.AddContent(121, cl.Item.AcquiredGeolocation.Geolocation.Longitude);
                                __builder.CloseElement();
                                if (cl.Item.AcquiredGeolocation.Accuracy.TryGetValue(out var clAccuracy))
                                {
                                    __builder.OpenElement(122, "span");
                                    __builder.AddAttribute(123, "class", "accuracy");
                                    __builder.AddMarkupContent(125, "Accuracy: &nbsp;");
                                    __builder.AddContent(126, clAccuracy);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                                __builder.CloseElement();
                                __builder.CloseElement();
                                break;
                            case ReceivedBody<AddressView>.SosSignal s:
                                __builder.OpenElement(127, "div");
                                __builder.AddAttribute(128, "class", "bubble sos");
                                __builder.OpenElement(130, "div");
                                __builder.AddAttribute(131, "class", "location");
                                __builder.AddMarkupContent(133, "<span>SOS</span>\n<i class=\"fa-duotone fa-location\"></i>\n");
                                __builder.OpenElement(134, "div");
                                __builder.AddAttribute(135, "class", "flex direction-column");
                                __builder.OpenElement(137, "span");
                                __builder.AddAttribute(138, "class", "latitude");
                                __builder.AddMarkupContent(140, "Lat: ");
                                __builder.AddContent(141, s.Item.AcquiredGeolocation.Geolocation.Latitude);
                                __builder.AddMarkupContent(142, ",");
                                __builder.CloseElement();
                                __builder.OpenElement(144, "span");
                                __builder.AddAttribute(145, "class", "longitude");
                                __builder.AddMarkupContent(147, "Lng: ");
                                __builder.AddContent(148, s.Item.AcquiredGeolocation.Geolocation.Longitude);
                                __builder.CloseElement();
                                if (s.Item.AcquiredGeolocation.Accuracy.TryGetValue(out var sAccuracy))
                                {
                                    __builder.OpenElement(149, "span");
                                    __builder.AddAttribute(150, "class", "accuracy");
                                    __builder.AddMarkupContent(152, "Accuracy: &nbsp;");
                                    __builder.AddContent(153, sAccuracy);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                                __builder.CloseElement();
                                __builder.CloseElement();
                                break;
                        }
                        // The avatar is appended after the body for every received kind, including
                        // an address with no value, before the flex row closes.
                        __builder.AddMarkupContent(154, "<img src=\"/_content/GarteNex.Mobile.App.Client/assets/media/user.png\">");
                        __builder.CloseElement();
                        break;
                }
                __builder.CloseElement();
            }

        }
        /// <summary>
        /// Maps the message case to its CSS direction class: a sent message gets "incoming", a
        /// received one "outgoing", and anything else an empty string.
        /// </summary>
        private static string GetDirection(T onlineMessage)
        {
            return onlineMessage switch
            {
                { IsSent: true } => "incoming",
                { IsReceived: true } => "outgoing",
                _ => ""
            };
        }
    }
}
