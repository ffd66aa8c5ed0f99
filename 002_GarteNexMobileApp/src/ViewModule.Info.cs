/*
 * Builds the app's root view as a reader that takes the view environment and yields a writer of
 * view output paired with a result. When it runs, it picks the requested location or falls back to
 * the main page. It then runs the screen content there, with the actions removed from the output.
 * A successful content becomes a view tagged with the environment's identity. A redirect to the
 * main page is joined in front of the output only when the environment carries no location.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
namespace GarteNex.Mobile.App{
public static partial class ViewModule
{
    /// <summary>
    /// Root view: the screen's content at the environment's location, tagged with the identity.
    /// </summary>
    public static ViewInfo<
        ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset,
            AppViewEnvironmentValue<Unit>>,
        ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
        View
    > info()
    {
        // An unknown address (ValueNone) shows the main page and redirects there.
        var defaultLocation = new Location(PageLocation.MainPage, FSharpValueOption<ActionsLocation>.None);
        // The content view info is built once, outside the function below. Every invocation of the
        // returned view reuses it, whatever environment it receives.
        var content = infoForViewContent<Unit, Location, MVOption<Never>, EntityStatusView<string>, Unit, Unit>().ViewInfo;

        // Nothing is evaluated here. The returned info only wraps a function, so location choice,
        // content and redirect are all worked out each time it is invoked with an environment.
        return new ViewInfo<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
            ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, 
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, View
        >(new Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
                FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
            FSharpFunc<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
                    Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
                        FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
                .FromConverter(
                    environment =>
                    {
                        // For example, an environment with ValueNone gets MainPage with no actions
                        // location, while any Some value is used as given.
                        var location = environment.Location.IsSome ? environment.Location.Value : defaultLocation;
                        // The content runs at that location; the actions leave the output, which
                        // the app's output type does not carry.
                        var written = new ContentWithoutPendingActions(new Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
                            new ContentAtRequestedLocation(location, content))).Invoke(environment);
                        var empty = ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>.Empty;
                        // With a location present, the redirect part is just Empty. Otherwise it
                        // copies every field of Empty and sets only the location slot to the
                        // default.
                        var redirect = environment.Location.IsSome ? empty : new ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>(empty.Expiration, empty.EntityTargets, empty.ConnectivityIssues, MVOption.OfValue(defaultLocation), empty.Value);
                        // Map converts only a successful content; an error passes through
                        // unchanged. Append takes the redirect first and the content's output
                        // second.
                        return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>,
                            FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(
                            ResultModule.Map(new ViewOfContentForIdentity(environment.Identity), written.Value),
                            ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>.Append(redirect, written.Output));
                    })));
    }
}}
