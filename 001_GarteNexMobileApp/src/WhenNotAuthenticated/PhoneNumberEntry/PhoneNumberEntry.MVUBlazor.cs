/*
 * Renders the phone-number form. The digits the user types live in a private field, not in View,
 * and are checked locally before anything is sent. On submit, OnSubmit checks IsInvalid and then
 * sends Command.NewSubmit with the raw digits. View.Status tells whether a submission is in
 * flight; while it is Submit, the input and the button are disabled. Each keystroke updates the
 * field, so validity and the button state are worked out again on the next render.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry;

using System;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Client.Resources;
using GarteNex.Mobile.App.Shared.Authentication;
using GarteNex.Platform.Mvu;

public class PhoneNumberEntry<TArg> : PureComponentBase<TArg, View, Command>
{
    private readonly String phoneNumberId = $"phoneNumber-{Guid.NewGuid()}";

    /// <summary>
    /// Starts empty, which IsInvalid treats as invalid, so the submit button starts disabled.
    /// </summary>
    private String phoneNumberString = String.Empty;

    private String PhoneNumberString
    {
        get => this.phoneNumberString;
        // Every write, including each one from the oninput binder, also calls MarkAsModified.
        set
        {
            this.phoneNumberString = value;
            this.MarkAsModified();
        }
    }

    /// <summary>
    /// Valid only when the text is not blank, is exactly 9 characters long and is all digits. For
    /// example, 599123456 passes, 59912345 fails on length, and 59912345a fails the digit test. A
    /// null value makes the left operand true, so the digit check is never reached. Char.IsDigit
    /// accepts any Unicode decimal digit, not only 0-9.
    /// </summary>
    private Boolean IsInvalid =>
        !(!String.IsNullOrWhiteSpace(this.PhoneNumberString) &&
          this.PhoneNumberString.Length == 9) ||
        !this.PhoneNumberString.All(Char.IsDigit);

    /// <summary>
    /// Runs the validity check again, so a submit event with invalid text sends nothing. The input
    /// is dropped without any message.
    /// </summary>
    private void OnSubmit()
    {
        if (this.IsInvalid)
        {
            return;
        }

        base.Send(Command.NewSubmit(this.PhoneNumberString));
    }
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        Boolean submitting;
       
        {
            // Input means no request is in flight and Submit means one is pending. Any other case
            // throws while rendering.
            switch (this.View.Status)
            {
                case CommandStatus<Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, String>.Input { Item: var input }:
                    submitting = false;
                    break;
    
                case CommandStatus<Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, String>.Submit { Item: var submit }:
                    submitting = true;
                    break;
    
                default:
                    throw new NotImplementedException($"Unknown union case {this.View.Status}.");
            };
        }
        __builder.OpenElement(0, "form");
        __builder.AddAttribute(1, "onsubmit", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.EventArgs>((object)this, (global::System.Action)(() => this.OnSubmit())));
        __builder.AddAttribute(2, "disabled", this.IsInvalid || submitting);
        __builder.OpenElement(3, "label");
        // The label's for value "tel" matches the input's id "tel", which links the title to the
        // field.
        __builder.AddAttribute(4, "for", "tel");
        __builder.AddAttribute(5, "class", "title");
        __builder.AddContent(6, GarteNex.Mobile.App.Client.Resources.Resource.phoneNumberTitle);
        __builder.CloseElement();
        __builder.AddMarkupContent(7, "\n    ");
        __builder.OpenElement(8, "p");
        __builder.AddAttribute(9, "class", "description");
        __builder.AddContent(10, GarteNex.Mobile.App.Client.Resources.Resource.phoneNumberDescription);
        __builder.CloseElement();
        __builder.AddMarkupContent(11, "\n    ");
        __builder.OpenElement(12, "div");
        __builder.AddAttribute(13, "class", "number-input");
        // The fixed prefix is only for display and is hidden from screen readers. It is not added
        // to the string that is sent.
        __builder.AddMarkupContent(14, "<span aria-hidden=\"true\">+995</span>\n        ");
        __builder.OpenElement(15, "input");
        __builder.AddAttribute(16, "type", "tel");
        __builder.AddAttribute(17, "id", "tel");
        __builder.AddAttribute(18, "size", "14");
        __builder.AddAttribute(19, "disabled", submitting);
        __builder.AddAttribute(20, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(this.PhoneNumberString));
        // Binding on oninput writes PhoneNumberString on every keystroke rather than when the
        // field loses focus, and uses the invariant culture.
        __builder.AddAttribute(21, "oninput", global::Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => this.PhoneNumberString = __value, this.PhoneNumberString, global::System.Globalization.CultureInfo.InvariantCulture));
        __builder.SetUpdatesAttributeName("value");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(22, "\n    ");
        __builder.OpenElement(23, "button");
        __builder.AddAttribute(24, "type", "submit");
        __builder.AddAttribute(25, "class", "submit-btn");
        // Same condition as on the form: invalid text or a pending request disables the submit
        // button.
        __builder.AddAttribute(26, "disabled", this.IsInvalid || submitting);
        __builder.AddContent(27, GarteNex.Mobile.App.Client.Resources.Resource.confirm);
        __builder.CloseElement();
        __builder.AddMarkupContent(28, "\n    ");
        __builder.OpenElement(29, "p");
        __builder.AddAttribute(30, "class", "info");
        __builder.AddContent(31, GarteNex.Mobile.App.Client.Resources.Resource.extraInformationLabel);
        __builder.CloseElement();
        __builder.CloseElement();
   }
}
