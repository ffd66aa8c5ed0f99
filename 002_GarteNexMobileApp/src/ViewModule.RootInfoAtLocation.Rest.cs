/*
 * Both closures rerun the root info view's reader with a rebuilt environment whose location slot
 * is filled in, and they keep State, Now and Value from the current environment. ViewReaderClosure
 * first runs its own reader to get a location and an identity, then feeds both into the info view.
 * LocationViewClosure takes the location as an argument and keeps the identity from the
 * environment it captured.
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
    /// Reads the location and identity, then shows the root view (info) at that location for that
    /// identity.
    /// </summary>
    internal sealed partial class ViewReaderClosure
    {
        /// <summary>
        /// The pair's location is wrapped as ValueSome and its identity replaces the environment's,
        /// so on this path the info view always sees a present location.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            Then(reader.Reader.Invoke(environment), locationAndIdentity =>
                info().ViewInfo.Reader.Invoke(new ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>(environment.State, FSharpValueOption<Location>.NewValueSome(locationAndIdentity.Item1), locationAndIdentity.Item2, environment.Now, environment.Value)));
    }

    /// <summary>
    /// The root view (info) at the given location, in the captured environment.
    /// </summary>
    internal sealed partial class LocationViewClosure
    {
        /// <summary>
        /// The location is passed through as given, so ValueNone reaches the info view unchanged;
        /// the identity comes from the captured environment, not from an argument.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(FSharpValueOption<Location> location) =>
            info().ViewInfo.Reader.Invoke(new ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>(environment.State, location, environment.Identity, environment.Now, environment.Value));
    }
}
