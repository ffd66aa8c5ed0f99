/*
 * Holds three steps of the root signed-out screen, fixed to a Unit environment value, Location
 * entity messages and MVOption<Never> output. BindLocationToView reads a location and renders
 * ValueViewInfoAtLocation for it with its stored value view info, builder and environment.
 * MobileUserEntityLookup passes its key and its two readers, ma and mb, to the user target's
 * LookupEntityInfo and returns that step's writer. ReturnMobileUserStateWriter holds a ready
 * writer of the versioned user state and returns it for any environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using ViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using MobileUserState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class BindLocationToView
    {
        /// <summary>
        /// Reads the location, then shows its actions panel and the signed-out view.
        /// </summary>
        public override Writer<ViewOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            Then(reader.Reader.Invoke(environment), location => new ValueViewInfoAtLocation<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(valueViewInfo, builder, environment).Invoke(location));
    }

    internal sealed partial class MobileUserEntityLookup
    {
        /// <summary>
        /// The user entity of the key in the app state, as the user target's lookup reads it.
        /// </summary>
        public override Writer<ViewOutput, FSharpResult<EntityInfo<string, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            new EntityTargetModule.P.MobileUser.LookupEntityInfo<Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>, Location, AppViewOutputValue<Actions.View, MVOption<Never>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>(key, ma, mb).Invoke(environment);
    }

    internal sealed partial class ReturnMobileUserStateWriter
    {
        /// <summary>
        /// The writer's result is either the versioned user state or the screen's five-part error.
        /// That result and the output already in the writer come back unchanged from each Invoke,
        /// since the environment is never consulted.
        /// </summary>
        internal ReturnMobileUserStateWriter(Writer<ViewOutput, FSharpResult<MobileUserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// The stored writer, whatever the environment.
        /// </summary>
        public override Writer<ViewOutput, FSharpResult<MobileUserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> _arg1) => writer;
    }
}
