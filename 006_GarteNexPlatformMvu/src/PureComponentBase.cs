/*
 * Blazor component base that assigns its parameters by hand: an argument, a view value, a command
 * callback and a cascaded culture. "Args" and "Observer" are accepted as other names for the
 * argument, and "Send", "Dispatch" and "OnNext" as other names for the callback.
 * SetParametersAsync stores each known parameter and passes any other name to SetParameter, which
 * throws unless a subclass overrides it. The component is marked as modified only when something
 * actually changed. A view value goes through hooks: OnViewAvailable on its first assignment, then
 * ShouldChangeView and OnViewChanged on later ones.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
namespace GarteNex.Platform.Mvu;

public abstract class PureComponentBase<TArg, TView, TCommand> : ManualRenderComponentBase
{
#nullable disable
    [Parameter, EditorRequired]
    public required TArg Arg { get; set; }
#nullable restore
#nullable disable
    [Parameter, EditorRequired]
    public required TView View { get; set; }
#nullable restore
#nullable disable
    [Parameter, EditorRequired]
    public required Action<TArg, TCommand> OnCommand { get; set; }
#nullable restore

    [CascadingParameter]
    public CultureInfo? CultureInfo { get; set; }

    /// <summary>
    /// The argument is read when the command is sent, so the callback receives whatever Arg holds
    /// at that moment.
    /// </summary>
    public void Send(TCommand command) => OnCommand(Arg, command);

    public sealed override async Task SetParametersAsync(ParameterView parameters)
    {
        var modified = false;
        foreach (var parameterValue in parameters)
        {
            switch (parameterValue.Name)
            {
                // The cast throws InvalidCastException if the supplied value is not a TArg.
                case nameof(Arg): case "Args": case "Observer":
                    Arg = (TArg)parameterValue.Value;
                    modified = true;
                    break;
                case nameof(View):
                    var view = (TView)parameterValue.Value;

                    // The first assignment skips ShouldChangeView, so even a default or unchanged
                    // value is stored and OnViewAvailable runs once.
                    if (viewIsFirstSet)
                    {
                        // first time set
                        viewIsFirstSet = false;

                        View = view;
                        OnViewAvailable();

                        modified = true;
                    }
                    else if (ShouldChangeView(view)) // second time set
                    {
                        // The old view is captured before it is overwritten so that OnViewChanged
                        // can compare the two.
                        var previousValue = View;

                        View = view;
                        OnViewChanged(previousValue);

                        modified = true;
                    }
                    break;
                case nameof(OnCommand): case "Send": case "Dispatch": case "OnNext":
                    OnCommand = (Action<TArg, TCommand>)parameterValue.Value;
                    modified = true;
                    break;
                case nameof(CultureInfo):
                    var cultureInfo = (CultureInfo?)parameterValue.Value;
                    // Equals treats two nulls as equal, so an unchanged or still-missing culture
                    // leaves the modified flag alone.
                    if(Equals(CultureInfo, cultureInfo))
                    {
                        break;
                    }

                    CultureInfo = cultureInfo;
                    modified = true;
                    break;
                default:
                    // The result is combined with any earlier true, so a handler returning false
                    // does not clear the flag.
                    modified |= await SetParameter(parameterValue);
                    break;
            }
        }

        if (modified)
        {
            MarkAsModifiedOnly();
        }

        // All properties were assigned above, so the base receives an empty ParameterView and has
        // nothing to reassign.
        await base.SetParametersAsync(ParameterView.Empty);
    }

    protected virtual ValueTask<bool> SetParameter(ParameterValue parameterValue)
        => ValueTask.FromException<bool>(new Exception("Unknown parameter: " + parameterValue.Name + "."));

    protected virtual void OnViewAvailable() { }

    /// <summary>
    /// Uses the default equality comparer, so for a reference type without overridden equality only
    /// a different instance counts as a change.
    /// </summary>
    protected virtual bool ShouldChangeView(TView view) => !EqualityComparer<TView>.Default.Equals(View, view);

    protected virtual void OnViewChanged(TView previousValue) { }

    private bool viewIsFirstSet = true;
}
