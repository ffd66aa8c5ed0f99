/*
 * Holds what the signed-out screen at a location needs after its panel step: the signed-out view
 * info, a ViewInfo.Builder and the environment captured when the holder was created. The
 * NotAuthenticatedInfo alias fixes every type parameter of the ViewInfo to the app's concrete
 * types: a Unit environment value, a Location target, an MVOption<Never> output value and the
 * string and Unit error slots.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using NotAuthenticatedInfo = GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, GarteNex.Mobile.App.WhenNotAuthenticated.View>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SignedOutScreenAtLocationWithGenericPanelBind
    {
        /// <summary>
        /// The signed-out view, typed through the NotAuthenticatedInfo alias.
        /// </summary>
        public NotAuthenticatedInfo valueViewInfo;
        /// <summary>
        /// Holds the builder passed to the constructor, unchanged.
        /// </summary>
        public ViewInfo.Builder djd;
        /// <summary>
        /// The environment of the call that created this holder, kept so that later steps read the
        /// same inputs.
        /// </summary>
        public AppEnvironment environment;

        /// <summary>
        /// Assigns the three values as given; nothing is validated or run at construction.
        /// </summary>
        internal SignedOutScreenAtLocationWithGenericPanelBind(NotAuthenticatedInfo valueViewInfo, ViewInfo.Builder djd, AppEnvironment environment)
        {
            this.valueViewInfo = valueViewInfo;
            this.djd = djd;
            this.environment = environment;
        }
    }
}
