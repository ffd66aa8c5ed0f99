/*
 * Builds the function steps that produce the actions panel for a screen at a general Location.
 * LocationActionsViewResult narrows the environment to a fixed ActionsLocation and runs the panel
 * reader there. OptionalActionsViewResult runs a reader against the unchanged environment and
 * hands its writer to SomeActions to make the panel optional. ConstantActionsViewResult returns a
 * prebuilt writer and ignores the environment. All of them are serializable F# function objects
 * over the same Location environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared;
using Location = GarteNex.Mobile.App.Shared.Location;
using ViewOut = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using ViewErr = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using LocationEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using ActionsEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ActionsViewOfLocation
    {
        /// <summary>
        /// The environment at a general Location, before any narrowing to an ActionsLocation.
        /// </summary>
        public LocationEnvironment environment;
    }

    /// <summary>
    /// A step that writes the same value and output in every environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstantActionsViewResult(Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>> written) : ConstantStep<LocationEnvironment, Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>>>(written);

    /// <summary>
    /// Runs the actions panel reader at the given actions location; the rest of the environment
    /// is carried over.
    /// </summary>
    [Serializable]
    internal sealed class LocationActionsViewResult : FSharpFunc<LocationEnvironment, Writer<ViewOut, FSharpResult<Actions.View, ViewErr>>>
    {
        /// <summary>
        /// The location that replaces the environment's Location on every run.
        /// </summary>
        public ActionsLocation actions;
        /// <summary>
        /// Expects an environment located at an ActionsLocation, which Invoke builds for it.
        /// </summary>
        public Reader<ActionsEnvironment, Writer<ViewOut, FSharpResult<Actions.View, ViewErr>>> reader;

        internal LocationActionsViewResult(ActionsLocation actions, Reader<ActionsEnvironment, Writer<ViewOut, FSharpResult<Actions.View, ViewErr>>> reader)
        {
            this.actions = actions;
            this.reader = reader;
        }

        /// <summary>
        /// Copies state, identity, current time and value from the incoming environment and
        /// substitutes actions as the location. The reader therefore sees the caller's data with
        /// only the location changed, and its writer is returned unaltered.
        /// </summary>
        public override Writer<ViewOut, FSharpResult<Actions.View, ViewErr>> Invoke(LocationEnvironment environment) =>
            reader.Reader.Invoke(new ActionsEnvironment(environment.State, actions, environment.Identity, environment.Now, environment.Value));
    }

    /// <summary>
    /// Runs the actions panel reader and makes its panel the ValueSome of the optional panel.
    /// </summary>
    [Serializable]
    internal sealed class OptionalActionsViewResult : FSharpFunc<LocationEnvironment, Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>>>
    {
        /// <summary>
        /// Runs against the general Location environment directly, with no ActionsLocation
        /// narrowing.
        /// </summary>
        public Reader<LocationEnvironment, Writer<ViewOut, FSharpResult<Actions.View, ViewErr>>> reader;

        internal OptionalActionsViewResult(Reader<LocationEnvironment, Writer<ViewOut, FSharpResult<Actions.View, ViewErr>>> reader) => this.reader = reader;

        /// <summary>
        /// Passes the environment through unchanged, unlike LocationActionsViewResult, and leaves
        /// the wrapping of the panel to SomeActions.
        /// </summary>
        public override Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>> Invoke(LocationEnvironment environment) =>
            SomeActions(reader.Reader.Invoke(environment));
    }
}
