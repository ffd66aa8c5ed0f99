/*
 * Renders an editable form for a mobile user's personal details: first and last name, birth date,
 * emergency contact number, a yes/no choice and a list of addresses. BuildRenderTree draws it from
 * FormView. Browser events pass through the thin wrappers into Update, which runs
 * InputModule.update over the current view value and the accumulated input, then stores the new
 * FormView and input and marks the component for re-render. Year, month and day typed separately
 * are kept in fields that are seeded from the stored birth date when the view arrives or changes.
 * Submitting runs a non-transient update first and sends a Submit command only if the refreshed
 * form yields a command request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fills;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.P.MobileUser;
using static GarteNex.Shared.GeorgianAddressModule;
using static GarteNex.Shared.MobileUser;
using GarteNex.Shared;
using System.Linq.Expressions;
using GarteNex.Platform.Domain;
using System.Collections;
using System.Globalization;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Mobile.App.Client.Shared.Forms;

namespace GarteNex.Mobile.App.Pages.Profile;

public class Profile<TArg> : PureComponentBase<TArg, View, Command>
{
    /// <summary>
    /// Attribute name added to most rendered elements and inside the literal markup, so styles
    /// scoped to this component match them. Elements emitted without it, such as the date picker
    /// component, do not get those scoped styles.
    /// </summary>
    const string CssScope = "b-scanu311vd";

    /// <summary>
    /// Year, month and day of the birth date as entered through the hidden numeric inputs. A null
    /// part means "take it from the stored birth date", which UpdateBirthDateComponent does when
    /// assembling a full date. These fields are component state, so they persist across renders.
    /// </summary>
    int? birthDateYear;
    int? birthDateMonth;
    int? birthDateDay;

    /// <summary>
    /// Supplies IsAndroid, which decides whether the birth date uses the date picker component or a
    /// native date input.
    /// </summary>
    [Inject]
    IAndroid Android { get; set; } = null!;
    /// <summary>
    /// Null until the first UpdateVoid runs with an available view value. BuildRenderTree and
    /// OnSubmit check it before use.
    /// </summary>
    FormView FormView { get; set; } = null!;
    /// <summary>
    /// A new GUID per component instance, so element ids and radio group names stay distinct when
    /// the form appears more than once. For example, Id("usesGesl", "1") gives
    /// "&lt;guid&gt;-usesGesl-1".
    /// </summary>
    readonly string idPrefix = Guid.NewGuid().ToString();
    string Id(string p1) => $"{idPrefix}-{p1}";
    string Id(string p1, string p2) => $"{idPrefix}-{p1}-{p2}";
    string Id(string p1, string p2, string p3) => $"{idPrefix}-{p1}-{p2}-{p3}";
    string Id(string p1, string p2, string p3, string p4) => $"{idPrefix}-{p1}-{p2}-{p3}-{p4}";

    /// <summary>
    /// Input accumulated across updates. Each UpdateVoid feeds it into the form state and replaces
    /// it with the input that state returns, so earlier edits carry into later recomputations.
    /// </summary>
    Input input = InputModule.empty;

    /// <summary>
    /// Draws the whole form from FormView. Text fields send transient input while typing and a
    /// completion on blur, and choice fields send non-transient changes. While no view value is
    /// available, only a wait message is shown.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Both the view value and a computed FormView are required. Right after the view arrives,
        // FormView may still be null, and the wait message covers that case.
        if (View.Item.TryGetValue(out _) && FormView is { } formView)
        {
            builder.OpenElement(0, "form");
            builder.AddAttribute(1, "onsubmit", EventCallback.Factory.Create<EventArgs>(this, OnSubmit));
            builder.AddAttribute(2, CssScope);

            // The required-fields hint shows only while the form cannot yet produce a command
            // request. It disappears once the input is complete and valid.
            if (formView.CommandRequestOption.IsValueNone)
            {
                builder.OpenElement(3, "p");
                builder.AddAttribute(4, "class", "required-fields-message");
                builder.AddAttribute(5, "aria-hidden", "true");
                builder.AddAttribute(6, CssScope);
                builder.AddContent(7, Resource.requiredFields);
                builder.CloseElement();
            }

            // The error list only toggles the "has-errors" class on the group. No error text is
            // rendered here.
            var firstNameErrors = Errors(formView.FirstName);
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "form-group " + (firstNameErrors.IsEmpty ? string.Empty : "has-errors"));
            builder.AddAttribute(10, CssScope);
            builder.OpenElement(11, "label");
            builder.AddAttribute(12, "class", "form-label");
            builder.AddAttribute(13, "for", Id("firstName"));
            builder.AddAttribute(14, "aria-hidden", "true");
            builder.AddAttribute(15, CssScope);
            builder.AddMarkupContent(16, "<i class=\"fa-solid fa-asterisk\" b-scanu311vd></i>\n                ");
            builder.AddContent(17, Resource.firstNameLabel);
            builder.CloseElement();
            builder.AddMarkupContent(18, "\n            ");
            builder.OpenElement(19, "input");
            builder.AddAttribute(20, "type", "text");
            builder.AddAttribute(21, "id", Id("firstName"));
            // On blur, the field sends a non-transient input with no value, which marks it as
            // completed without changing its text.
            builder.AddAttribute(22, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<string>(InputModule.ofFirstName)));
            builder.AddAttribute(23, "disabled", formView.IsSubmit);
            builder.AddAttribute(24, "aria-label", Resource.firstNameLabel);
            builder.AddAttribute(25, "aria-required", "true");
            builder.AddAttribute(26, "value", BindConverter.FormatValue(formView.FirstName.Value));
            // While typing, each keystroke sends a transient input carrying the current text. The
            // value attribute is re-rendered from FormView, so the model, not the browser, holds
            // the text.
            builder.AddAttribute(27, "oninput", EventCallback.Factory.CreateBinder(this, Inputs<string>(InputModule.ofFirstName), formView.FirstName.Value));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(28, CssScope);
            builder.CloseElement();
            builder.CloseElement();

            var lastNameErrors = Errors(formView.LastName);
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "form-group " + (lastNameErrors.IsEmpty ? string.Empty : "has-errors"));
            builder.AddAttribute(31, CssScope);
            builder.OpenElement(32, "label");
            builder.AddAttribute(33, "class", "form-label");
            builder.AddAttribute(34, "for", Id("lastName"));
            builder.AddAttribute(35, "aria-hidden", "true");
            builder.AddAttribute(36, CssScope);
            builder.AddMarkupContent(37, "<i class=\"fa-solid fa-asterisk\" b-scanu311vd></i>\n                ");
            builder.AddContent(38, Resource.lastNameLabel);
            builder.CloseElement();
            builder.AddMarkupContent(39, "\n            ");
            builder.OpenElement(40, "input");
            builder.AddAttribute(41, "type", "text");
            builder.AddAttribute(42, "id", Id("lastName"));
            builder.AddAttribute(43, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<string>(InputModule.ofLastName)));
            builder.AddAttribute(44, "disabled", formView.IsSubmit);
            builder.AddAttribute(45, "aria-label", Resource.lastNameLabel);
            builder.AddAttribute(46, "aria-required", "true");
            builder.AddAttribute(47, "value", BindConverter.FormatValue(formView.LastName.Value));
            builder.AddAttribute(48, "oninput", EventCallback.Factory.CreateBinder(this, Inputs<string>(InputModule.ofLastName), formView.LastName.Value));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(49, CssScope);
            builder.CloseElement();
            builder.CloseElement();

            // Three visually hidden numeric inputs let the birth date be entered as separate
            // numbers. Each change updates one part and rebuilds the date through
            // UpdateBirthDateComponent.
            var birthDateErrors = Errors(formView.BirthDate);
            builder.OpenElement(50, "input");
            builder.AddAttribute(51, "class", "sr-only");
            builder.AddAttribute(52, "pattern", "\\d*");
            builder.AddAttribute(53, "inputmode", "numeric");
            builder.AddAttribute(54, "aria-label", Resource.birthYear);
            builder.AddAttribute(55, "value", BindConverter.FormatValue(birthDateYear));
            // The birth date option is captured when the delegate is built at render time. The
            // missing year, month or day is filled from that value, not from a later one.
            builder.AddAttribute(56, "onchange", EventCallback.Factory.CreateBinder(this, UpdateBirthDateComponent(FormView.BirthDate.Value, value => birthDateYear = value), birthDateYear));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(57, CssScope);
            builder.CloseElement();
            builder.AddMarkupContent(58, "\n        ");
            builder.OpenElement(59, "input");
            builder.AddAttribute(60, "class", "sr-only");
            builder.AddAttribute(61, "pattern", "\\d*");
            builder.AddAttribute(62, "inputmode", "numeric");
            builder.AddAttribute(63, "aria-label", Resource.birthMonth);
            builder.AddAttribute(64, "value", BindConverter.FormatValue(birthDateMonth));
            builder.AddAttribute(65, "onchange", EventCallback.Factory.CreateBinder(this, UpdateBirthDateComponent(FormView.BirthDate.Value, value => birthDateMonth = value), birthDateMonth));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(66, CssScope);
            builder.CloseElement();
            builder.AddMarkupContent(67, "\n        ");
            builder.OpenElement(68, "input");
            builder.AddAttribute(69, "class", "sr-only");
            builder.AddAttribute(70, "pattern", "\\d*");
            builder.AddAttribute(71, "inputmode", "numeric");
            builder.AddAttribute(72, "aria-label", Resource.birthDay);
            builder.AddAttribute(73, "value", BindConverter.FormatValue(birthDateDay));
            builder.AddAttribute(74, "onchange", EventCallback.Factory.CreateBinder(this, UpdateBirthDateComponent(FormView.BirthDate.Value, value => birthDateDay = value), birthDateDay));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(75, CssScope);
            builder.CloseElement();
            builder.AddMarkupContent(76, "\n        ");
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "form-group " + (birthDateErrors.IsEmpty ? string.Empty : "has-errors"));
            builder.AddAttribute(79, "aria-hidden", "true");
            builder.AddAttribute(80, CssScope);
            builder.OpenElement(81, "label");
            builder.AddAttribute(82, "class", "form-label");
            builder.AddAttribute(83, "for", Id("dateOfBirth"));
            builder.AddAttribute(84, CssScope);
            builder.AddMarkupContent(85, "<i class=\"fa-solid fa-asterisk\" aria-hidden=\"true\" b-scanu311vd></i>\n                ");
            builder.AddContent(86, Resource.birthDateLabel);
            builder.CloseElement();
            // On Android the date picker component is used, with typing disabled. Elsewhere a
            // native date input is used, bound as yyyy-MM-dd in the invariant culture.
            if (Android.IsAndroid)
            {
                builder.OpenComponent<Radzen.Blazor.RadzenDatePicker<DateTime?>>(87);
                builder.AddAttribute(88, "ShowTime", false);
                builder.AddAttribute(89, "DateFormat", "yyyy-MM-dd");
                builder.AddAttribute(90, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<FSharpValueOption<BirthDate>>(InputModule.ofBirthDate)));
                builder.AddAttribute(91, "AllowInput", false);
                builder.AddAttribute(92, "Disabled", formView.IsSubmit);
                builder.AddAttribute(93, "Value", OfDateOnly(ValueOfBirthDate(formView.BirthDate.Value)));
                // The picker reports a DateTime?. Only its date part is kept, and a null from the
                // picker becomes a null DateOnly, which InputOfBirthDate turns into a cleared
                // birth date.
                builder.AddAttribute(94, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, x =>
                    Change<DateOnly?>(x.HasValue ? DateOnly.FromDateTime(x.GetValueOrDefault()) : (DateOnly?)null, InputOfBirthDate)));
                // Expression the picker needs for its binding. It reads the same converted value
                // passed as Value.
                builder.AddAttribute(95, "ValueExpression", (Expression<Func<DateTime?>>)(() => OfDateOnly(ValueOfBirthDate(formView.BirthDate.Value))));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenElement(96, "input");
                builder.AddAttribute(97, "type", "date");
                builder.AddAttribute(98, "class", "court-form-control");
                builder.AddAttribute(99, "id", Id("dateOfBirth"));
                builder.AddAttribute(100, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<FSharpValueOption<BirthDate>>(InputModule.ofBirthDate)));
                builder.AddAttribute(101, "disabled", formView.IsSubmit);
                builder.AddAttribute(102, "aria-required", "true");
                // The invariant yyyy-MM-dd format matches what native date inputs exchange, so
                // parsing does not depend on the device culture.
                builder.AddAttribute(103, "value", BindConverter.FormatValue(ValueOfBirthDate(formView.BirthDate.Value), "yyyy-MM-dd", CultureInfo.InvariantCulture));
                // A change event sends a non-transient input. An empty field parses to a null
                // DateOnly, which clears the birth date.
                builder.AddAttribute(104, "onchange", EventCallback.Factory.CreateBinder(this, Changes<DateOnly?>(InputOfBirthDate), ValueOfBirthDate(formView.BirthDate.Value), "yyyy-MM-dd", CultureInfo.InvariantCulture));
                builder.SetUpdatesAttributeName("value");
                builder.AddAttribute(105, CssScope);
                builder.CloseElement();
            }
            builder.CloseElement();

            // Emergency contact: the "+995" label is shown as a fixed prefix beside the input and
            // is not part of the bound value.
            var emergencyContactErrors = Errors(formView.EmergencyContact);
            builder.OpenElement(106, "div");
            builder.AddAttribute(107, "class", "form-group " + (emergencyContactErrors.IsEmpty ? string.Empty : "has-errors"));
            builder.AddAttribute(108, CssScope);
            builder.OpenElement(109, "label");
            builder.AddAttribute(110, "for", Id("emergencyContact"));
            builder.AddAttribute(111, "aria-hidden", "true");
            builder.AddAttribute(112, CssScope);
            builder.AddContent(113, Resource.additionalContactNumberLabel);
            builder.CloseElement();
            builder.AddMarkupContent(114, "\n            ");
            builder.OpenElement(115, "div");
            builder.AddAttribute(116, "class", "composite-input");
            builder.AddAttribute(117, CssScope);
            builder.OpenElement(118, "label");
            builder.AddAttribute(119, "for", Id("emergencyContact"));
            builder.AddAttribute(120, "aria-hidden", "true");
            builder.AddAttribute(121, CssScope);
            builder.AddContent(122, "+995");
            builder.CloseElement();
            builder.AddMarkupContent(123, "\n                ");
            builder.OpenElement(124, "input");
            builder.AddAttribute(125, "type", "tel");
            builder.AddAttribute(126, "id", Id("emergencyContact"));
            builder.AddAttribute(127, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<string>(InputModule.ofEmergencyContact)));
            builder.AddAttribute(128, "aria-label", Resource.additionalContactNumberLabel);
            builder.AddAttribute(129, "disabled", formView.IsSubmit);
            builder.AddAttribute(130, "value", BindConverter.FormatValue(formView.EmergencyContact.Value));
            builder.AddAttribute(131, "oninput", EventCallback.Factory.CreateBinder(this, Inputs<string>(InputModule.ofEmergencyContact), formView.EmergencyContact.Value));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(132, CssScope);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            var usesGeslErrors = Errors(formView.UsesGesl);
            builder.OpenElement(133, "div");
            builder.AddAttribute(134, "class", "form-group " + (usesGeslErrors.IsEmpty ? string.Empty : "has-errors"));
            builder.AddAttribute(135, CssScope);
            builder.OpenElement(136, "label");
            builder.AddAttribute(137, "class", "form-label");
            builder.AddAttribute(138, "for", Id("usesGesl"));
            builder.AddAttribute(139, CssScope);
            builder.AddMarkupContent(140, "<i class=\"fa-solid fa-asterisk\" aria-hidden=\"true\" b-scanu311vd></i>\n                ");
            builder.AddContent(141, Resource.useGesl);
            builder.CloseElement();
            // The two radio values are built fresh on each render and compared by value with the
            // selected key, so the checked state follows the model. If neither matches, both
            // radios render unchecked.
            var no = FSharpValueOption<UsesGesl>.NewValueSome(UsesGesl.NewUsesGesl(false));
            var yes = FSharpValueOption<UsesGesl>.NewValueSome(UsesGesl.NewUsesGesl(true));
            // EqualityComparer.Default uses the structural equality of the value option, so a
            // freshly built Some(false) equals the stored one.
            var isNo = EqualityComparer<FSharpValueOption<UsesGesl>>.Default.Equals(formView.UsesGesl.OptionSelected.Key, no);
            var isYes = EqualityComparer<FSharpValueOption<UsesGesl>>.Default.Equals(formView.UsesGesl.OptionSelected.Key, yes);
            builder.OpenElement(142, "div");
            builder.AddAttribute(143, "class", "radio");
            builder.AddAttribute(144, CssScope);
            builder.OpenElement(145, "input");
            builder.AddAttribute(146, "type", "radio");
            builder.AddAttribute(147, "id", Id("usesGesl", "1"));
            builder.AddAttribute(148, "name", Id("usesGesl"));
            builder.AddAttribute(149, "value", "1");
            // Radio "1" stands for false and radio "2" for true. The attribute values only
            // identify the radios; the change handlers send the typed value directly.
            builder.AddAttribute(150, "checked", isNo);
            // Selecting a radio sends a non-transient change with the fixed option, ignoring the
            // event payload.
            builder.AddAttribute(151, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => Change<FSharpValueOption<UsesGesl>>(no, InputModule.ofUsesGesl)));
            builder.AddAttribute(152, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<FSharpValueOption<UsesGesl>>(InputModule.ofUsesGesl)));
            builder.AddAttribute(153, "aria-required", "true");
            builder.AddAttribute(154, "aria-label", Resource.no);
            builder.AddAttribute(155, CssScope);
            builder.CloseElement();
            builder.AddMarkupContent(156, "\n                ");
            builder.OpenElement(157, "label");
            builder.AddAttribute(158, "class", "form-label");
            builder.AddAttribute(159, "for", Id("usesGesl", "1"));
            builder.AddAttribute(160, "aria-hidden", "true");
            builder.AddAttribute(161, CssScope);
            builder.AddContent(162, Resource.no);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(163, "\n\n            ");
            builder.OpenElement(164, "div");
            builder.AddAttribute(165, "class", "radio");
            builder.AddAttribute(166, CssScope);
            builder.OpenElement(167, "input");
            builder.AddAttribute(168, "type", "radio");
            builder.AddAttribute(169, "id", Id("usesGesl", "2"));
            builder.AddAttribute(170, "name", Id("usesGesl"));
            builder.AddAttribute(171, "value", "2");
            builder.AddAttribute(172, "checked", isYes);
            builder.AddAttribute(173, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => Change<FSharpValueOption<UsesGesl>>(yes, InputModule.ofUsesGesl)));
            builder.AddAttribute(174, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<FSharpValueOption<UsesGesl>>(InputModule.ofUsesGesl)));
            builder.AddAttribute(175, "aria-required", "true");
            builder.AddAttribute(176, "aria-label", Resource.yes);
            builder.AddAttribute(177, CssScope);
            builder.CloseElement();
            builder.AddMarkupContent(178, "\n                ");
            builder.OpenElement(179, "label");
            builder.AddAttribute(180, "class", "form-label");
            builder.AddAttribute(181, "for", Id("usesGesl", "2"));
            builder.AddAttribute(182, "aria-hidden", "true");
            builder.AddAttribute(183, CssScope);
            builder.AddContent(184, Resource.yes);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(185, "\n\n\n        ");

            builder.OpenElement(186, "div");
            builder.AddAttribute(187, "class", "addresses");
            builder.AddAttribute(188, CssScope);
            // Addresses that have no value are skipped. Each rendered address is keyed by its
            // AddressKey, so the diff keeps its DOM when addresses are added or removed.
            foreach (var identified in formView.Addresses)
            {
                if (!identified.Value.TryGetValue(out var address))
                    continue;

                // This id string serves both as the render key and as the prefix for the ids of
                // the address's own fields.
                var addressId = $"address-{identified.Key.Item}";
                builder.OpenElement(189, "div");
                builder.AddAttribute(190, "class", "address");
                builder.AddAttribute(191, CssScope);
                builder.SetKey(addressId);

                var typeErrors = Errors(address.Type);
                builder.OpenElement(192, "div");
                builder.AddAttribute(193, "class", "form-group " + (typeErrors.IsEmpty ? string.Empty : "has-errors"));
                builder.AddAttribute(194, CssScope);
                builder.OpenElement(195, "label");
                builder.AddAttribute(196, "class", "form-label");
                builder.AddAttribute(197, "for", Id(addressId, "type"));
                builder.AddAttribute(198, "aria-hidden", "true");
                builder.AddAttribute(199, CssScope);
                builder.AddMarkupContent(200, "<i class=\"fa-solid fa-asterisk\" b-scanu311vd></i>\n                            ");
                builder.AddContent(201, Resource.addressType);
                builder.CloseElement();
                builder.AddMarkupContent(202, "\n                        ");
                builder.OpenElement(203, "select");
                builder.AddAttribute(204, "class", "court-form-select");
                builder.AddAttribute(205, "id", Id(addressId, "type"));
                builder.AddAttribute(206, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<AddressKey, FSharpValueOption<AddressType>>(identified.Key, InputModule.ofAddressesExistingType)));
                builder.AddAttribute(207, "disabled", formView.IsSubmit);
                builder.AddAttribute(208, "aria-label", Resource.addressType);
                builder.AddAttribute(209, "aria-required", "true");
                // The select's value is the position of the selected option in the Options
                // enumeration, which equals OptionsBefore.Length. For example, with one option
                // before the selection, the value is 1.
                builder.AddAttribute(210, "value", BindConverter.FormatValue(address.Type.OptionsBefore.Length));
                // A change sends the chosen position, which ChangesOption maps back to the option
                // key at that position.
                builder.AddAttribute(211, "onchange", EventCallback.Factory.CreateBinder(this, ChangesOption(identified.Key, InputModule.ofAddressesExistingType, address.Type), address.Type.OptionsBefore.Length));
                builder.SetUpdatesAttributeName("value");
                builder.AddAttribute(212, CssScope);
                foreach (var option in Options(address.Type))
                {
                    // Once the selection has moved past position 0, the first option is omitted,
                    // so it cannot be chosen again. When OptionsBefore is empty, the selected
                    // option is at 0 and stays visible.
                    if (option.Key == 0 && address.Type.OptionsBefore.Length > 0)
                        continue;

                    builder.OpenElement(213, "option");
                    builder.AddAttribute(214, "value", option.Key);
                    builder.AddAttribute(215, CssScope);
                    builder.SetKey(option.Key);
                    // Only known address types get a label. An option with no type renders as an
                    // empty entry.
                    if (option.Value.TryGetValue(out var addressType) && addressType is not null)
                    {
                        if (addressType.IsHome)
                            builder.AddContent(216, Resource.addressTypeHome);
                        else if (addressType.IsWork)
                            builder.AddContent(217, Resource.addressTypeWork);
                        else if (addressType.IsOther)
                            builder.AddContent(218, Resource.addressTypeOther);
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();

                var regionErrors = Errors(address.Content.Region);
                builder.OpenElement(219, "div");
                builder.AddAttribute(220, "class", "form-group " + (regionErrors.IsEmpty ? string.Empty : "has-errors"));
                builder.AddAttribute(221, CssScope);
                builder.OpenElement(222, "label");
                builder.AddAttribute(223, "for", Id(addressId, "content", "region"));
                builder.AddAttribute(224, "aria-hidden", "true");
                builder.AddAttribute(225, CssScope);
                builder.AddMarkupContent(226, "<i class=\"fa-solid fa-asterisk\" aria-hidden=\"true\" b-scanu311vd></i>\n                            ");
                builder.AddContent(227, Resource.addressRegion);
                builder.CloseElement();
                builder.AddMarkupContent(228, "\n                        ");
                builder.OpenElement(229, "select");
                builder.AddAttribute(230, "id", Id(addressId, "content", "region"));
                builder.AddAttribute(231, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<AddressKey, FSharpValueOption<Region>>(identified.Key, InputModule.ofAddressesExistingContentRegion)));
                builder.AddAttribute(232, "disabled", formView.IsSubmit);
                builder.AddAttribute(233, "aria-label", Resource.addressRegion);
                builder.AddAttribute(234, "aria-required", "true");
                builder.AddAttribute(235, "value", BindConverter.FormatValue(address.Content.Region.OptionsBefore.Length));
                builder.AddAttribute(236, "onchange", EventCallback.Factory.CreateBinder(this, ChangesOption(identified.Key, InputModule.ofAddressesExistingContentRegion, address.Content.Region), address.Content.Region.OptionsBefore.Length));
                builder.SetUpdatesAttributeName("value");
                builder.AddAttribute(237, CssScope);
                foreach (var option in Options(address.Content.Region))
                {
                    if (option.Key == 0 && address.Content.Region.OptionsBefore.Length > 0)
                        continue;

                    builder.OpenElement(238, "option");
                    builder.AddAttribute(239, "value", option.Key);
                    builder.AddAttribute(240, CssScope);
                    builder.SetKey(option.Key);
                    if (option.Value.TryGetValue(out var region))
                        builder.AddContent(241, Resource.ResourceManager.GetString($"addressRegion{region}"));
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();

                var districtErrors = Errors(address.Content.District);
                builder.OpenElement(242, "div");
                builder.AddAttribute(243, "class", "form-group " + (districtErrors.IsEmpty ? string.Empty : "has-errors"));
                builder.AddAttribute(244, CssScope);
                builder.OpenElement(245, "label");
                builder.AddAttribute(246, "for", Id(addressId, "content", "district"));
                builder.AddAttribute(247, "aria-hidden", "true");
                builder.AddAttribute(248, CssScope);
                builder.AddMarkupContent(249, "<i class=\"fa-solid fa-asterisk\" aria-hidden=\"true\" b-scanu311vd></i>\n                            ");
                builder.AddContent(250, Resource.addressDistrict);
                builder.CloseElement();
                builder.AddMarkupContent(251, "\n                        ");
                builder.OpenElement(252, "select");
                builder.AddAttribute(253, "id", Id(addressId, "content", "district"));
                builder.AddAttribute(254, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<AddressKey, FSharpValueOption<District>>(identified.Key, InputModule.ofAddressesExistingContentDistrict)));
                builder.AddAttribute(255, "disabled", formView.IsSubmit);
                builder.AddAttribute(256, "aria-label", Resource.addressDistrict);
                builder.AddAttribute(257, "aria-required", "true");
                builder.AddAttribute(258, "value", BindConverter.FormatValue(address.Content.District.OptionsBefore.Length));
                builder.AddAttribute(259, "onchange", EventCallback.Factory.CreateBinder(this, ChangesOption(identified.Key, InputModule.ofAddressesExistingContentDistrict, address.Content.District), address.Content.District.OptionsBefore.Length));
                builder.SetUpdatesAttributeName("value");
                builder.AddAttribute(260, CssScope);
                foreach (var option in Options(address.Content.District))
                {
                    if (option.Key == 0 && address.Content.District.OptionsBefore.Length > 0)
                        continue;

                    builder.OpenElement(261, "option");
                    builder.AddAttribute(262, "value", option.Key);
                    builder.AddAttribute(263, CssScope);
                    builder.SetKey(option.Key);
                    if (option.Value.TryGetValue(out var district))
                    {
                        // Spaces are stripped from the district's string form before it is used as
                        // part of the resource name, because resource names here are joined
                        // without spaces.
                        var districtName = district.ToString().Replace(" ", string.Empty);
                        builder.AddContent(264, Resource.ResourceManager.GetString("addressDistrict" + districtName));
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();

                var lineErrors = Errors(address.Content.Line);
                builder.OpenElement(265, "div");
                builder.AddAttribute(266, "class", "form-group " + (lineErrors.IsEmpty ? string.Empty : "has-errors"));
                builder.AddAttribute(267, CssScope);
                builder.OpenElement(268, "label");
                builder.AddAttribute(269, "for", Id(addressId, "content", "line"));
                builder.AddAttribute(270, "aria-hidden", "true");
                builder.AddAttribute(271, CssScope);
                builder.AddMarkupContent(272, "<i class=\"fa-solid fa-asterisk\" b-scanu311vd></i>\n                            ");
                builder.AddContent(273, Resource.addressLine);
                builder.CloseElement();
                builder.AddMarkupContent(274, "\n                        ");
                builder.OpenElement(275, "input");
                builder.AddAttribute(276, "type", "text");
                builder.AddAttribute(277, "id", Id(addressId, "content", "line"));
                builder.AddAttribute(278, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, Completes<AddressKey, string>(identified.Key, InputModule.ofAddressesExistingContentLine)));
                builder.AddAttribute(279, "disabled", formView.IsSubmit);
                builder.AddAttribute(280, "aria-label", Resource.addressLine);
                builder.AddAttribute(281, "aria-required", "true");
                builder.AddAttribute(282, "value", BindConverter.FormatValue(address.Content.Line.Value));
                builder.AddAttribute(283, "oninput", EventCallback.Factory.CreateBinder(this, Inputs<AddressKey, string>(identified.Key, InputModule.ofAddressesExistingContentLine), address.Content.Line.Value));
                builder.SetUpdatesAttributeName("value");
                builder.AddAttribute(284, CssScope);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(285, "\n                    ");

                builder.OpenElement(286, "div");
                builder.AddAttribute(287, "class", "form-group");
                builder.AddAttribute(288, CssScope);
                // The map picker is rendered only when the address has a location. A pick on the
                // map sends the new location as a non-transient change.
                if (address.Location.Value.TryGetValue(out var geolocation))
                {
                    builder.OpenComponent<LocationPicker>(289);
                    builder.AddAttribute(290, "Height", (int?)200);
                    builder.AddAttribute(291, "Value", geolocation);
                    builder.AddAttribute(292, "ValueChanged", EventCallback.Factory.Create<GarteNex.Shared.Geolocation>(this, location =>
                        Update(InputModule.ofAddressesExistingLocation(identified.Key, new(
                            MVOption.OfValue(false),
                            MVOption.OfValue(FSharpValueOption<GarteNex.Shared.Geolocation>.NewValueSome(location)))))));
                    builder.CloseComponent();
                }
                builder.CloseElement();
                builder.AddMarkupContent(293, "\n                    ");

                builder.OpenElement(294, "div");
                builder.AddAttribute(295, "class", "controls");
                builder.AddAttribute(296, CssScope);
                // One control toggles the location: when a location exists the button clears it,
                // and otherwise a second button sets a fixed starting location so the map picker
                // appears.
                if (address.Location.Value.IsValueSome)
                {
                    builder.OpenElement(297, "div");
                    builder.AddAttribute(298, "class", "controls");
                    builder.AddAttribute(299, "aria-hidden", "true");
                    builder.AddAttribute(300, CssScope);
                    builder.OpenElement(301, "button");
                    builder.AddAttribute(302, "type", "button");
                    builder.AddAttribute(303, "class", "button control error");
                    // Sends ValueNone as the location, which removes the map picker on the next
                    // render.
                    builder.AddAttribute(304, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                        Update(InputModule.ofAddressesExistingLocation(identified.Key, new(
                            MVOption.OfValue(false),
                            MVOption.OfValue(FSharpValueOption<GarteNex.Shared.Geolocation>.ValueNone))))));
                    builder.AddAttribute(305, CssScope);
                    builder.AddMarkupContent(306, "<i class=\"fa-solid fa-location-dot-slash\" b-scanu311vd></i>\n                                    ");
                    builder.AddContent(307, Resource.addressRemoveFromMap);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(308, "div");
                    builder.AddAttribute(309, "class", "controls");
                    builder.AddAttribute(310, "aria-hidden", "true");
                    builder.AddAttribute(311, CssScope);
                    builder.OpenElement(312, "button");
                    builder.AddAttribute(313, "type", "button");
                    builder.AddAttribute(314, "class", "button control success");
                    // Seeds the address with a fixed geolocation. The user then moves it through
                    // the picker.
                    builder.AddAttribute(315, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                        Update(InputModule.ofAddressesExistingLocation(identified.Key, new(
                            MVOption.OfValue(false),
                            MVOption.OfValue(FSharpValueOption<GarteNex.Shared.Geolocation>.NewValueSome(new GarteNex.Shared.Geolocation(41.7375745, 44.7553681))))))));
                    builder.AddAttribute(316, CssScope);
                    builder.AddMarkupContent(317, "<i class=\"fa-solid fa-location-plus\" b-scanu311vd></i>\n                                    ");
                    builder.AddContent(318, Resource.addressShowOnMap);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.OpenElement(319, "button");
                builder.AddAttribute(320, "type", "button");
                builder.AddAttribute(321, "class", "button control error");
                // Removes this address by key. Any pending field input for it is handled by
                // InputModule.update.
                builder.AddAttribute(322, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                    Update(InputModule.ofAddressesExistingRemoved(identified.Key))));
                builder.AddAttribute(323, CssScope);
                builder.AddMarkupContent(324, "<i class=\"fa-solid fa-delete-left\" b-scanu311vd></i>\n                            ");
                builder.AddContent(325, Resource.addressRemove);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(326, "\n\n        ");

            builder.OpenElement(327, "div");
            builder.AddAttribute(328, "class", "controls");
            builder.AddAttribute(329, CssScope);
            builder.AddMarkupContent(330, "<label b-scanu311vd><i class=\"fa-solid fa-asterisk\" aria-hidden=\"true\" b-scanu311vd></i></label>\n            ");
            builder.OpenElement(331, "button");
            builder.AddAttribute(332, "type", "button");
            builder.AddAttribute(333, "class", "button control success");
            // A new address gets a fresh random key and the next order among new addresses,
            // computed from the FormView at the time of the click.
            builder.AddAttribute(334, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                Update(InputModule.ofAddressesAddable(AddressKey.NewAddressKey(Guid.NewGuid()), AddressAddableNextOrder(formView)))));
            builder.AddAttribute(335, "aria-required", "true");
            builder.AddAttribute(336, CssScope);
            builder.AddMarkupContent(337, "<i class=\"fa-solid fa-plus\" aria-hidden=\"true\" b-scanu311vd></i>\n                ");
            builder.AddContent(338, Resource.addressesAdd);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(339, "\n\n\n        ");

            builder.OpenElement(340, "div");
            // The "can-submit" class appears only once the form yields a command request.
            builder.AddAttribute(341, "class", "actions mt-4 " + (formView.CommandRequestOption.IsValueSome ? "can-submit" : string.Empty));
            builder.AddAttribute(342, CssScope);
            builder.OpenElement(343, "button");
            builder.AddAttribute(344, "type", "submit");
            // The save button only gets a "disabled" CSS class. It remains a real submit button,
            // and OnSubmit itself checks for a command request.
            builder.AddAttribute(345, "class", "save " + (formView.IsSubmit || formView.CommandRequestOption.IsValueNone ? "disabled" : ""));
            builder.AddAttribute(346, CssScope);
            if (formView.IsSubmit)
            {
                builder.OpenElement(347, "p");
                builder.AddAttribute(348, CssScope);
                builder.AddContent(349, Resource.pleaseWait);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(350, "span");
                builder.AddAttribute(351, CssScope);
                builder.AddContent(352, Resource.save);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(353, "div");
            builder.AddAttribute(354, CssScope);
            builder.AddContent(355, Resource.pleaseWait);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Task-returning form of UpdateVoid for event callbacks. The work is synchronous, so the
    /// returned task is already completed.
    /// </summary>
    Task Update(Input externalInput)
    {
        UpdateVoid(externalInput);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Recomputes FormView from the current view value plus the accumulated input and the new
    /// input. It does nothing while no view value is available, so input sent before that point is
    /// dropped.
    /// </summary>
    void UpdateVoid(Input externalInput)
    {
        if (!View.Item.TryGetValue(out var okPair))
            return;
        // The form state is rebuilt from the stored input on each call. InputModule.update runs
        // inside that state and returns both the view and the changed state.
        var state = FormInput.State.ofInput(input);
        // The two outputs must be stored together. Keeping a new FormView with the old input would
        // lose the edit on the next update.
        var (formView, state2) = MState.Run(InputModule.update(okPair.Value, externalInput), state);

        FormView = formView;
        input = state2.Input;

        // Flags the component as changed so the new FormView is rendered.
        MarkAsModified();
    }

    /// <summary>
    /// Handles form submit. It relies on FormView being refreshed before the request is read.
    /// </summary>
    async Task OnSubmit()
    {
        // Replays the accumulated input as non-transient, so half-typed fields count as finished
        // before the request is checked. Without this step, a field still being edited could leave
        // the request missing.
        await Update(InputModule.nonTransient(input));

        // Nothing is sent unless there is a view value, a FormView and a command request. A failed
        // check ends the submit silently.
        if (View.Item.TryGetValue(out var okPair)
            && FormView is not null
            && FormView.CommandRequestOption.TryGetValue(out var request))
        {
            // The request is wrapped as an Ok Submit command, paired with the key of the view
            // value, and passed to Send.
            var okCommand = OkCommand.NewSubmit(request);
            FSharpResult<Identified<GarteNex.Shared.Initiator.Key, OkCommand>, ErrorCommand> result =
                FSharpResult<Identified<GarteNex.Shared.Initiator.Key, OkCommand>, ErrorCommand>.NewOk(new Identified<GarteNex.Shared.Initiator.Key, OkCommand>(okPair.Key, okCommand));
            Send(Command.NewCommand(result));
        }
    }
    /// <summary>
    /// Defers to the base comparison. If that comparison throws, the exception is printed and the
    /// view is treated as changed, so rendering continues with the new value.
    /// </summary>
    protected override bool ShouldChangeView(View value)
    {
        try
        {
            var should = base.ShouldChangeView(value);
            return should;
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            return true;
        }
    }
    /// <summary>
    /// Runs when the first view value arrives. It seeds the separate date parts from the stored
    /// birth date, then computes the first FormView.
    /// </summary>
    protected override void OnViewAvailable()
    {
        if (View.Item.TryGetValue(out var okPair)
            && okPair.Value.PMobileUserState.BirthDate.TryGetValue(out var birthDate))
        {
            var dateOnly = birthDate.Item;
            // The ??= operator keeps any part the user has already entered. Only empty parts are
            // filled from the stored date.
            birthDateYear ??= dateOnly.Year;
            birthDateMonth ??= dateOnly.Month;
            birthDateDay ??= dateOnly.Day;
        }

        // An empty input recomputes FormView from the new view value without adding any edit.
        UpdateVoid(InputModule.empty);
    }

    /// <summary>
    /// Refreshes the date parts when the view changes. A part that still equals the old stored date
    /// is replaced by the new stored date, while a part the user changed is kept.
    /// </summary>
    protected override void OnViewChanged(View previousValue)
    {
        // For example, old stored date 1990-05-12 with parts year 1990, month 6, day 12. Year and
        // day match and are cleared, and month 6 is kept. A new stored date of 1991-05-12 then
        // gives 1991, 6, 12.
        if (previousValue.Item.TryGetValue(out var oldOkPair)
            && oldOkPair.Value.PMobileUserState.BirthDate.TryGetValue(out var oldBirth))
        {
            var dateOnly = oldBirth.Item;
            if (birthDateYear == dateOnly.Year)
                birthDateYear = null;
            if (birthDateMonth == dateOnly.Month)
                birthDateMonth = null;
            if (birthDateDay == dateOnly.Day)
                birthDateDay = null;
        }
        // Parts cleared above, or never set, are filled from the new stored date. If the new view
        // has no birth date, they stay null.
        if (View.Item.TryGetValue(out var okPair)
            && okPair.Value.PMobileUserState.BirthDate.TryGetValue(out var birth))
        {
            var dateOnly = birth.Item;
            birthDateYear ??= dateOnly.Year;
            birthDateMonth ??= dateOnly.Month;
            birthDateDay ??= dateOnly.Day;
        }
        // Rebuilds FormView against the changed view value, keeping the accumulated input.
        UpdateVoid(InputModule.empty);
    }

    /// <summary>
    /// Parameter updates also recompute FormView, so the rendered form follows the latest view
    /// value.
    /// </summary>
    protected override void OnParametersSet() =>
        UpdateVoid(InputModule.empty);

    /// <summary>
    /// Unwraps the stored birth date to a DateOnly, or null when there is none.
    /// </summary>
    static DateOnly? ValueOfBirthDate(FSharpValueOption<BirthDate> option) =>
        option.TryGetValue(out var v) ? v.Item : null;
    /// <summary>
    /// Maps date input to birth date input while keeping transience. An empty value stays empty (no
    /// change), a null date becomes "no birth date", and a date becomes Some of that date.
    /// </summary>
    static Input InputOfBirthDate(GarteNex.Platform.Mvu.FormInput<MVOption<DateOnly?>> formInput)
    {
        var transience = formInput.Transience;
        // Two levels of option: the outer one says whether a value was sent at all, and the inner
        // one says whether that value is a date or a cleared birth date.
        var input = formInput.Input.Item.TryGetValue(out var value)
            ? value.HasValue
                ? FSharpValueOption<BirthDate>.NewValueSome(BirthDate.NewBirthDate(value.GetValueOrDefault()))
                : FSharpValueOption<BirthDate>.ValueNone
            : FSharpValueOption<FSharpValueOption<BirthDate>>.ValueNone;
        return InputModule.ofBirthDate(new(transience, MVOption<FSharpValueOption<BirthDate>>.NewMVOption(input)));
    }
    /// <summary>
    /// Converts to a DateTime at midnight for the picker. Null stays null.
    /// </summary>
    static DateTime? OfDateOnly(DateOnly? dateOnly) =>
        dateOnly is null ? null : dateOnly.GetValueOrDefault().ToDateTime(TimeOnly.MinValue);

    /// <summary>
    /// Next order for a new address: the highest order among addresses marked new, plus one. The
    /// appended -1 makes an empty list give 0. For example, new addresses with orders 0 and 2 give
    /// 3.
    /// </summary>
    int AddressAddableNextOrder(FormView formView) =>
        formView.Addresses
        .Where(pair =>
            pair.Value.IsValueSome
            && pair.Value.Value is { IsNew: true })
        .Select(pair =>
            pair.Value.Value.Order)
        .Append(-1)
        .Max() + 1;

    #region Thin wrappers
    /// <summary>
    /// Binder for typing: each value is sent with transience true, meaning the field is still being
    /// edited.
    /// </summary>
    Func<T, Task> Inputs<T>(Func<GarteNex.Platform.Mvu.FormInput<MVOption<T>>, Input> inputSelector)
        => value =>
            Update(inputSelector(new(MVOption.OfValue(true), MVOption.OfValue(value))));

    Func<T, Task> Inputs<TKey, T>(TKey key, Func<TKey, GarteNex.Platform.Mvu.FormInput<MVOption<T>>, Input> inputSelector)
        => value =>
            Update(inputSelector(key, new(MVOption.OfValue(true), MVOption.OfValue(value))));

    /// <summary>
    /// Sends one value immediately as a non-transient change. It is used where the value is known
    /// at render time, such as a radio option.
    /// </summary>
    Task Change<T>(T value, Func<GarteNex.Platform.Mvu.FormInput<MVOption<T>>, Input> inputSelector)
        => Update(inputSelector(new(MVOption.OfValue(false), MVOption.OfValue(value))));

    /// <summary>
    /// Binder for committed changes: each value is sent with transience false.
    /// </summary>
    Func<T, Task> Changes<T>(Func<GarteNex.Platform.Mvu.FormInput<MVOption<T>>, Input> inputSelector)
        => value =>
            Update(inputSelector(new(MVOption.OfValue(false), MVOption.OfValue(value))));

    Func<T, Task> Changes<TKey, T>(TKey key, Func<TKey, GarteNex.Platform.Mvu.FormInput<MVOption<T>>, Input> inputSelector)
        => value =>
            Update(inputSelector(key, new(MVOption.OfValue(false), MVOption.OfValue(value))));

    /// <summary>
    /// Blur handler: sends transience false with no value, which marks the field as completed while
    /// leaving its content unchanged.
    /// </summary>
    Func<Task> Completes<T>(Func<GarteNex.Platform.Mvu.FormInput<MVOption<T>>, Input> inputSelector)
        => () =>
            Update(inputSelector(new(MVOption.OfValue(false), MVOption.Empty<T>())));

    Func<Task> Completes<TKey, T>(TKey key, Func<TKey, GarteNex.Platform.Mvu.FormInput<MVOption<T>>, Input> inputSelector)
        => () =>
            Update(inputSelector(key, new(MVOption.OfValue(false), MVOption.Empty<T>())));
    #endregion

    /// <summary>
    /// Sets one date part through updateAction, then tries to build a full date. Missing parts are
    /// taken from the birth date captured at render time.
    /// </summary>
    Action<int?> UpdateBirthDateComponent(FSharpValueOption<BirthDate> birthDateOption, Action<int?> updateAction) => value =>
    {
        updateAction(value);

        var input = InputModule.empty;
        // The user-entered parts win over the stored date. For example, year 2001 typed against
        // stored 1990-05-12 gives 2001-05-12.
        DateOnly? dateOnly = birthDateOption.TryGetValue(out var v) ? v.Item : null;
        var year = birthDateYear ?? dateOnly?.Year;
        var month = birthDateMonth ?? dateOnly?.Month;
        var day = birthDateDay ?? dateOnly?.Day;
        // A date is built only when all three parts are known. Otherwise an empty input is sent,
        // which only recomputes the form.
        if (year is int y && month is int m && day is int d)
        {
            try
            {
                // Invalid combinations such as month 2, day 30 make the DateOnly constructor throw
                // ArgumentOutOfRangeException. The catch leaves the input empty, so the stored
                // birth date is not changed.
                var newDate = new DateOnly(year: y, month: m, day: d);
                var birthDate = BirthDate.NewBirthDate(newDate);
                input = InputModule.ofBirthDate(new(
                    MVOption.OfValue(false),
                    MVOption.OfValue(
                        FSharpValueOption<BirthDate>.NewValueSome(birthDate))));
            }
            catch (ArgumentOutOfRangeException) { }
        }

        // Update runs in every case, so the view is recomputed even when no date was produced.
        Update(input);
    };

    /// <summary>
    /// Adapts a select's position into that option's key, keeping transience. An empty input stays
    /// empty instead of being resolved to a position.
    /// </summary>
    Func<int, Task> ChangesOption<TKey, TValue, TError, TItem>(Func<GarteNex.Platform.Mvu.FormInput<MVOption<TKey>>, Input> inputSelector, FormChoiceEntry<TKey, TValue, TError, TItem> entry)
        => Changes<int>(formInput =>
            inputSelector(new(
                transience: formInput.Transience,
                input:
                    MVOption<TKey>.NewMVOption(
                        formInput.Input.Item.TryGetValue(out var value)
                            ? FSharpValueOption<TKey>.NewValueSome(OptionAt(entry, value))
                            : FSharpValueOption<TKey>.ValueNone))));

    /// <summary>
    /// Keyed version for fields that belong to one address. The address key is passed through to
    /// the input selector unchanged.
    /// </summary>
    Func<int, Task> ChangesOption<TKey0, TKey, TValue, TError, TItem>(TKey0 key, Func<TKey0, GarteNex.Platform.Mvu.FormInput<MVOption<TKey>>, Input> inputSelector, FormChoiceEntry<TKey, TValue, TError, TItem> entry)
        => Changes<int>(formInput =>
            inputSelector(key, new(
                transience: formInput.Transience,
                input:
                    MVOption<TKey>.NewMVOption(
                        formInput.Input.Item.TryGetValue(out var value)
                            ? FSharpValueOption<TKey>.NewValueSome(OptionAt(entry, value))
                            : FSharpValueOption<TKey>.ValueNone))));

    /// <summary>
    /// Lists the options in display order, before, then selected, then after, numbered from 0.
    /// OptionAt reverses this numbering.
    /// </summary>
    static IEnumerable<KeyValuePair<int, TKey>> Options<TKey, TValue, TError, TItem>(FormChoiceEntry<TKey, TValue, TError, TItem> entry)
    {
        var index = 0;
        foreach (var before in entry.OptionsBefore)
            yield return new(index++, before.Key);
        yield return new(index++, entry.OptionSelected.Key);
        foreach (var after in entry.OptionsAfter)
            yield return new(index++, after.Key);
    }

    /// <summary>
    /// Position 0 to OptionsBefore.Length - 1 is in OptionsBefore. The next position is the
    /// selected option, and the rest index OptionsAfter.
    /// </summary>
    static TKey OptionAt<TKey, TValue, TError, TItem>(FormChoiceEntry<TKey, TValue, TError, TItem> entry, int index)
    {
        if (index < entry.OptionsBefore.Length)
            return entry.OptionsBefore.ElementAt(index).Key;
        index -= entry.OptionsBefore.Length;
        // For example, with 2 options before, position 2 is the selected option and position 4 is
        // OptionsAfter element 1. A position past the end makes ElementAt throw.
        return (index == 0 ? entry.OptionSelected : entry.OptionsAfter.ElementAt(--index)).Key;
    }

    /// <summary>
    /// These overloads extract the validation result from each entry kind and share the conversion
    /// below.
    /// </summary>
    static FSharpList<TError> Errors<TValue, TError, TItem>(FormValueEntry<TValue, TError, TItem> entry) => Errors(entry.ValidationResult);
    static FSharpList<TError> Errors<TKey, TValue, TError, TItem>(FormChoiceEntry<TKey, TValue, TError, TItem> entry) => Errors(entry.ValidationResult);
    static FSharpList<TError> Errors<TKey, TValue, TError, TItem>(FormMultiChoiceEntry<TKey, TValue, TError, TItem> entry) => Errors(entry.ValidationResult);
    /// <summary>
    /// Returns the errors of a failed validation, or an empty list when validation passed, so
    /// callers only check IsEmpty.
    /// </summary>
    static FSharpList<TError> Errors<TError, TValue>(ValidationResult<TError, TValue> validationResult)
    {
        var result = GarteNex.Platform.Domain.ValidationResult.ResultOf(validationResult);
        return result.IsError
            ? result.ErrorValue
            : FSharpList<TError>.Empty;
    }
}
