/*
 * Builds the tab bar's view description by reusing the navigation view's description and wrapping
 * its result. When the returned reader runs, it passes its environment to the navigation reader.
 * It then turns a successful navigation view into a tab bar View. A failure and the events the
 * navigation reader produced pass through unchanged.
 */
using GarteNex.Mobile.App.Shared.TabBar;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using Navigation = GarteNex.Mobile.App.TabBar.Navigation.View;
using System.Collections;

namespace GarteNex.Mobile.App.TabBar;

[CompilationMapping(SourceConstructFlags.Module)]
public static class ViewModule
{
    /// <summary>
    /// Info
    /// </summary>
    public static ViewInfo<
        ViewEnvironment<TEnvironment, TState, TAppEnvironment, TAppState, Shared.AppViewEnvironmentValue<Shared.TabBar.Environment>>,
        TEvent,
        TFailureEvent,
        View
    > info<TEnvironment, TState, TAppEnvironment, TAppState, TEvent, TFailureEvent>()
        where TEvent : IMonoid<TEvent>
    {
        var viewInfo = ViewInfoBuilder.viewInfo;

        // Type arguments are forwarded unchanged, so the navigation reader accepts exactly the
        // environment this reader receives.
        var navigationViewInfo = GarteNex.Mobile.App.TabBar.Navigation.ViewModule.info<
            TEnvironment, TState, TAppEnvironment, TAppState, TEvent, TFailureEvent>();

        var navigationReader = navigationViewInfo.ViewInfo;

        return new ViewInfo<
            ViewEnvironment<TEnvironment, TState, TAppEnvironment, TAppState, Shared.AppViewEnvironmentValue<Shared.TabBar.Environment>>,
            TEvent,
            TFailureEvent,
            View
        >(
            new Reader<
                ViewEnvironment<TEnvironment, TState, TAppEnvironment, TAppState, Shared.AppViewEnvironmentValue<Shared.TabBar.Environment>>,
                Writer<TEvent, FSharpResult<View, TFailureEvent>>
            >(
                FuncConvert.FromFunc<
                    ViewEnvironment<TEnvironment, TState, TAppEnvironment, TAppState, Shared.AppViewEnvironmentValue<Shared.TabBar.Environment>>,
                    Writer<TEvent, FSharpResult<View, TFailureEvent>>
                >(environment =>
                {
                    // The navigation reader runs each time this reader is invoked, so the
                    // navigation view is rebuilt per environment rather than cached.
                    var writer = navigationReader.Reader.Invoke(environment);

                    // Only the Ok case is wrapped. An Error keeps its TFailureEvent as is, and the
                    // writer's output is reused, so no event emitted by the navigation view is
                    // lost.
                    return new Writer<TEvent, FSharpResult<View, TFailureEvent>>(
                        ResultModule.Map(
                            FuncConvert.FromFunc<GarteNex.Mobile.App.TabBar.Navigation.View, View>(value => new View(value)),
                            writer.Value),
                        writer.Output);
                })));
    }
}
