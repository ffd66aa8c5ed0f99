/*
 * Two F# function objects used to build view output. The first takes a whole view environment
 * (state, location, identity, timestamp and app value) and returns a Writer over view output. That
 * Writer carries a nested result: an identified authenticated OkView, an ErrorView, or a
 * ViewError. The second takes a bare Location and returns the same Writer type. Both hold the same
 * kind of view info, with WhenNotAuthenticated.View as its last type argument, plus a
 * ViewInfo.Builder; the first also holds a reader, the second an environment.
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
    internal sealed partial class OptionalPanelThenSignedOutForLocationView<d, e, f, a, c, b>
        : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget,
                b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The reader's result type differs from this function's: it yields an optional
        /// Actions.View or a ViewError, not the nested identified result.
        /// </summary>
        internal OptionalPanelThenSignedOutForLocationView(
            ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>,
                    EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo,
            ViewInfo.Builder builder,
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                Writer<ViewOutput<EntityTarget,
                    b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>,
                        EntityStatusView<string>, d, e, f>>>> reader)
        {
            this.valueViewInfo = valueViewInfo;
            // The builder argument is stored under the field name dhc.
            dhc = builder;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed partial class SignedOutScreenAtLocationForViewReader<d, e, f, a, c, b>
        : FSharpFunc<Location, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>,
            ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>,
                EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;

        /// <summary>
        /// Holds the builder argument passed to the constructor.
        /// </summary>
        public ViewInfo.Builder dhd;

        /// <summary>
        /// Its type uses the same five parameters as the environment the first class takes as
        /// input.
        /// </summary>
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// Only stores its three arguments without checking them, so null values are kept as given.
        /// </summary>
        internal SignedOutScreenAtLocationForViewReader(
            ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>,
                    EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo,
            ViewInfo.Builder builder,
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            dhd = builder;
            this.environment = environment;
        }
    }
}
