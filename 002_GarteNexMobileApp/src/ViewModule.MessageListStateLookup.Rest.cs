/*
 * This looks up the message list entity in state and reads its keys.
 * ConstantUnitForMessageListStateLookup holds a fixed unit-or-error writer. BindKeyedState runs
 * the list's LookupEntityInfo with a key and two steps, ma and mb. BindVersionedState runs ma and
 * then mb in one environment and keeps only mb's value.
 */
namespace GarteNex.Mobile.App
{
    using System;
    using GarteNex.Mobile.App.Shared;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using GarteNex.Shared;
    using Microsoft.FSharp.Core;
    using MessageKeys = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;

    public static partial class ViewModule
    {
        internal sealed partial class ConstantUnitForMessageListStateLookup<d, e, f, T3, c, b>
        {
            /// <summary>
            /// This is the held writer whose value is Unit or a ViewError. It is public and not
            /// readonly, and only the constructor sets it here.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> a;

            /// <summary>
            /// The constructor stores the writer as given.
            /// </summary>
            internal ConstantUnitForMessageListStateLookup(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> a) => this.a = a;
        }

        /// <summary>
        /// Writes the message list as an entity target (ma), then reads its entity info from the
        /// state (mb) (the list's LookupEntityInfo).
        /// </summary>
        internal sealed partial class BindKeyedState<d, e, f, a, c, b>
        {
            /// <summary>
            /// A new LookupEntityInfo is built per call from the held key, ma and mb, then run with
            /// the environment. Generic a sets the environment value, c the output value inside
            /// AppViewOutputValue, and b the output message.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<EntityInfo<string, MessageKeys>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
                new EntityTargetModule.T.OnlineMessageList.LookupEntityInfo<Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>, b, AppViewOutputValue<Actions.View, c>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(key, ma, mb).Invoke(environment);
        }

        /// <summary>
        /// Runs the unit step (ma), then the message keys (mb).
        /// </summary>
        internal sealed partial class BindVersionedState<d, e, f, a, c, b>
        {
            /// <summary>
            /// The environment goes to ma first. The lambda drops ma's value, so ma counts only
            /// through how Then joins its writer. mb then runs with the same environment, and its
            /// keys are the result.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
                Then(ma.Reader.Invoke(environment), _ => mb.Reader.Invoke(environment));
        }
    }
}
