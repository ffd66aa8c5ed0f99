/*
 * Renders a hand-built dropdown select. A focusable wrapper holds a clickable container with the
 * label and the selected name, an options list filled only while open, and any validation errors;
 * a full-screen backdrop follows while open. Items come as key/name tuples, and LocalItems is the
 * view of them that gets rendered. LocalItems is reset to Items on each parameter set and on
 * close, and narrowed by the optional filter. Choosing an option updates Value and Name locally,
 * closes the list and forwards the key through OnInput. A JS module imported after the first
 * render is called on open with the two captured elements.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Linq;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Client.Shared.Forms;

public class CustomSelect<TKey, TName, TError, TItem> : ComponentBase
{
    /// <summary>
    /// Stays null until the first-render import returns; OnClick skips the JS call while it is
    /// null.
    /// </summary>
    private IJSObjectReference module;
    public bool IsOpen { get; set; }

    /// <summary>
    /// Text shown in the container; if Value matches no item, it keeps whatever it held before.
    /// </summary>
    public string Name { get; set; }

    [Parameter]
    public IEnumerable<Tuple<TKey, TName>> Items { get; set; }

    public IEnumerable<Tuple<TKey, TName>> LocalItems { get; set; }

    [Parameter]
    public string Value
    {
        get { return _value; }
        set
        {
            _value = value;

            if (Items != null)
            {
                // Keys are compared as strings, so key 5 matches "5". SingleOrDefault throws if
                // two items share the same key string.
                var item = Items.SingleOrDefault(i => i.Item1.ToString() == value);

                if (item != null)
                {
                    Name = item.Item2.ToString();
                }
            }
        }
    }

    [Parameter]
    public string Label { get; set; }

    [Parameter]
    public bool? Disabled { get; set; }

    [Parameter]
    public string Class { get; set; }

    [Parameter]
    public EventCallback<ChangeEventArgs> OnInput { get; set; }

    [Parameter]
    public EventCallback OnBlur { get; set; }

    [Parameter]
    public ValidationResult<TError, TItem> Validation { get; set; }

    [Inject]
    private IJSRuntime JS { get; set; } = null;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "custom-select");
        builder.AddAttribute(2, "tabindex", "0");
        builder.AddAttribute(3, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, OnSelectBlur));
        builder.AddAttribute(4, "b-8rd2chx285");

        // The same result drives the container's CSS class and the error list further down.
        var result = ValidationResult.ResultOf<TError, TItem>(Validation);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "disabled", Disabled);
        // Example: open, invalid, with a label gives "select-container opened invalid " with
        // trailing spaces from the empty parts.
        builder.AddAttribute(7, "class", "select-container " + (IsOpen ? "opened" : "") + " " + ResultCssClass(result) + " " + (string.IsNullOrEmpty(Label) ? "no-label" : ""));
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));
        // An empty Value or "0" renders no value attribute, so "0" counts as no selection; the li
        // class check below follows the same rule.
        builder.AddAttribute(9, "value", string.IsNullOrEmpty(Value) || Value == "0" ? null : Value);
        builder.AddAttribute(10, "b-8rd2chx285");
        builder.AddElementReferenceCapture(11, reference => select = reference);

        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(12, "span");
            builder.AddAttribute(13, "class", "label");
            builder.AddAttribute(14, "b-8rd2chx285");
            builder.AddContent(15, Label);
            builder.CloseElement();
        }

        builder.OpenElement(16, "p");
        builder.AddAttribute(17, "class", "name");
        builder.AddAttribute(18, "b-8rd2chx285");
        builder.AddContent(19, Name);
        builder.CloseElement();
        builder.AddMarkupContent(20, "\n        ");
        builder.AddMarkupContent(21, "<div class=\"suffix\" b-8rd2chx285><i class=\"fas fa-angle-down\" b-8rd2chx285></i></div>");
        builder.CloseElement();

        builder.AddMarkupContent(22, "\n        ");
        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "dropdown");
        builder.AddAttribute(25, "b-8rd2chx285");
        // The dropdown div is always rendered, even when closed, so this reference is valid for
        // the JS open call.
        builder.AddElementReferenceCapture(26, reference => dropdown = reference);

        if (IsOpen)
        {
            if (HasFilter)
            {
                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "filter-container");
                builder.AddAttribute(29, "b-8rd2chx285");
                builder.OpenElement(30, "input");
                builder.AddAttribute(31, "type", "text");
                builder.AddAttribute(32, "class", "filter");
                builder.AddAttribute(33, "placeholder", "ფილტრი");
                builder.AddAttribute(34, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnFilterInput));
                builder.AddAttribute(35, "b-8rd2chx285");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(36, "ul");
            builder.AddAttribute(37, "class", "options");
            builder.AddAttribute(38, "b-8rd2chx285");

            if (LocalItems != null)
            {
                foreach (var item in LocalItems)
                {
                    var key = item.Item1.ToString();

                    builder.OpenElement(39, "li");
                    builder.AddAttribute(40, "value", item.Item1);
                    builder.AddAttribute(41, "class", key != "0" && key == Value ? "selected" : "");
                    // Each foreach iteration has its own item variable, so every li selects its
                    // own tuple.
                    builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSelectOption(item)));
                    builder.AddEventPreventDefaultAttribute(43, "onclick", true);
                    builder.AddAttribute(44, "b-8rd2chx285");
                    builder.AddContent(45, item.Item2);
                    builder.CloseElement();
                }
            }

            builder.CloseElement();
        }

        builder.CloseElement();

        // One li per error, with text from ErrorText.
        if (result.IsError)
        {
            builder.OpenElement(46, "ul");
            builder.AddAttribute(47, "class", "invalid-feedback");
            builder.AddAttribute(48, "b-8rd2chx285");

            foreach (var error in result.ErrorValue)
            {
                builder.OpenElement(49, "li");
                builder.AddAttribute(50, "b-8rd2chx285");
                builder.AddContent(51, ErrorText(error));
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.CloseElement();

        // The backdrop sits outside the wrapper; clicking it closes the list without choosing
        // anything.
        if (IsOpen)
        {
            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "select-backdrop");
            builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDropdown));
            builder.AddAttribute(55, "b-8rd2chx285");
            builder.CloseElement();
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            module = await JS.InvokeAsync<IJSObjectReference>("import", "/_content/GarteNex.Mobile.App.Client/js/components/custom-select.js").ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Every parameter update drops any active filter.
    /// </summary>
    protected override void OnParametersSet()
    {
        LocalItems = Items;
    }

    public async Task OnSelectOption(Tuple<TKey, TName> item)
    {
        // The list still ends up closed, because OnSelectInput calls CloseDropdown.
        IsOpen = !IsOpen;
        Value = item.Item1.ToString();
        Name = item.Item2.ToString();

        // Passes the original key object, not its string form.
        await OnSelectInput(new ChangeEventArgs { Value = item.Item1 });
    }

    public async Task OnClick()
    {
        // The flag is set before the JS call, so the list renders on the re-render after this
        // handler.
        IsOpen = true;

        if (module != null)
        {
            await module.InvokeVoidAsync("open", select, dropdown);
        }
    }

    public async Task OnSelectInput(ChangeEventArgs args)
    {
        // Closing first also restores LocalItems to the unfiltered Items.
        CloseDropdown();
        await OnInput.InvokeAsync(args);
    }


    protected async Task OnSelectBlur()
    {
        await OnBlur.InvokeAsync();
    }


    protected void OnFilterInput(ChangeEventArgs args)
    {
        // Culture-sensitive, case-sensitive prefix match: "Ab" keeps "Abc" and drops "abc". Items
        // with non-string names, or a non-string filter value, are kept. A null Items gives null.
        LocalItems = Items?.Where(item =>
        {
            if (item.Item2 is string itemName && args.Value is string filterValue)
            {
                return itemName.StartsWith(filterValue);
            }
            return true;
        });
    }

    public void CloseDropdown()
    {
        IsOpen = false;
        LocalItems = Items;
    }

    [Parameter]
    public bool HasFilter { get; set; } = false;

    /// <summary>
    /// The default uses ToString, so a null error yields null text.
    /// </summary>
    [Parameter]
    public Func<TError, string> ErrorText { get; set; } = error => error?.ToString();

    private string _value;

    public ElementReference select;

    public ElementReference dropdown;

    public static string ResultCssClass(FSharpResult<TItem, FSharpList<TError>> result)
    {
        // An error result with an empty list gets no "invalid" class, though the empty error list
        // still renders.
        return result.IsError && result.ErrorValue.Any() ? "invalid" : string.Empty;
    }
}
