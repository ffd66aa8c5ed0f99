/*
 * Pieces of the signed-in screen with a tab bar. RunBuilderReader reads a location and finds its
 * optional actions panel through ActionsOfLocation. ZipTabBarAndActions runs a tab-bar reader and
 * an actions reader and pairs their values. IdentifyTabBarResult takes that pair, writes the panel
 * if there is one, and passes the body, tab bar and identity to IdentifyReaderResult. The pair
 * built by the zip is therefore the input that the last step splits apart.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class RunBuilderReader<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>
    {
        /// <summary>
        /// ActionsOfLocation receives the writer from the reader that has already run, together
        /// with the environment, not the reader itself.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            ActionsOfLocation<TEnvironmentValue, TOutputState, TOutputValue, TErrorA, TErrorB, TErrorC>(reader.Reader.Invoke(environment), environment);
    }

    internal sealed partial class ZipTabBarAndActions<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>
    {
        /// <summary>
        /// The tab-bar reader runs first, because its result is Pair's argument; the actions reader
        /// sits inside a lambda, so Pair decides whether and when it runs.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            Pair(tabBarReader.Reader.Invoke(environment), () => actionsReader.Reader.Invoke(environment));
    }

    /// <summary>
    /// Writes the optional actions panel, then the identified screen of the body and the tab bar.
    /// </summary>
    internal sealed partial class IdentifyTabBarResult<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>
    {
        /// <summary>
        /// Stores the four values as given; Invoke runs against this environment, not one supplied
        /// later.
        /// </summary>
        internal IdentifyTabBarResult(AuthenticatedIdentity identity, ViewInfo.Builder builder, Body.View body, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            this.identity = identity;
            this.builder = builder;
            this.body = body;
            this.environment = environment;
        }

        public override Writer<ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
            ValueTuple<TabBar.View, FSharpValueOption<Actions.View>> tabBarAndActions)
        {
            // Splits the pair built by ZipTabBarAndActions into the tab bar and the optional
            // panel.
            var (tabBar, actions) = tabBarAndActions;
            // WriteOptionalActions is called even when actions is ValueNone, so both branches
            // below get a writer.
            var written = WriteOptionalActions<TOutputState, TOutputValue, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(actions);
            // The same writer goes into either class: IsSome picks ReturnWriterFirst and ValueNone
            // picks ReturnWriterSecond, which keeps the two cases apart by type.
            FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> step =
                actions.IsSome ? new ReturnWriterFirst<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>(written) : new ReturnWriterSecond<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>(written);
            // The chosen step is wrapped in a Reader and handed, with the identity, body and tab
            // bar, to IdentifyReaderResult, which is then run on the stored environment.
            return new IdentifyReaderResult<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputState, TOutputValue>(identity, body, tabBar,
                new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(step)).Invoke(environment);
        }
    }
}
