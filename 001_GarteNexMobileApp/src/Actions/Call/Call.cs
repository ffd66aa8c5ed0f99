/*
 * Renders the progress of a stepped call from View: a spinner with the current step's number and
 * localized label, a row of Step components, and buttons that send HangUp or Skip. Step indexes
 * are 1-based and run on without gaps through past, current and future steps. Past steps get a CSS
 * class from their state, the current one "current", and future ones none.
 */
using System;
using Microsoft.AspNetCore.Components;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App;

namespace GarteNex.Mobile.App.Actions.Call;

public class Call<TArg> : PureComponentBase<TArg, View, Command>
    where TArg : Panel<TArg, View, Command>
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "wrapper");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "current-step");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "index");
        // Keyed elements are matched by key rather than position, so the index block and spinner
        // are kept instead of recreated when surrounding frames change.
        __builder.SetKey("index");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "spinner");
        __builder.SetKey("spinner");
        __builder.CloseElement();
        __builder.AddMarkupContent(8, "\n            ");
        __builder.OpenElement(9, "div");
        __builder.AddAttribute(10, "class", "number");
        // Past steps plus one; for example, two completed steps display 3.
        __builder.AddContent(11, View.PastSteps.Length + 1);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(12, "\n        ");
        __builder.OpenElement(13, "div");
        __builder.AddAttribute(14, "class", "label");
        // Label is a resource key looked up in the current UI culture; GetString yields null for
        // an unknown key, which renders as empty text.
        __builder.AddContent(15, Resource.ResourceManager.GetString(View.CurrentStep.Label));
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(16, "\n    ");
        __builder.OpenElement(17, "div");
        __builder.AddAttribute(18, "class", "steps");

        // One counter runs through all three groups: with 2 past and 3 future steps, the indexes
        // are 1 and 2, then 3 for the current step, then 4, 5 and 6.
        var index = 1;
        foreach(var step in View.PastSteps)
        {
            // Arm order matters: a skipped step gets no class even if it is also failed or
            // completed, and failed wins over completed.
            var cssClass = step.State switch
            {
                { IsSkipped: true } => string.Empty,
                { IsFailed: true } => "failed",
                { IsCompleted: true } => "done",
                _ => string.Empty
            };
            __builder.OpenComponent<global::GarteNex.Mobile.App.Actions.Step>(19);
            __builder.AddAttribute(20, "CssClass", cssClass);
            __builder.AddAttribute(21, "Index", index);
            // Index-based keys are unique across the three groups, which keeps repeated sequence
            // numbers inside a loop distinguishable.
            __builder.SetKey($"step-{index}");
            __builder.CloseComponent();
            index++;
        }

        __builder.OpenComponent<global::GarteNex.Mobile.App.Actions.Step>(22);
        __builder.AddAttribute(23, "CssClass", "current");
        __builder.AddAttribute(24, "Index", index);
        __builder.SetKey($"step-{index}");
        __builder.CloseComponent();
        index++;

        // Future steps receive only an Index, so they render without any state class.
        foreach(var step in View.FutureSteps)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Actions.Step>(25);
            __builder.AddAttribute(26, "Index", index);
            __builder.SetKey($"step-{index}");
            __builder.CloseComponent();
            index++;
        }

        __builder.CloseElement();
        __builder.AddMarkupContent(27, "\n    ");
        __builder.OpenElement(28, "div");
        __builder.AddAttribute(29, "class", "actions");
        __builder.OpenElement(30, "button");
        __builder.AddAttribute(31, "type", "button");
        __builder.AddAttribute(32, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(() => Send(Command.HangUp))));
        __builder.AddContent(33, Resource.abort);
        __builder.CloseElement();
        __builder.AddMarkupContent(34, "\n        ");
        __builder.OpenElement(35, "button");
        __builder.AddAttribute(36, "type", "button");
        __builder.AddAttribute(37, "class", "secondary");
        __builder.AddAttribute(38, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(() => Send(Command.Skip))));
        // The button is disabled whenever View.CanSkip is false; a false boolean attribute is left
        // out of the element.
        __builder.AddAttribute(39, "disabled", !View.CanSkip);
        __builder.AddContent(40, Resource.skip);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
