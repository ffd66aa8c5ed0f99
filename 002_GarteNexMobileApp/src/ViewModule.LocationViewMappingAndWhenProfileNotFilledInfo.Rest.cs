/*
 * Turns an environment whose location may be absent into the root view. The reader yields a
 * Location, and LocationViewClosure produces the view for it. LocationViewClosure is built on each
 * call with the builder and this same environment, so the view sees the state and identity the
 * location was read from.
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
    /// Reads the optional location, then the root view at it (LocationViewClosure).
    /// </summary>
    internal sealed partial class LocationViewMapping
    {
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            Then(reader.Reader.Invoke(environment), location => new LocationViewClosure(viewInfoBuilder, environment).Invoke(location));
    }
}
