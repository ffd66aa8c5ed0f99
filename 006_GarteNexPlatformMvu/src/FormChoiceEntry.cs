/*
 * Renders caller-supplied child content for a single-choice form entry and routes edits back to
 * the caller. The parameter setter assigns incoming values by hand, then hands the base class an
 * empty view. The child fragment receives a Context that reads the current Arg and Entry. Each
 * edit made through that Context becomes a FormInput of an MVOption, which is passed to OnUpdated
 * together with Arg.
 */
using System;
using Fills;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components;

namespace GarteNex.Platform.Mvu;

public class FormChoiceEntry<TArg, TInputValue, TKey, TValue, TError, TResult>
    : ManualRenderComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // A fresh Context is built on every render; it keeps only a reference to this component,
        // so its reads see the latest parameters.
        __builder.AddContent(0, ChildContent(new(this)));
    }

    [Parameter, EditorRequired]
    public required TArg Arg { get; set; }

    [Parameter, EditorRequired]
    public required FormChoiceEntry<TKey, TValue, TError, TResult> Entry { get; set; }

    [Parameter, EditorRequired]
    public required RenderFragment<Context> ChildContent { get; set; }

    [Parameter, EditorRequired]
    public required Action<TArg, FormInput<MVOption<TInputValue>>> OnUpdated { get; set; }

    [Parameter]
    public Hint<TInputValue> InputValueHint { get; set; }

    public override async System.Threading.Tasks.Task SetParametersAsync(ParameterView parameters)
    {
        // Set when any of Arg, Entry, ChildContent or OnUpdated is supplied; InputValueHint alone
        // leaves it false, so MarkAsModifiedOnly is not called.
        var modifiedOnly = false;
        // Names outside the five listed cases are skipped without error; a value of the wrong
        // runtime type makes its cast throw.
        foreach (var parameter in parameters)
            switch (parameter.Name)
            {
                case nameof(Arg):
                    Arg = (TArg)parameter.Value;
                    modifiedOnly = true;
                    break;
                case nameof(Entry):
                    Entry = (FormChoiceEntry<TKey, TValue, TError, TResult>)parameter.Value;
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

        // The base receives an empty view because every parameter was already assigned in the loop
        // above.
        await base.SetParametersAsync(ParameterView.Empty);
    }

    /// <summary>
    /// Handed to ChildContent; a readonly struct holding only the parent reference, so copying it
    /// is cheap and it never goes stale.
    /// </summary>
    public readonly struct Context
    {
        private readonly FormChoiceEntry<TArg, TInputValue, TKey, TValue, TError, TResult> parent;

        internal Context(FormChoiceEntry<TArg, TInputValue, TKey, TValue, TError, TResult> parent)
        {
            this.parent = parent;
        }

        public TArg Arg => parent.Arg;

        public FormChoiceEntry<TKey, TValue, TError, TResult> Entry => parent.Entry;

        public void Update(TInputValue value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofInput(MVOption.OfValue(value)));
        }

        /// <summary>
        /// Wraps both the transience flag and the value in MVOption, e.g. Update(true, v) passes
        /// ofValues(OfValue(true), OfValue(v)).
        /// </summary>
        public void Update(bool transience, TInputValue value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofValues(MVOption.OfValue(transience), MVOption.OfValue(value)));
        }

        public void UpdateNonTransient(TInputValue value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofNonTransientInput(MVOption.OfValue(value)));
        }

        /// <summary>
        /// Sends only a non-transient marker with no value, unlike the overload that takes a value.
        /// </summary>
        public void UpdateNonTransient()
        {
            parent.OnUpdated(parent.Arg, FormInput.ofNonTransient<MVOption<TInputValue>>());
        }

        public void UpdateTransient(TInputValue value)
        {
            parent.OnUpdated(parent.Arg, FormInput.ofTransientInput(MVOption.OfValue(value)));
        }

        public void UpdateTransient()
        {
            parent.OnUpdated(parent.Arg, FormInput.ofTransient<MVOption<TInputValue>>());
        }
    }
}
