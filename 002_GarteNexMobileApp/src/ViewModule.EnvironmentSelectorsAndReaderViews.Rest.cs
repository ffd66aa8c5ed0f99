/*
 * LocationReaderView stores a reader that gets the Location out of a signed-in environment.
 * ConstantView ignores the environment it receives and returns the writer it holds.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class LocationReaderView<TError1, TError2, TError3, TEnvironmentValue, TOutputKey, TOutputValue>
    {
        /// <summary>
        /// The reader's result is the Location itself, read from an environment with a Location
        /// slot and an authenticated identity.
        /// </summary>
        public Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.Location> ma;

        internal LocationReaderView(Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Shared.Location> ma) => this.ma = ma;
    }

    internal sealed partial class ConstantView<TError1, TError2, TError3, TEnvironmentValue, TOutputKey, TOutputValue>
    {
        /// <summary>
        /// The environment argument is never read. Every call returns the same writer, with the
        /// same Ok Unit or error and the same output.
        /// </summary>
        public override Writer<ViewOutput<Shared.EntityTarget, TOutputKey, Shared.AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment) => writer;
    }
}
