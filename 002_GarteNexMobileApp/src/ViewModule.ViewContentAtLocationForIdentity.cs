/*
 * Builds the view for a location and an identity from small F# function objects whose types chain
 * together, each running a wrapped Reader over a ViewEnvironment and reshaping the Writer it
 * returns. One converts a page result of header, content and output value into ViewContent. One
 * replaces the environment's optional location with a fixed one. One empties the actions slot of
 * the view output. The last pairs finished ViewContent with an identity to make a View. None keeps
 * state beyond its constructor arguments, so each Invoke depends only on those and the environment
 * passed in.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Runs a page reader and turns its successful result into ViewContent, leaving the accumulated
    /// view output as it was.
    /// </summary>
    [Serializable]
    internal sealed class PageWithActionsToViewContent : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// Page reader whose Ok value is a tuple of the header view and content result, together
        /// with the app output value of type AppViewOutputValue; it needs an environment with a
        /// concrete Location.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<(ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>, AppViewOutputValue<Actions.View, MVOption<Never>>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma;
        internal PageWithActionsToViewContent(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<(ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>, AppViewOutputValue<Actions.View, MVOption<Never>>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma)
             => this.ma = ma;
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
        {
            // The environment is handed on unchanged, so this object needs the same
            // location-bearing environment type as the wrapped reader.
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<((Header.View HeaderView, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> ContentView), AppViewOutputValue<Actions.View, MVOption<Never>>),
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> r = ma.Reader.Invoke(environment);
            // ResultModule.Map applies ToViewContent only to an Ok value, so an Error arrives here
            // untouched, and r.Output is passed through, so no output the page wrote is lost.
            return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(
                ResultModule.Map(
                    ToViewContent<MVOption<Never>>.Instance,
                    r.Value), r.Output);
        }
    }

    /// <summary>
    /// Adapts a reader that needs a definite Location to an environment whose location is optional,
    /// by always using the location given at construction.
    /// </summary>
    [Serializable]
    internal sealed class ContentAtRequestedLocation : FSharpFunc<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// Location that overrides whatever the environment carries; it is read on every Invoke.
        /// </summary>
        public Location location;
        /// <summary>
        /// Wrapped reader that expects a concrete Location in its environment.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;
        internal ContentAtRequestedLocation(Location location, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader)
        {
            this.location = location;
            this.reader = reader;
        }
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(
            ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
        {
            // A new environment is built from State, Identity, Now and Value, with the stored
            // location in place of the incoming one; for example, an incoming ValueNone or a
            // ValueSome of some other location both end up as the stored location.
            return reader.Reader.Invoke(new ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>(environment.State, location, environment.Identity, environment.Now, environment.Value));
        }
    }

    /// <summary>
    /// Runs a reader that may record actions and returns the same result with the actions slot of
    /// the output emptied, changing that slot's type from Actions.View to MVOption&lt;Never&gt;.
    /// </summary>
    [Serializable]
    internal sealed class ContentWithoutPendingActions : FSharpFunc<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// Reader over the optional-location environment; its output still carries Actions.View in
        /// the fourth slot of AppViewOutputValue.
        /// </summary>
        public Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma;
        internal ContentWithoutPendingActions(Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma)
             => this.ma = ma;
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(
            ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
        {
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> r = ma.Reader.Invoke(environment);
            // The result is kept as is; only the output's type and contents change.
            FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>> x = r.Value;
            ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>> viewOutput = r.Output;
            // Expiration, EntityTargets, ConnectivityIssues and RedirectLocation are copied across
            // in order; in the new AppViewOutputValue every field is copied except the fourth,
            // which gets Monoid.Empty, so whatever was recorded there is dropped and the output
            // fits the narrower type.
            return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(
                x, new ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>(viewOutput.Expiration, viewOutput.EntityTargets, viewOutput.ConnectivityIssues, viewOutput.RedirectLocation,
                    new AppViewOutputValue<MVOption<Never>, MVOption<Never>>(viewOutput.Value.ctz, viewOutput.Value.cua, viewOutput.Value.cub, Monoid.Empty<MVOption<MVOption<Never>>>(), viewOutput.Value.cud, viewOutput.Value.cue, viewOutput.Value.cuf)));
        }
    }

    /// <summary>
    /// Final step that tags ViewContent with the identity it was built for and wraps the pair as a
    /// View.
    /// </summary>
    [Serializable]
    internal sealed class ViewOfContentForIdentity : FSharpFunc<ViewContent, View>
    {
        /// <summary>
        /// Identity given at construction; it is paired with every ViewContent passed to Invoke.
        /// </summary>
        public Identity identity;
        internal ViewOfContentForIdentity(Identity identity) => this.identity = identity;
        public override View Invoke(ViewContent viewContent)
        {
            ViewContent content = viewContent;
            // The identity comes from the constructor, not from the content, so the same object
            // labels each content it is given with that one identity.
            return GarteNex.Mobile.App.View.NewView(new Identified<Identity, ViewContent>(identity, content));
        }
    }
}
