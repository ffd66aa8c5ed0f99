/*
 * Two F# function objects hold the values needed to build the signed-out view, so F# code can call
 * them like ordinary functions. The first takes a whole view environment. It keeps a reader that
 * maps such an environment to a writer whose result is either an optional action view or a view
 * error. The second takes only a location and keeps an environment fixed when it is built. Both
 * return a writer of view output whose result is an identified authenticated view or an error
 * view, nested inside an outer view-error result, a different shape from the reader's result.
 */
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class OptionalPanelThenSignedOutForValueViewClosure<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<ViewOutput<EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The debugger steps over this constructor. It only copies its three arguments into
            /// fields and checks none of them, so a null argument is stored as given.
            /// </summary>
            [DebuggerNonUserCode]
            internal OptionalPanelThenSignedOutForValueViewClosure (GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> reader) {
                // The last type argument of this view info is the not-authenticated view, so it
                // describes the signed-out screen rather than the reader's action view.
                this.valueViewInfo = valueViewInfo;
                // The builder is kept under the field name ddm.
                this.ddm = builder;
                // The reader is stored as given and is not run here. It maps an environment to an
                // optional action view or a view error.
                this.reader = reader;

            }
        }

        [Serializable]
        internal sealed partial class SignedOutScreenAtLocationForValueViewClosure<d, e, f, a, b, c> : FSharpFunc<GarteNex.Mobile.App.Shared.Location, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// This field and the two below it are hidden from debugger variable windows. It holds
            /// the same kind of signed-out view info as the other closure.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;

            /// <summary>
            /// Holds the builder passed to the constructor, unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder ddn;

            /// <summary>
            /// This environment is fixed at construction, while the closure's own argument is only
            /// a location.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>
                environment;


            /// <summary>
            /// Like the first closure's constructor, it stores each argument without checking it.
            /// </summary>
            [DebuggerNonUserCode]
            internal SignedOutScreenAtLocationForValueViewClosure (GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
            {
                // The fields are public, so code in the same assembly can read or replace them
                // after construction.
                this.valueViewInfo = valueViewInfo;
                this.ddn = builder;
                this.environment = environment;
            }
        }
    }
}
