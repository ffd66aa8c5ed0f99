/*
 * Builds the steps that produce the actions panel when the environment holds an
 * AuthenticatedIdentity and a Location. One step reruns a panel reader in an environment whose
 * location is swapped for a fixed ActionsLocation. Another wraps a panel reader's success as a
 * present optional panel, and a third gives a writer fixed when the step is built. Each is an
 * FSharpFunc from the environment to a Writer of the same output type.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ViewWithLocationOptionalActionsPanel<d, e, f, a, c, b>
    {
        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal ViewWithLocationOptionalActionsPanel(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) => this.environment = environment;
    }

    /// <summary>
    /// Runs the actions panel with the environment's location swapped for the location's actions.
    /// </summary>
    internal class ActionsPanelAtActionsLocation<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The ActionsLocation put into the environment on every Invoke, in place of whatever
        /// Location the caller passes.
        /// </summary>
        public ActionsLocation location;
        /// <summary>
        /// Panel reader that expects an ActionsLocation environment; Invoke adapts the caller's
        /// Location environment to it.
        /// </summary>
        public Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        internal ActionsPanelAtActionsLocation(ActionsLocation location, Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
        {
            this.location = location;
            this.reader = reader;
        }

        /// <summary>
        /// Copies State, Identity, Now and Value from the incoming environment, swaps only the
        /// location, then runs the reader on that copy. For example, (S, L, I, T, V) becomes (S,
        /// location, I, T, V): L is dropped, and the writer comes straight from the reader.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            reader.Reader.Invoke(new ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, location, environment.Identity, environment.Now, environment.Value));
    }

    /// <summary>
    /// Adapts a panel step whose success value is an Actions.View into one whose success is an
    /// optional Actions.View, keeping the environment, output and error types.
    /// </summary>
    internal class ActionsPanelAsValueSome<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

        internal ActionsPanelAsValueSome(Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma) => this.ma = ma;

        /// <summary>
        /// Runs ma in the unchanged environment and hands its writer to SomeActions, which changes
        /// the success type from Actions.View to FSharpValueOption&lt;Actions.View&gt;.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            SomeActions(ma.Reader.Invoke(environment));
    }

    /// <summary>
    /// The writer is supplied when the step is built and ConstantStep gives it back as the step's
    /// result, so State, Location and Identity play no part in it.
    /// </summary>
    internal sealed class ViewWithLocationNoActionsPanel<d, e, f, a, c, b>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);
}
