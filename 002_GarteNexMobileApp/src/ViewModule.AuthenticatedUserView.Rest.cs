/*
 * Holds two view steps over the signed-out environment, whose identity slot is the plain Identity.
 * AuthenticatedUserView reads a location and renders ValueViewInfoAtLocation for it.
 * UnitResultWriter returns a writer fixed in advance and ignores its environment.
 */
namespace GarteNex.Mobile.App;

using System;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;

public static partial class ViewModule
{
    /// <summary>
    /// Reads the location, then shows the signed-out view with the screen for that location
    /// (ValueViewInfoAtLocation).
    /// </summary>
    internal sealed partial class AuthenticatedUserView<TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg, TValue, TEntityMsg, TOutput>
    {
        /// <summary>
        /// The location comes from the reader's own writer, and Then hands it on.
        /// ValueViewInfoAtLocation is built per call with the same environment, so the screen is
        /// rendered against the state the location was read from. Its six type arguments pass
        /// through in this class's order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) =>
            Then(reader.Reader.Invoke(environment), location => new ValueViewInfoAtLocation<TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg, TValue, TEntityMsg, TOutput>(valueViewInfo, builder, environment).Invoke(location));
    }

    internal sealed partial class UnitResultWriter<TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg, TValue, TEntityMsg, TOutput>
    {
        /// <summary>
        /// Every environment gets the same stored writer, so its output and its Unit or error
        /// result repeat unchanged on each call, and nothing is read.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) => writer;
    }
}
