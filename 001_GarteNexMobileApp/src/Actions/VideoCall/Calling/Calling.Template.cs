/*
 * Renders the calling progress screen. A header shows a spinner, the current step number and its
 * localized label. Below it, a row of Step components covers the past, current and future steps,
 * followed by two buttons that send HangUp and Skip to the parent through Send. Everything is
 * derived from View on each render.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions.VideoCall.Calling
{
    public class Calling<TArg> :
        PureComponentBase<TArg, View, Command>
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "wrapper");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "current-step");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "index");
            __builder.SetKey("index");
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "spinner");
            __builder.SetKey("spinner");
            __builder.CloseElement();
            __builder.OpenElement(13, "div");
            __builder.AddAttribute(14, "class", "number");
            // The current step number is the count of past steps plus one, so two past steps
            // display "3".
            __builder.AddContent(16, View.PastSteps.Length + 1);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "label");
            // The label is a resource key; a key with no matching resource yields null and an
            // empty label.
            __builder.AddContent(21, Resource.ResourceManager.GetString(View.CurrentStep.Label));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "class", "steps");

            // The index keeps counting across all three groups. With two past steps and three
            // future ones, the past steps are 1–2, the current step is 3 and the future steps are
            // 4–6, so the "step-n" keys stay unique.
            var index = 1;

            foreach (var ps in View.PastSteps)
            {
                // Only failed and completed states get a class; a skipped, missing or any other
                // state draws the step unstyled.
                var cssClass = ps.State switch
                {
                    null => string.Empty,
                    { IsSkipped: true } => string.Empty,
                    { IsFailed: true } => "failed",
                    { IsCompleted: true } => "done",
                    _ => string.Empty
                };

                __builder.OpenComponent<Actions.Step>(26);
                __builder.AddAttribute(27, "CssClass", cssClass);
                __builder.AddAttribute(28, "Index", index);
                __builder.SetKey($"step-{index}");
                __builder.CloseComponent();

                index++;
            }

            // current
            __builder.OpenComponent<Actions.Step>(29);
            __builder.AddAttribute(30, "CssClass", "current");
            __builder.AddAttribute(31, "Index", index);
            __builder.SetKey($"step-{index}");
            __builder.CloseComponent();

            index++;

            // Future steps receive only an Index and no CssClass attribute.
            foreach (var fs in View.FutureSteps)
            {
                __builder.OpenComponent<Actions.Step>(32);
                __builder.AddAttribute(33, "Index", index);
                __builder.SetKey($"step-{index}");
                __builder.CloseComponent();

                index++;
            }

            __builder.CloseElement();
            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "class", "actions");
            __builder.OpenElement(38, "button");
            __builder.AddAttribute(39, "type", "button");
            __builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Send(Command.HangUp)));
            __builder.AddContent(42, Resource.abort);
            __builder.CloseElement();
            __builder.OpenElement(44, "button");
            __builder.AddAttribute(45, "type", "button");
            __builder.AddAttribute(46, "class", "secondary");
            __builder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Send(Command.Skip)));
            // The skip button is disabled whenever View.CanSkip is false; the hang-up button has
            // no such condition.
            __builder.AddAttribute(48, "disabled", !View.CanSkip);
            __builder.AddContent(50, Resource.skip);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
