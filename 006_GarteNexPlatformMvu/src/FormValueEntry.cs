/*
 * Renders caller-supplied child content for a single-value form entry and reports edits to the
 * caller. SetParametersAsync assigns each incoming parameter itself and then calls the base with
 * an empty view. ChildContent gets a Context exposing the current Arg and Entry. Its Update
 * methods wrap the typed input in an MVOption inside a FormInput and call OnUpdated with Arg.
 */
using System;
using Fills;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components;

namespace GarteNex.Platform.Mvu;

public class FormValueEntry<TArg, TInputValue, TValue, TError, TResult>
    : ManualRenderComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Context is recreated per render and holds only a reference to this component.
        __builder.AddContent(0, ChildContent(new(this)));
    }

    [Parameter, EditorRequired]
    public required TArg Arg { get; set; }

    [Parameter, EditorRequired]
    public required FormValueEntry<TValue, TError, TResult> Entry { get; set; }

    [Parameter, EditorRequired]
    public required RenderFragment<Context> ChildContent { get; set; }

    [Parameter, EditorRequired]
    public required Action<TArg, FormInput<MVOption<TInputValue>>> OnUpdated { get; set; }

    [Parameter]
    public Hint<TInputValue> InputValueHint { get; set; }

    public override async System.Threading.Tasks.Task SetParametersAsync(ParameterView parameters)
    {
        // Flipped by Arg, Entry, ChildContent or OnUpdated, not by InputValueHint.
        var modifiedOnly = false;
        // Parameters with other names are ignored; a value of the wrong runtime type throws at its
        // cast.
        foreach (var parameter in parameters)
            switch (parameter.Name)
            {
                case nameof(Arg):
                    Arg = (TArg)parameter.Value;
                    modifiedOnly = true;
                    break;
                case nameof(Entry):
                    Entry = (FormValueEntry<TValue, TError, TResult>)parameter.Value;
                    modifiedOnly = true;
                    break;
                case nameof(ChildContent):
                    ChildContent = (RenderFragment<Context>)parameter.Value;
                    modifiedOnly = true;
                    break;
                case nameof(OnUpdated):
                    OnUpdated = (Action<TArg, FormInput<MVOption<TInputValue>>>)parameter.Value;
                    modifiedOnly = true;
                    break;
                case nameof(InputValueHint):
                    InputValueHint = (Hint<TInputValue>)parameter.Value;
                    break;
            }

        if (modifiedOnly)
            MarkAsModifiedOnly();

        // The base is given no parameters, since assignment was done in the loop above.
        await base.SetParametersAsync(ParameterView.Empty);
    }

    public readonly struct Context
    {
        /// <summary>
        /// Reference to the owning component; every Update call reads parent.Arg and
        /// parent.OnUpdated at the moment it is invoked.
        /// </summary>
        private readonly FormValueEntry<TArg, TInputValue, TValue, TError, TResult> parent;

        internal Context(FormValueEntry<TArg, TInputValue, TValue, TError, TResult> parent)
        {
            this.parent = parent;
        }

        public TArg Arg => parent.Arg;

        public FormValueEntry<TValue, TError, TResult> Entry => parent.Entry;

        public void Update(TInputValue value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofInput(MVOption.OfValue(value)));
        }

        /// <summary>
        /// Both the flag and the value are wrapped, e.g. Update(false, v) sends
        /// ofValues(OfValue(false), OfValue(v)).
        /// </summary>
        public void Update(bool transience, TInputValue value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofValues(MVOption.OfValue(transience), MVOption.OfValue(value)));
        }

        public void UpdateNonTransient(TInputValue value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofNonTransientInput(MVOption.OfValue(value)));
        }

        public void UpdateNonTransient()
        {
            parent.OnUpdated(parent.Arg, FormInput.ofNonTransient<MVOption<TInputValue>>());
        }

        public void UpdateTransient(TInputValue value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofTransientInput(MVOption.OfValue(value)));
        }

        /// <summary>
        /// Sends a transient marker without any value.
        /// </summary>
        public void UpdateTransient()
        {
            parent.OnUpdated(parent.Arg, FormInput.ofTransient<MVOption<TInputValue>>());
        }
    }
}
