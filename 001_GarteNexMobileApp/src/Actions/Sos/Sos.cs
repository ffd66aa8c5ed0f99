/*
 * Shows the progress of an SOS sequence: a spinner with the current step's number and label, a
 * numbered row of past, current and future steps, and an abort button. The current number is the
 * count of past steps plus one. The row numbers steps in order starting from 1. For example, 2
 * past steps and 3 future steps show "3" and render Step components 1 to 6, with step 3 marked
 * "current". Abort sends Command.Cancel.
 */
using Microsoft.AspNetCore.Components.Web;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Actions.Sos;

#nullable enable

namespace GarteNex.Mobile.App.Actions.Sos
{
    public class Sos<TArg> : PureComponentBase<TArg, View, Command>
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "wrapper");
            __builder.AddAttribute(2, "b-vo25xodp1v");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "current-step");
            __builder.AddAttribute(5, "b-vo25xodp1v");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "index");
            __builder.AddAttribute(8, "b-vo25xodp1v");
            // The keys let the diff keep the same index and spinner elements across re-renders
            // instead of recreating them.
            __builder.SetKey("index");
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "spinner");
            __builder.AddAttribute(11, "b-vo25xodp1v");
            __builder.SetKey("spinner");
            __builder.CloseElement();
            __builder.AddMarkupContent(12, "\n            ");
            __builder.OpenElement(13, "div");
            __builder.AddAttribute(14, "class", "number");
            __builder.AddAttribute(15, "b-vo25xodp1v");
            __builder.AddContent(16, base.View.PastSteps.Length + 1);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(17, "\n        ");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "label");
            __builder.AddAttribute(20, "b-vo25xodp1v");
            // The label is a resource key looked up at render time. ResourceManager.GetString
            // returns null for an unknown key, and that renders as empty text.
            __builder.AddContent(21, global::GarteNex.Mobile.App.Client.Resources.Resource.ResourceManager.GetString(base.View.CurrentStep.Label));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(22, "\n    ");
            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "class", "steps");
            __builder.AddAttribute(25, "b-vo25xodp1v");
            int index = 1;

            foreach (var step in base.View.PastSteps)
            {
                // A failed state wins over a completed one: IsFailed true gives "failed" whatever
                // IsCompleted is. Only the case that is completed and not failed gives "done".
                // Anything else gets no class.
                string cssClass = step.State switch
                {
                    { IsFailed: false, IsCompleted: true } => "done",
                    { IsFailed: true } => "failed",
                    _ => string.Empty
                };
                __builder.OpenComponent<GarteNex.Mobile.App.Actions.Step>(26);
                __builder.AddAttribute(27, "CssClass", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(cssClass));
                __builder.AddAttribute(28, "Index", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(index));
                // Keys follow the running index, so "step-N" stays unique across the past, current
                // and future groups.
                __builder.SetKey($"step-{index}");
                __builder.CloseComponent();
                index++;
            }
            __builder.OpenComponent<GarteNex.Mobile.App.Actions.Step>(29);
            __builder.AddAttribute(30, "CssClass", (object)("current"));
            __builder.AddAttribute(31, "Index", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(index));
            __builder.SetKey($"step-{index}");
            __builder.CloseComponent();
            index++;

            foreach (var futureStep in base.View.FutureSteps)
            {
                // Future steps pass no CssClass, so Step keeps its empty default.
                __builder.OpenComponent<GarteNex.Mobile.App.Actions.Step>(32);
                __builder.AddAttribute(33, "Index", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(index));
                __builder.SetKey($"step-{index}");
                __builder.CloseComponent();
                index++;
            }
            __builder.CloseElement();
            __builder.AddMarkupContent(34, "\n    ");
            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "class", "actions");
            __builder.AddAttribute(37, "b-vo25xodp1v");
            __builder.OpenElement(38, "button");
            __builder.AddAttribute(39, "type", "button");
            __builder.AddAttribute(40, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => Send(Command.Cancel)));
            __builder.AddAttribute(41, "b-vo25xodp1v");
            __builder.AddContent(42, global::GarteNex.Mobile.App.Client.Resources.Resource.abort);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
