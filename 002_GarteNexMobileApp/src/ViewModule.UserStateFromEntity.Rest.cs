/*
 * Building blocks for getting the mobile user's versioned state out of its entity.
 * MobileUserStateFromEntityInfo captures an environment. Each small sealed class wraps one writer
 * that is already computed and hands it to ConstantStep, which lets that case sit in a pipeline
 * that takes the environment as input. Four of these classes hold a user-state result and differ
 * only by name, which keeps the cases apart by type; OutdatedMobileUserFlag holds a Unit result
 * instead. OutdatedFlagThenMobileUser joins a flag reader and a user-state reader in a
 * SequenceStep whose final result is the user state.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using UserState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;

public static partial class ViewModule
{
    internal sealed partial class MobileUserStateFromEntityInfo<d, e, f, a, b, c>
    {
        /// <summary>
        /// Environment captured for later steps; its identity slot is the general Identity, not an
        /// authenticated one.
        /// </summary>
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// Stores the environment as given.
        /// </summary>
        internal MobileUserStateFromEntityInfo(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) => this.environment = environment;
    }

    /// <summary>
    /// Adds nothing beyond its type; the writer, computed before this class is built, goes to
    /// ConstantStep as it is.
    /// </summary>
    internal sealed class OkMobileUserBesideError<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<UserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<UserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);

    /// <summary>
    /// Same shape as the user-state steps but with a Unit result, which is the result type the flag
    /// reader of OutdatedFlagThenMobileUser takes.
    /// </summary>
    internal sealed class OutdatedMobileUserFlag<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);

    /// <summary>
    /// The outdated flag, then the last good state.
    /// </summary>
    internal sealed class OutdatedFlagThenMobileUser<d, e, f, a, b, c>(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> flag, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<UserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ok)
        : SequenceStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, UserState>(flag, ok);

    /// <summary>
    /// Identical in shape to OkMobileUserBesideError; only the class name tells these two Ok cases
    /// apart.
    /// </summary>
    internal sealed class OkMobileUserWithoutError<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<UserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<UserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);

    /// <summary>
    /// Holds the writer for the failed case; whether that writer's result is Ok or Error is settled
    /// by the code that built it, not here.
    /// </summary>
    internal sealed class FailedMobileUser<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<UserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<UserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);

    /// <summary>
    /// Holds the writer for the absent case, with the same user-state result type as the other
    /// steps, so every case fits one slot.
    /// </summary>
    internal sealed class AbsentMobileUser<d, e, f, a, b, c>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<UserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written)
        : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<UserState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);
}
