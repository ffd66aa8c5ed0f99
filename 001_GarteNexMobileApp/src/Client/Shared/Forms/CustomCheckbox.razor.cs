/*
 * Checkbox form field that asks for confirmation before it changes: a checkbox click only opens a
 * dialog. Picking a value in the dialog closes it. When TValue is bool, it then sends the negated
 * value through OnInput. Any other value type closes the dialog without raising anything.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using GarteNex.Platform.Mvu;
using Microsoft.JSInterop;
using Microsoft.FSharp.Core;
using System.Threading.Tasks;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Client.Shared.Forms;

public partial class CustomCheckbox<TError, TItem, TValue> : ComponentBase
{
    [Parameter]
    public string Label { get; set; }

    [Parameter]
    public string Class { get; set; }

    [Parameter]
    public bool? Disabled { get; set; }

    [Parameter]
    public FormValueEntry<TError, TItem, TValue> Entry { get; set; }

    [Parameter]
    public EventCallback<bool> OnInput { get; set; }

    [Inject]
    private IJSRuntime JS { get; set; } = null;

    bool isConfirmationOpened = false;

    protected void OnCheckBoxClick()
    {
        isConfirmationOpened = true;
    }

    void CloseDialog() => isConfirmationOpened = false;

    protected Task OnClick(TValue value)
    {
        isConfirmationOpened = false;

        if (typeof(TValue) == typeof(bool))
        {
            var booleanValue = System.Convert.ToBoolean(value);
            // Sends the flipped value, so a current true reports false.
            return OnInput.InvokeAsync(!booleanValue);
        }

        return Task.CompletedTask;
    }
}
