/*
 * Renders the code-entry step: the phone number from View shown with spaces, a clear button, a
 * form for the received code and a resend button. The code the user types lives in a private field
 * and is wrapped as a VerificationToken when the form is submitted. Clear and Refresh are sent
 * with no data. Formatted builds the display string in one allocation by working out its exact
 * length first.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;

using System;
using System.Buffers;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using PhoneNumber = GarteNex.Shared.PhoneNumber;

public class VerificationCodeEntry<TArg> : PureComponentBase<TArg, View, Command>
{
    private readonly String verificationCodeId = $"verificationCode-{Guid.NewGuid()}";

    /// <summary>
    /// Holds the typed code between renders. It is not part of View, so a new component instance
    /// starts with an empty code.
    /// </summary>
    private String verificationCode = String.Empty;

    private String VerificationCode
    {
        get => this.verificationCode;

        // Each write also calls MarkAsModified, and the onchange binder writes through this
        // setter.
        set
        {
            this.verificationCode = value;
            this.MarkAsModified();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "verification");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "phone-number");
        __builder.AddMarkupContent(4, @"<i class=""fa fa-duotone fa-phone"" aria-hidden=""true""></i>
        ");
        __builder.OpenElement(5, "strong");
        // Shows the phone number formatted, for example +599 123 456, without changing the value
        // kept in View.
        __builder.AddContent(6, VerificationCodeEntry<TArg>.Formatted(this.View.PhoneNumber));
        __builder.CloseElement();
        __builder.AddMarkupContent(7, "\n        ");
        __builder.OpenElement(8, "button");
        __builder.AddAttribute(9, "class", "link");
        __builder.AddAttribute(10, "type", "button");
        // Clear is sent with no data.
        __builder.AddAttribute(11, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, () => base.Send(global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command.Clear)));
        __builder.AddAttribute(12, "aria-label", GarteNex.Mobile.App.Client.Resources.Resource.clearPhoneNumber);
        __builder.AddMarkupContent(13, @"<i class=""fa fa-duotone fa-delete-left""></i>");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(14, "\n    ");
        __builder.OpenElement(15, "p");
        __builder.AddAttribute(16, "aria-hidden", "true");
        __builder.AddAttribute(17, "class", "title");
        __builder.AddContent(18, GarteNex.Mobile.App.Client.Resources.Resource.accessCodeTitle);
        __builder.CloseElement();
        __builder.AddMarkupContent(19, "\n    ");
        __builder.OpenElement(20, "form");
        // Submit wraps the current VerificationCode in a VerificationToken and sends it. This
        // component does no length or digit check first.
        __builder.AddAttribute(21, "onsubmit", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.EventArgs>((object)this, (global::System.Action)(() => base.Send(Command.NewSubmit(MobileUserSession.VerificationToken.NewVerificationToken(this.VerificationCode))))));
        __builder.OpenElement(22, "input");
        __builder.AddAttribute(23, "type", "text");
        // pattern, inputmode and autocomplete ask the browser for a numeric one-time code. The C#
        // code itself never checks the value.
        __builder.AddAttribute(24, "pattern", "\\d*");
        __builder.AddAttribute(25, "inputmode", "numeric");
        __builder.AddAttribute(26, "autocomplete", "one-time-code");
        __builder.AddAttribute(27, "aria-label", ">" + GarteNex.Mobile.App.Client.Resources.Resource.accessCodeTitle);
        __builder.AddAttribute(28, "value", global::Microsoft.AspNetCore.Components.BindConverter.FormatValue(this.VerificationCode));
        // Bound on onchange, so VerificationCode is updated when the field's change event fires,
        // not on every keystroke as in the phone-number form.
        __builder.AddAttribute(29, "onchange", global::Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => this.VerificationCode = __value, this.VerificationCode, global::System.Globalization.CultureInfo.InvariantCulture));
        __builder.SetUpdatesAttributeName("value");
        __builder.CloseElement();
        __builder.AddMarkupContent(30, "\n        ");
        __builder.OpenElement(31, "button");
        __builder.AddAttribute(32, "class", "submit-btn");
        __builder.AddAttribute(33, "type", "submit");
        __builder.AddContent(34, GarteNex.Mobile.App.Client.Resources.Resource.activation);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(35, "\n    ");
        __builder.OpenElement(36, "button");
        __builder.AddAttribute(37, "class", "link");
        __builder.AddAttribute(38, "type", "button");
        // The button showing the resend text sends Refresh with no data.
        __builder.AddAttribute(39, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, () => base.Send(Command.Refresh)));
        __builder.AddContent(40, GarteNex.Mobile.App.Client.Resources.Resource.resend);
        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// Adds a leading '+' and puts a space before the digits at index 3 and 6. The length is 1,
    /// plus the digit count, plus one space once there are more than 3 digits and two once there
    /// are more than 6, which is exactly what the loop writes. For example, 599123456 gives 1+9+2 =
    /// 12 characters, "+599 123 456". 59912 gives 1+5+1 = 7, "+599 12", and 123 gives "+123".
    /// </summary>
    private static String Formatted(PhoneNumber phoneNumber)
    {
        const Char space = ' ';

        var inputPhoneNumber = phoneNumber.Item;

        var length = 1                                                              // +
                     + inputPhoneNumber.Length                                      // Phone number
                     + (inputPhoneNumber.Length > 6 ? 2 : inputPhoneNumber.Length > 3 ? 1 : 0);         // Spaces

        var formattedPhoneNumber = String.Create(length, (inputPhoneNumber, length), (span, arg) =>
        {
            span[0] = '+';
            // j starts one ahead of i because of the '+'. The extra j++ at each space keeps it
            // ahead by the number of spaces written so far.
            for (int i = 0, j = 1; i < arg.inputPhoneNumber.Length; i++, j++)
            {
                switch (i)
                {
                    case 3:
                    case 6:
                        span[j] = space;
                        j++;
                        break;
                }

                span[j] = arg.inputPhoneNumber[i];
            }
        });

        return formattedPhoneNumber;
    }
}
