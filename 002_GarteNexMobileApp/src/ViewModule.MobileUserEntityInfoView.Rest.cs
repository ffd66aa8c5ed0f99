/*
 * Two view steps over the same app view environment. ViewEntityInfoFunction keeps the environment
 * it was built with, so each later call reads the same state, location, identity and time.
 * CombineFunctionZ passes two readers of that environment to SequenceStep. Both readers write the
 * same ViewOutput type and fail with the same ViewError type. The first yields only Unit, so it
 * can contribute output or an error but no value. The combined step's value type is the second
 * reader's versioned mobile user state.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ViewEntityInfoFunction<TClientInputErr, TServerOutputErr, TAppActionErr, TAppActionViewEnvironmentValue, TAppActionViewOutputValue, TAppActionViewOutputTarget>
    {
        /// <summary>
        /// Set once by the constructor and never reassigned here, so every use of this object sees
        /// the environment it was created with.
        /// </summary>
        public ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>> environment;

        /// <summary>
        /// Stores the environment as given, without any check; nothing is evaluated when the object
        /// is constructed.
        /// </summary>
        internal ViewEntityInfoFunction(ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>> environment) => this.environment = environment;
    }

    /// <summary>
    /// Runs the refresh step (ma), then gives the profile of the second step (mb).
    /// </summary>
    internal sealed class CombineFunctionZ<TClientInputErr, TServerOutputErr, TAppActionErr, TAppActionViewEnvironmentValue, TAppActionViewOutputValue, TAppActionViewOutputTarget>(Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>> ma, Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>> mb)
        : SequenceStep<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>, ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(ma, mb);
}
