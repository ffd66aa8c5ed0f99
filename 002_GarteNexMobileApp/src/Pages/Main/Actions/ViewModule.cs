/*
 * Builds the view for the main page's actions from a single flag, whether a video call can be
 * made. A reader pulls that flag from the environment, it is wrapped as a successful result with
 * empty output, and that result is then mapped into a View holding the flag. No other environment
 * data affects the result.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Pages.Main.Actions;

public static class ViewModule
{
    /// <summary>
    /// TOutput must be a monoid so that an empty output can be supplied when the flag is wrapped.
    /// </summary>
    public static ViewInfo<ViewEnvironment<TEffect, TRequest, TArguments, TModel, AppViewEnvironmentValue<TValue>>, TOutput, TError, View> info<TEffect, TRequest, TArguments, TModel, TValue, TOutput, TError>() where TOutput : IMonoid<TOutput>
    {
        // Reads only CanMakeVideoCall from the environment's value.
        var hasAction = new Reader<ViewEnvironment<TEffect, TRequest, TArguments, TModel, AppViewEnvironmentValue<TValue>>, bool>(
            FuncConvert.FromFunc<ViewEnvironment<TEffect, TRequest, TArguments, TModel, AppViewEnvironmentValue<TValue>>, bool>(f =>
            {
                var value = f.Value;
                return value.CanMakeVideoCall;
            }));

        ViewInfo<ViewEnvironment<TEffect, TRequest, TArguments, TModel, AppViewEnvironmentValue<TValue>>, TOutput, TError, bool> viewInfo3 =
            new ViewInfo<ViewEnvironment<TEffect, TRequest, TArguments, TModel, AppViewEnvironmentValue<TValue>>, TOutput, TError, bool>(
                new Reader<ViewEnvironment<TEffect, TRequest, TArguments, TModel, AppViewEnvironmentValue<TValue>>, Writer<TOutput, FSharpResult<bool, TError>>>(
                    FuncConvert.FromFunc<ViewEnvironment<TEffect, TRequest, TArguments, TModel, AppViewEnvironmentValue<TValue>>, Writer<TOutput, FSharpResult<bool, TError>>>(environment =>
                    {
                        var condition2 = hasAction.Reader.Invoke(environment);
                        // This step cannot fail: it returns Ok with Monoid.Empty output, so it
                        // adds nothing to the accumulated output.
                        return new Writer<TOutput, FSharpResult<bool, TError>>(FSharpResult<bool, TError>.NewOk(condition2), Monoid.Empty<TOutput>());
                    })));

        var viewInfo4 = viewInfo3.ViewInfo;

        var info =
            new Reader<ViewEnvironment<TEffect, TRequest, TArguments, TModel, AppViewEnvironmentValue<TValue>>, Writer<TOutput, FSharpResult<View, TError>>>(
                FuncConvert.FromFunc<ViewEnvironment<TEffect, TRequest, TArguments, TModel, AppViewEnvironmentValue<TValue>>, Writer<TOutput, FSharpResult<View, TError>>>(environment =>
                {
                    // Runs the flag step first. Its writer supplies both the result to be mapped
                    // and the output carried into the View writer unchanged.
                    var writer = viewInfo4.Reader.Invoke(environment);
                    // ResultModule.Map converts only an Ok value; an Error would pass through as
                    // is. For example, CanMakeVideoCall true gives Ok(true), which becomes Ok(new
                    // View(true)) with empty output.
                    return new Writer<TOutput, FSharpResult<View, TError>>(
                        ResultModule.Map(FuncConvert.FromFunc<bool, View>(value => new View(value)), writer.Value),
                        writer.Output);
                }));
        return new ViewInfo<ViewEnvironment<TEffect, TRequest, TArguments, TModel, AppViewEnvironmentValue<TValue>>, TOutput, TError, View>(info);
    }
}
