/*
 * Blazor component that subscribes to the observable given as To and renders ChildContent with its
 * latest value. It renders nothing until the first value arrives. Each new To replaces the
 * previous source through Switch, and an error from a source ends that source with no further
 * values. No source is subscribed before OnInitialized. Values pass through SelectSampled into
 * UpdateValue, whose task finishes only after the render following the update has run. Dispose
 * signals disposes, which ends the pipeline through TakeUntil.
 */
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Runtime.ExceptionServices;
using Fills;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Platform.Mvu;

public sealed class Subscribe<T> : ManualRenderComponentBase, IDisposable
{
    /// <summary>
    /// This is the default ChildContent, so the property holds a callable fragment before the
    /// parameter arrives.
    /// </summary>
    private static readonly RenderFragment<T> EmptyRenderFragment = static _ => _ => { };

    private readonly ReplaySubject<Unit> initializes;
    private readonly ReplaySubject<Unit> disposes;
    private readonly Subject<IObservable<T>> sourcesSubject;

    public Subscribe()
    {
        // A replay buffer of one lets a later subscriber still see the single signal; each subject
        // is completed right after its only value.
        initializes = new(1) { };
        disposes = new(1) { };
        sourcesSubject = new() { };

        ChildContent = EmptyRenderFragment;

        // Needs: CombineLatest(initializes, ...), because initializes has a next value
        // only after OnInitialized(). That delays everything to OnInitialized()
        sourcesSubject
            .CombineLatest(initializes, static (source, _) =>
                source.Catch(Observable.Empty<T>()))
            .Switch()
            .SelectSampled(this, static (@this, newValue, cancellationToken) =>
                @this.UpdateValue(newValue, cancellationToken))
            .TakeUntil(disposes)
            .Subscribe();
    }

    [Parameter, EditorRequired]
#nullable disable
    public required IObservable<T> To { get; set; }
#nullable restore

#nullable disable
    [Parameter, EditorRequired]
    public required RenderFragment<T> ChildContent { get; set; }
#nullable restore

    protected override void OnInitialized()
    {
        initializes.OnNext(Unit.Default);
        initializes.OnCompleted();
        base.OnInitialized();
    }

    public override async Task SetParametersAsync(ParameterView parameters)
    {
        var modified = false;
        foreach (var parameterValue in parameters)
        {
            switch (parameterValue.Name)
            {
                case nameof(To):
                    To = (IObservable<T>)parameterValue.Value!;
                    // Every assignment pushes the source again, even the same instance, which
                    // makes Switch resubscribe. The flag is not set here because a new source
                    // renders only when it produces a value.
                    sourcesSubject.OnNext(To);
                    break;
                case nameof(ChildContent):
                    ChildContent = (RenderFragment<T>)parameterValue.Value!;
                    modified = true;
                    break;
                default:
                    // Any parameter name other than To and ChildContent is rejected.
                    throw new Exception("Unknown parameter: " + parameterValue.Name + ".");
            }
        }

        if (modified)
        {
            MarkAsModifiedOnly();
        }

        await base.SetParametersAsync(ParameterView.Empty);
    }

    private bool valueAvailable;
    private T value;
    /// <summary>
    /// Holds the completion for the render that UpdateValue is waiting on. It is set on the
    /// dispatcher and cleared in OnAfterRender.
    /// </summary>
    private TaskCompletionSource? nullableTaskCompletionSource;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (valueAvailable)
        {
            builder.AddContent(0, ChildContent(value));
        }
    }

    protected override void OnAfterRender(bool firstRender)
    {
        // The field is cleared before SetResult, so a later render cannot complete the same source
        // a second time.
        if(nullableTaskCompletionSource is { } taskCompletionSource)
        {
            nullableTaskCompletionSource = default;
            taskCompletionSource.SetResult();
        }

        base.OnAfterRender(firstRender);
    }

    private async Task<Unit> UpdateValue(T newValue, CancellationToken cancellationToken)
    {
        var taskCompletionSource = new TaskCompletionSource();
        // The state change and StateHasChanged run through InvokeAsync on the component's
        // dispatcher.
        await InvokeAsync(() =>
        {
            nullableTaskCompletionSource = taskCompletionSource;
            value = newValue;
            valueAvailable = true;
            MarkAsModifiedOnly();
            StateHasChanged();
        }).ConfigureAwait(false);

        // If the token is cancelled, the wait for the render ends with a cancellation. The
        // registration is disposed when the method returns.
        await using var _ = cancellationToken.Register(static taskCompletionSource =>
        {
            var tsc = (TaskCompletionSource?)taskCompletionSource;
            tsc?.TrySetCanceled();
        }, taskCompletionSource);

        await taskCompletionSource.Task.ConfigureAwait(false);
        return Unit.Default;
    }

    public void Dispose()
    {
        // The disposes signal is sent first, ending the pipeline, and then the using blocks
        // dispose the three subjects in reverse order.
        using(initializes)
        using(disposes)
        using (sourcesSubject)
        {
            disposes.OnNext(Unit.Default);
            disposes.OnCompleted();
        }
    }
}
