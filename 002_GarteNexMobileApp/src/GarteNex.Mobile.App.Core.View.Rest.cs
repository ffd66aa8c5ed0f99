using Microsoft.FSharp.Core;
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class um<d, e, f, a, b, c>
    {
        public ViewInfo.Builder dcp;

        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal um(ViewInfo.Builder builder, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            dcp = builder;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the actions panel reader at the given actions location; the rest of the environment
    /// is carried over.
    /// </summary>
    [Serializable]
    internal sealed class ui<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        public ActionsLocation actions;

        public Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        internal ui(ActionsLocation actions, Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
        {
            this.actions = actions;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            reader.Reader.Invoke(new ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, actions, environment.Identity, environment.Now, environment.Value));
    }

    /// <summary>
    /// Runs the actions panel reader and makes its panel the ValueSome of the optional panel.
    /// </summary>
    [Serializable]
    internal sealed class uk<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        internal uk(Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader) => this.reader = reader;

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            SomeActions16(reader.Reader.Invoke(environment));
    }

    /// <summary>
    /// A step that writes the same value and output in every environment.
    /// </summary>
    [Serializable]
    internal sealed class ul<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written;

        internal ul(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written) => this.written = written;

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) => written;
    }
}
