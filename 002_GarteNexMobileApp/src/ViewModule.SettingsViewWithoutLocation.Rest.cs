/*
 * Stores one settings step for a screen whose environment has Unit in place of a location and an
 * AuthenticatedIdentity. The step, ma, is a Reader from that environment to a Writer whose output
 * can name a Location. Its result is either an Actions.Settings.View or a ViewError.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class MapSettingsViewForActionsLocation
        {
            /// <summary>
            /// The last two ViewError type arguments are Unit here, so only the first three slots
            /// can carry status views.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.Settings.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma;

            internal MapSettingsViewForActionsLocation(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.Settings.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma)
            {
                this.ma = ma;
            }
        }
    }
}
