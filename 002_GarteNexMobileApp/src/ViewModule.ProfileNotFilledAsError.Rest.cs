/*
 * Holds one prebuilt writer whose Ok value is an optional actions panel, for a profile form step
 * without a panel.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ProfileFormNoActionsPanel<d, e, f, T3, c, b>
    {
        /// <summary>
        /// Its writer type matches the one SignedInNoActionsPanel wraps.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> a;

        internal ProfileFormNoActionsPanel(
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> a)
        {
            this.a = a;
        }
    }
}
