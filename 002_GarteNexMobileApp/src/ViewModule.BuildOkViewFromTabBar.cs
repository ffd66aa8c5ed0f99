/*
 * Function objects that each take the view environment (state, location, authenticated identity, a
 * timestamp and an app-specific value) and return a writer. The writer pairs the view output
 * gathered so far with a result that is either a value or a ViewError. The pieces chain together:
 * a location reader feeds the optional actions view, and that reader is paired with a tab bar
 * reader into a tuple. The tuple, together with a captured identity, body and environment, leads
 * to the successful view. MapToOkView runs a unit-valued reader and, only on success, wraps body
 * and tab bar in an OkView tagged with the identity; errors and output pass through unchanged.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Reads the current location and turns it into the optional actions view.
        /// </summary>
        internal sealed partial class ActionsFromLocation<TErrorA, TErrorB, TErrorC, TEnvironment, TOutput, TEntity>
            : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Builder handed along with the location reader, stored exactly as given at
            /// construction.
            /// </summary>
            public ViewInfo.Builder builder;
            /// <summary>
            /// Reader whose success value is a Location; its writer carries the output and the
            /// result that the actions step starts from.
            /// </summary>
            public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader;

            internal ActionsFromLocation(
                ViewInfo.Builder builder,
                Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader)
            {
                this.builder = builder;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Combines the tab bar reader and the actions reader into one reader of both results.
        /// </summary>
        internal sealed partial class PairTabBarWithOptionalActions<TErrorA, TErrorB, TErrorC, TEnvironment, TOutput, TEntity>
            : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// First reader of the pair; it yields the tab bar view, which fills the first slot of
            /// the resulting tuple.
            /// </summary>
            public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> ma;
            /// <summary>
            /// Second reader of the pair; its success is a value option, so ValueNone stands for no
            /// actions view and fills the second slot as is.
            /// </summary>
            public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> mb;

            internal PairTabBarWithOptionalActions(
                Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> ma,
                Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> mb)
            {
                // Both readers are only stored here; neither is run until this function is
                // invoked.
                this.ma = ma;
                this.mb = mb;
            }
        }

        /// <summary>
        /// A reader that ignores the environment and returns a fixed writer.
        /// </summary>
        internal sealed class ReturnWriter<TErrorA, TErrorB, TErrorC, TEnvironment, TOutput, TEntity>
            : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Captured once at construction, so every call returns this same writer with the same
            /// output and result.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer;

            internal ReturnWriter(Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// The environment parameter is discarded, which lets a writer that is already computed
            /// stand wherever a function over this environment is expected.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> _)
            {
                return writer;
            }
        }

        /// <summary>
        /// A second reader that ignores the environment and returns a fixed writer.
        /// </summary>
        internal sealed class ReturnWriterAlt<TErrorA, TErrorB, TErrorC, TEnvironment, TOutput, TEntity>
            : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Same shape and behavior as the writer in ReturnWriter: captured at construction and
            /// returned unchanged.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer;

            internal ReturnWriterAlt(Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// Also ignores its argument, so calls with two different environments give back the
            /// same writer instance.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> _)
            {
                return writer;
            }
        }

        /// <summary>
        /// Creates the successful view tied to the authenticated identity.
        /// </summary>
        internal sealed class CreateOkView : FSharpFunc<Unit, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>
        {
            /// <summary>
            /// Identity that the finished view is tagged with through Identified.
            /// </summary>
            public AuthenticatedIdentity identity;
            /// <summary>
            /// Body and tab bar arrive already built; Invoke only places them into an OkView.
            /// </summary>
            public Body.View body;
            public TabBar.View tabBar;

            internal CreateOkView(AuthenticatedIdentity identity, Body.View body, TabBar.View tabBar)
            {
                this.identity = identity;
                this.body = body;
                this.tabBar = tabBar;
            }

            /// <summary>
            /// Takes Unit so it can serve as the mapping function for a Unit-valued result; it
            /// always returns Ok, so no ErrorView is produced on this path.
            /// </summary>
            public override FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> Invoke(Unit _)
            {
                // Body goes first and tab bar second, matching the order of the OkView constructor
                // arguments.
                OkView okView = new OkView(body, tabBar);
                // Example: identity I, body B and tab bar T give Ok(Identified(I, OkView(B, T))).
                return FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewOk(new Identified<AuthenticatedIdentity, OkView>(identity, okView));
            }
        }

        /// <summary>
        /// Runs the given reader and maps its result to the successful view, keeping the output.
        /// </summary>
        internal sealed class MapToOkView<TErrorA, TErrorB, TErrorC, TEnvironment, TOutput, TEntity>
            : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Identity, body and tab bar are kept separately and copied into a new CreateOkView on
            /// each Invoke.
            /// </summary>
            public AuthenticatedIdentity identity;
            public Body.View body;
            public TabBar.View tabBar;
            /// <summary>
            /// Unit-valued reader that contributes output and may fail; its success carries no data
            /// beyond allowing the view to be built.
            /// </summary>
            public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> ma;

            internal MapToOkView(
                AuthenticatedIdentity identity,
                Body.View body,
                TabBar.View tabBar,
                Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> ma)
            {
                this.identity = identity;
                this.body = body;
                this.tabBar = tabBar;
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
            {
                // Runs the wrapped reader first with the same environment; its writer supplies
                // both the output that is kept and the outer result that decides success.
                Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> outputResult = ma.Reader.Invoke(environment);
                // A fresh CreateOkView is built on each call from the captured fields; it is only
                // passed on here, not invoked.
                FSharpFunc<Unit, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> createOkView = new CreateOkView(identity, body, tabBar);
                // Result.Map calls createOkView only when the outer result is Ok, and an Error is
                // passed through with no view built. For example, Ok () becomes
                // Ok(Ok(Identified(identity, OkView(body, tabBar)))), while Error e stays Error e.
                // The output from ma is carried over as is in both cases.
                return new Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                    ResultModule.Map<Unit, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(createOkView, outputResult.Value),
                    outputResult.Output);
            }
        }

        /// <summary>
        /// Builds the successful view from the tab bar and the optional actions view.
        /// </summary>
        internal sealed partial class BuildOkViewFromTabBar<TErrorA, TErrorB, TErrorC, TEnvironment, TOutput, TEntity>
            : FSharpFunc<ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>, Writer<ViewOutput<EntityTarget, TEntity, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Identity that the resulting OkView is tagged with.
            /// </summary>
            public AuthenticatedIdentity identity;
            /// <summary>
            /// Builder of the same type as the one held by ActionsFromLocation, kept next to the
            /// body.
            /// </summary>
            public ViewInfo.Builder builder;
            /// <summary>
            /// Body view that is placed into the OkView beside the tab bar taken from the input
            /// tuple.
            /// </summary>
            public Body.View body;
            /// <summary>
            /// Environment captured as a field, since this function's argument is the tab bar and
            /// actions tuple rather than the environment itself.
            /// </summary>
            public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment;
        }
    }
}
