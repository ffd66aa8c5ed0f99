/*
 * Defines two F# function objects that hold the values a view step needs, and both yield the same
 * Writer result type. That result is a Writer over ViewOutput carrying a nested FSharpResult: the
 * innermost success is an Identified pair of AuthenticatedIdentity and OkView, the inner failure
 * is ErrorView, and the outer failure is ViewError. IdentifiedViewFunc takes the ViewEnvironment
 * as its argument. DeferredSessionViewFunc takes Unit and keeps an environment and a versioned
 * session state as fields, so it can be called with no argument. Each constructor only stores its
 * arguments, and the fields stay public and writable afterwards.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class IdentifiedViewFunc : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.OkView>, GarteNex.Mobile.App.ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// Its environment, output and error type arguments are exactly those of the function's
            /// own argument and result, so these types cannot change independently. It also carries
            /// WhenNotAuthenticated.View as a fourth type argument.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;

            /// <summary>
            /// The builder is shared with DeferredSessionViewFunc. Both classes store the same builder type
            /// so one instance can be handed from one to the other.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

            /// <summary>
            /// Maps the same ViewEnvironment to a Writer over the same ViewOutput type as the whole
            /// function, so output it writes has the function's output type. Its success value is a
            /// Location rather than an Identified view, and its failure is the same ViewError type
            /// the function returns.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Shared.Location, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>> reader;

            /// <summary>
            /// Because the constructor is internal, instances can only be created inside this
            /// assembly. It makes no null checks, so null arguments are stored as given.
            /// </summary>
            [DebuggerNonUserCode]
            internal IdentifiedViewFunc(GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<GarteNex.Mobile.App.Shared.Location, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>> reader)
            {
                // Each field takes its value straight from the parameter of the same name; no
                // field is derived from another.
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }

        [Serializable]
        internal sealed partial class DeferredSessionViewFunc : FSharpFunc<Unit, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.OkView>, GarteNex.Mobile.App.ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// Has the same Builder type as IdentifiedViewFunc.builder, so a builder held by one of
            /// the two classes can be assigned to the other.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

            /// <summary>
            /// The session state is wrapped in Versioned with an Int64Version, so a 64-bit version
            /// value travels with the state. The state's type arguments are Unit and a
            /// MobileUserSession.Token.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>> sessionVersionedState;

            /// <summary>
            /// Holds the environment that IdentifiedViewFunc would receive as its argument. It is
            /// captured at construction, so a later call works with this stored value rather than
            /// one passed in at call time.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>> environment;

            /// <summary>
            /// Because the class is marked Serializable, binary serialization of an instance also
            /// needs every field's type to be serializable. This constructor, like the other, is
            /// internal and has no argument checks.
            /// </summary>
            [DebuggerNonUserCode]
            internal DeferredSessionViewFunc(GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>> sessionVersionedState, GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>> environment)
            {
                // Nothing is copied or validated here, so later changes to a shared builder
                // instance are seen through this field.
                this.builder = builder;
                this.sessionVersionedState = sessionVersionedState;
                this.environment = environment;
            }
        }
    }
}
