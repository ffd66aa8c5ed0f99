/*
 * Form component base that keeps a TFormInput between updates. Update wraps the stored input in a
 * form state and runs the subclass's UpdateState computation on it with the external input. It
 * then keeps the resulting input for the next call and exposes the computed view as FormView.
 */
using System.Diagnostics.CodeAnalysis;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public abstract class PureFormComponentBase<TArg, TView, TCommand, TFormView, TFormInput>
    : PureComponentBase<TArg, TView, TCommand>
    where TFormInput : IMonoid<TFormInput>
{
    public TFormView FormView { get; private set; }

    private MState<FormInput.State<TFormInput>, TFormView> emptyFormInputState;
    private TFormInput input;

    protected abstract MState<FormInput.State<TFormInput>, TFormView> UpdateState(TFormInput externalFormInput);

    protected void Update(TFormInput externalFormInput, bool raiseStateHasChanged = true)
    {
        var state = FormInput.State.ofInput(input);

        var tuple = MState.Run(UpdateState(externalFormInput), state);
        var formView = tuple.Item1;
        var updateState = tuple.Item2;

        // The next Update starts from this input, so changes made by the state computation carry
        // over.
        input = updateState.Input;

        FormView = formView;
        // Passing false calls MarkAsModifiedOnly in place of MarkAsModified.
        if(raiseStateHasChanged)
        {
            MarkAsModified();
        }
        else
        {
            MarkAsModifiedOnly();
        }
    }
}
