/*
 * Chains a unit-result reader into the deferred signed-out screen, whose success nests an
 * identified authenticated identity or an ErrorView.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

using AppEnvironment = ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
using AppWriter = Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the unit step, then the signed-out view (AppDeferredSignedOutScreenAsError) against the same environment.
    /// </summary>
    internal sealed partial class AppRecordedActionStepThenSignedOutAsError
    {
        /// <summary>
        /// The unit step's value is dropped. The screen is built from the captured view info and
        /// builder and this call's environment, then invoked with null, the runtime value of F#
        /// unit.
        /// </summary>
        public override AppWriter Invoke(AppEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), _ => new AppDeferredSignedOutScreenAsError(valueViewInfo, builder, environment).Invoke(null));
    }
}
