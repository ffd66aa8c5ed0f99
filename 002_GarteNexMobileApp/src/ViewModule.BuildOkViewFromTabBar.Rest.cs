/*
 * Assembles the signed-in screen from the tab bar and the actions panel. ActionsFromLocation gets
 * the optional actions panel, and PairTabBarWithOptionalActions reads the tab bar and panel
 * together. BuildOkViewFromTabBar then turns that pair, with the body, into the identified result
 * through IdentifyTabBarResult.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ActionsFromLocation<TErrorA, TErrorB, TErrorC, TEnvironment, TOutput, TEntity>
    {
        /// <summary>
        /// The reader's writer is handed whole to ActionsOfLocation, along with the environment.
        /// ActionsOfLocation's type arguments run environment value, entity message, output value
        /// and then the errors, unlike this class's order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
            ActionsOfLocation<TEnvironment, TEntity, TOutput, TErrorA, TErrorB, TErrorC>(reader.Reader.Invoke(environment), environment);
    }

    internal sealed partial class PairTabBarWithOptionalActions<TErrorA, TErrorB, TErrorC, TEnvironment, TOutput, TEntity>
    {
        /// <summary>
        /// ma's reader runs as an argument, before Pair is called. mb's reader is wrapped in a
        /// function, so it runs only if and when Pair calls it.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
            Pair(ma.Reader.Invoke(environment), () => mb.Reader.Invoke(environment));
    }

    /// <summary>
    /// Writes the optional actions panel, then the identified screen of the body and the tab bar
    /// (the same step as IdentifyTabBarResult).
    /// </summary>
    internal sealed partial class BuildOkViewFromTabBar<TErrorA, TErrorB, TErrorC, TEnvironment, TOutput, TEntity>
    {
        /// <summary>
        /// Stores the pieces Invoke needs, and each call builds a fresh IdentifyTabBarResult from
        /// them.
        /// </summary>
        internal BuildOkViewFromTabBar(AuthenticatedIdentity identity, ViewInfo.Builder builder, Body.View body, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
        {
            this.identity = identity;
            this.builder = builder;
            this.body = body;
            this.environment = environment;
        }

        /// <summary>
        /// IdentifyTabBarResult takes TEntity before TOutput, the reverse of this class's order, so
        /// its fifth type argument is the entity message.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
            ValueTuple<TabBar.View, FSharpValueOption<Actions.View>> tabBarAndActions) =>
            new IdentifyTabBarResult<TErrorA, TErrorB, TErrorC, TEnvironment, TEntity, TOutput>(identity, builder, body, environment).Invoke(tabBarAndActions);
    }
}
