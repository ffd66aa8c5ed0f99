/*
 * Wraps F# function values for a mobile-user view. One function takes a view environment and
 * yields a result that was fixed when the function was built. The other takes entity info and
 * keeps a view environment captured at construction. Both produce the same Writer type, carrying
 * either the versioned user state or a view error.
 */
using System;
using System.Diagnostics;

using Microsoft.FSharp.Core;

using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    using A = Actions;
    using S = Shared;

    public static partial class ViewModule
    {
        internal sealed partial class MobileUserAbsence : FSharpFunc<ViewEnvironment<S.State, S.Location, S.Identity, DateTimeOffset, S.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<S.EntityTarget, S.Location, S.AppViewOutputValue<A.View, MVOption<Never>>>, FSharpResult<Versioned<Int64Version, global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// Stores the precomputed Writer. Its contents, whether success or error, are decided
            /// by the caller before this function exists.
            /// </summary>
            [DebuggerNonUserCode]
            internal MobileUserAbsence(Writer<ViewOutput<S.EntityTarget, S.Location, S.AppViewOutputValue<A.View, MVOption<Never>>>, FSharpResult<Versioned<Int64Version, global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result)
            {
                this.a = result;
            }

            public override Writer<ViewOutput<S.EntityTarget, S.Location, S.AppViewOutputValue<A.View, MVOption<Never>>>, FSharpResult<Versioned<Int64Version, global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<S.State, S.Location, S.Identity, DateTimeOffset, S.AppViewEnvironmentValue<Unit>> environment)
            {
                // The environment argument is ignored. Every call returns the same stored Writer,
                // so the outcome does not vary with state, location, identity or time passed in
                // later.
                return a;
            }
        }

        [Serializable]
        internal sealed partial class MobileUserViewOfEntityInfo : FSharpFunc<EntityInfo<string, Versioned<Int64Version, global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress>>>, Writer<ViewOutput<S.EntityTarget, S.Location, S.AppViewOutputValue<A.View, MVOption<Never>>>, FSharpResult<Versioned<Int64Version, global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// Holds the environment supplied at construction, so it travels with the function when
            /// the function is applied to entity info. It is hidden from debugger displays.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<S.State, S.Location, S.Identity, DateTimeOffset, S.AppViewEnvironmentValue<Unit>> environment;

            [DebuggerNonUserCode]
            internal MobileUserViewOfEntityInfo(ViewEnvironment<S.State, S.Location, S.Identity, DateTimeOffset, S.AppViewEnvironmentValue<Unit>> environment)
            {
                // Keeps the given environment without modifying it.
                this.environment = environment;
            }
        }
    }
}
