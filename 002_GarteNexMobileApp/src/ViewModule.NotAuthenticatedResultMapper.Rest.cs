/*
 * Generic forms of the signed-out steps, with type parameters for the error slots, the environment
 * value and the output. ConstantUnitBeforeNotAuthenticatedView stores a prebuilt unit writer.
 * NotAuthenticatedViewReader runs its unit reader, then builds NotAuthenticatedViewThunk from the
 * view info, the builder and this call's environment. It invokes that thunk with null, the runtime
 * value of F# unit.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ConstantUnitBeforeNotAuthenticatedView<d, e, f, T3, c, b>
    {
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> a;

        /// <summary>
        /// Stores the writer as given; no environment is needed to build it.
        /// </summary>
        internal ConstantUnitBeforeNotAuthenticatedView(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> a) => this.a = a;
    }

    /// <summary>
    /// Runs the actions step, then the not-signed-in view as the app's error view.
    /// </summary>
    internal sealed partial class NotAuthenticatedViewReader<d, e, f, a, c, b>
    {
        /// <summary>
        /// The reader's Unit value is discarded. The environment is passed to the thunk, so the
        /// signed-out view is read from the same environment as the step before it.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), _ => new NotAuthenticatedViewThunk<d, e, f, a, c, b>(valueViewInfo, builder, environment).Invoke(null));
    }
}
