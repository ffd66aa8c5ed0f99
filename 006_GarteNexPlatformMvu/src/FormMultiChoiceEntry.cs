/*
 * Renders caller-supplied child content for a multi-choice form entry, where each edit changes one
 * option. Parameters are assigned by hand in SetParametersAsync before the base runs with an empty
 * view. The Context passed to the child fragment turns a key and a bool into a single-pair MMap
 * wrapped in a FormInput. It then passes that FormInput to OnUpdated with the current Arg.
 */
using System;
using Fills;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components;

namespace GarteNex.Platform.Mvu;

public class FormMultiChoiceEntry<TArg, TInputValue, TKey, TValue, TError, TResult>
    : ManualRenderComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Each render builds a new Context pointing at this component, so Arg and Entry are read
        // at call time rather than captured.
        __builder.AddContent(0, ChildContent(new(this)));
    }

    [Parameter, EditorRequired]
    public required TArg Arg { get; set; }

    [Parameter, EditorRequired]
    public required FormMultiChoiceEntry<TKey, TValue, TError, TResult> Entry { get; set; }

    [Parameter, EditorRequired]
    public required RenderFragment<Context> ChildContent { get; set; }

    [Parameter, EditorRequired]
    public required Action<TArg, FormInput<MMap<TInputValue, bool>>> OnUpdated { get; set; }

    [Parameter]
    public Hint<TInputValue> InputValueHint { get; set; }

    public override async System.Threading.Tasks.Task SetParametersAsync(ParameterView parameters)
    {
        // Only the four required parameters raise this flag; an update carrying just
        // InputValueHint does not trigger MarkAsModifiedOnly.
        var modifiedOnly = false;
        // Unrecognised parameter names fall through the switch and are ignored; a mismatched value
        // type fails at the cast.
        foreach (var parameter in parameters)
            switch (parameter.Name)
            {
                case nameof(Arg):
                    Arg = (TArg)parameter.Value;
                    modifiedOnly = true;
                    break;
                case nameof(Entry):
                    Entry = (FormMultiChoiceEntry<TKey, TValue, TError, TResult>)parameter.Value;
                    modifiedOnly = true;
                    break;
                case nameof(ChildContent):
                    ChildContent = (RenderFragment<Context>)parameter.Value;
                    modifiedOnly = true;
                    break;
                case nameof(OnUpdated):
                    OnUpdated = (Action<TArg, FormInput<MMap<TInputValue, bool>>>)parameter.Value;
                    modifiedOnly = true;
                    break;
                case nameof(InputValueHint):
                    InputValueHint = (Hint<TInputValue>)parameter.Value;
                    break;
            }

        if (modifiedOnly)
            MarkAsModifiedOnly();

        // Values were already assigned above, so the base is given no parameters to apply.
        await base.SetParametersAsync(ParameterView.Empty);
    }

    public readonly struct Context
    {
        private readonly FormMultiChoiceEntry<TArg, TInputValue, TKey, TValue, TError, TResult> parent;

        internal Context(FormMultiChoiceEntry<TArg, TInputValue, TKey, TValue, TError, TResult> parent)
        {
            this.parent = parent;
        }

        public TArg Arg => parent.Arg;

        public FormMultiChoiceEntry<TKey, TValue, TError, TResult> Entry => parent.Entry;

        /// <summary>
        /// Each call carries one key/value pair, e.g. Update(k, false) sends a map built from only
        /// k and false.
        /// </summary>
        public void Update(TInputValue key, bool value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofInput(MMap.OfKeyValue(key, value)));
        }

        /// <summary>
        /// The transience flag travels as an MVOption next to the one-pair map.
        /// </summary>
        public void Update(bool transience, TInputValue key, bool value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofValues(MVOption.OfValue(transience), MMap.OfKeyValue(key, value)));
        }

        public void UpdateNonTransient(TInputValue key, bool value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofNonTransientInput(MMap.OfKeyValue(key, value)));
        }

        /// <summary>
        /// Carries no key at all, only the non-transient marker.
        /// </summary>
        public void UpdateNonTransient()
        {
            parent.OnUpdated(parent.Arg, FormInput.ofNonTransient<MMap<TInputValue, bool>>());
        }

        public void UpdateTransient(TInputValue key, bool value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofTransientInput(MMap.OfKeyValue(key, value)));
        }

        public void UpdateTransient()
        {
            parent.OnUpdated(parent.Arg, FormInput.ofTransient<MMap<TInputValue, bool>>());
        }
    }
}
