/*
 * Fixes the identified page and the optional actions panel to the app's concrete environment,
 * output and error types, which the using aliases name once. IdentifiedView chains its body reader
 * into BodyWithTabBarAndActions. That step's first error slot is fixed to
 * EntityStatusView<string>, the next three type arguments to Unit, and the last two to Location
 * and MVOption<Never>. OptionalAction runs its stored reader and lifts the result through
 * SomeActions.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App;

using PageWriter = Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppViewError>>;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the body (with the output it wrote), then the tab bar and the actions panel (BodyWithTabBarAndActions).
    /// </summary>
    internal sealed partial class IdentifiedView
    {
        /// <summary>
        /// These type arguments have to agree with AppOutput and AppViewError, so that the
        /// continuation returns the same PageWriter type as the body step.
        /// </summary>
        public override PageWriter Invoke(AppEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), bodyWithOutput => new BodyWithTabBarAndActions<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(identity, builder, environment).Invoke(bodyWithOutput));
    }

    /// <summary>
    /// Runs the actions panel reader and wraps its view as present.
    /// </summary>
    internal sealed partial class OptionalAction : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppViewError>>>
    {
        /// <summary>
        /// ma runs against the environment as given. Unlike OptionalLocationActions, there is no
        /// check here of whether the location has actions.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppViewError>> Invoke(AppEnvironment environment) =>
            SomeActions(ma.Reader.Invoke(environment));
    }
}
