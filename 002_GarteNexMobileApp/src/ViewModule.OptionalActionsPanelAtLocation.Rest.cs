using Microsoft.FSharp.Core;
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SignedInOptionalActionsPanelOfLocation<d, e, f, a, b, c>
    {
        public ViewInfo.Builder dcp;

        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal SignedInOptionalActionsPanelOfLocation(ViewInfo.Builder builder, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            dcp = builder;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the actions panel reader at the given actions location; the rest of the environment
    /// is carried over (ActionsPanelAtActionsLocation).
    /// </summary>
    [Serializable]
    internal sealed class SignedInActionsPanelAtActionsLocation<d, e, f, a, b, c>(ActionsLocation actions, Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader) : ActionsPanelAtActionsLocation<d, e, f, a, c, b>(actions, reader);

    /// <summary>
    /// Runs the actions panel reader and makes its panel the ValueSome of the optional panel (ActionsPanelAsValueSome).
    /// </summary>
    [Serializable]
    internal sealed class SignedInActionsPanelAsValueSome<d, e, f, a, b, c>(Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader) : ActionsPanelAsValueSome<d, e, f, a, c, b>(reader);

    /// <summary>
    /// A step that writes the same value and output in every environment.
    /// </summary>
    [Serializable]
    internal sealed class SignedInNoActionsPanel<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written) : ConstantStep<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);
}
