/*
 * Holds two F# closures for the profile page's update-command view. The first is a constant
 * function: it returns one precomputed writer of command status or view error whatever view
 * environment it is given. The second, a function from unit to a view info that yields command
 * status, captures the mobile user entity view info and an optional update command state. Each
 * keeps its captured values in public fields that only its constructor assigns.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Pages;
using GeorgianAddress = GarteNex.Shared.GeorgianAddress;
using State = GarteNex.Mobile.App.Shared.State;

namespace GarteNex.Mobile.App.Pages.Profile
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Derives from FSharpFunc so F# code can call it as a function from view environment to
        /// writer, as it would a lambda.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSubmitStatusWriter<T0, c, d, g, h, b, e, f> : FSharpFunc<ViewEnvironment<State, T0, AuthenticatedIdentity, c, d>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
        {
            [DebuggerNonUserCode]
            internal ConstantSubmitStatusWriter(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> value) : base()
            {
                this.value = value;
            }

            /// <summary>
            /// The environment argument is ignored. Every call returns the same writer reference
            /// captured at construction, so the result cannot change with state, identity or any
            /// other environment content.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<State, T0, AuthenticatedIdentity, c, d> _arg1)
            {
                return value;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> value;
        }

        [Serializable]
        internal sealed partial class ProfileUpdateStatusInfo<a, b, c, g, h, d, e, f> : FSharpFunc<Unit, ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, CommandStatus<UpdateMobileUserCommandRequest, string>>>
        {
            /// <summary>
            /// View info over the mobile user entity. Its result is entity info keyed by string,
            /// wrapping a user state versioned by an Int64 version and using Georgian addresses.
            /// </summary>
            public ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>> pMobileUserEntityViewInfo;

            /// <summary>
            /// Both arguments are stored without any check, so a null view info is kept as given.
            /// </summary>
            [DebuggerNonUserCode]
            internal ProfileUpdateStatusInfo(ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>, EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>> pMobileUserEntityViewInfo, FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>> commandStateOption) : base()
            {
                this.pMobileUserEntityViewInfo = pMobileUserEntityViewInfo;
                this.commandStateOption = commandStateOption;
            }

            /// <summary>
            /// Holds ValueNone when no update command state was supplied. As a struct option, the
            /// field itself can never be null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpValueOption<CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse>> commandStateOption;
        }
    }
}
