/*
 * Constructs the function object that maps a Location to an actions view result, storing the given
 * builder and environment in its fields.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ActionsViewOfLocation : FSharpFunc<Location, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// Neither argument is checked for null, so a null builder or environment is stored as
        /// given.
        /// </summary>
        internal ActionsViewOfLocation(
            ViewInfo.Builder builder,
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment
        )
        {
            dkj = builder;
            // The "this." qualifier is required because the parameter shadows the field of the
            // same name.
            this.environment = environment;
        }
    }
}
