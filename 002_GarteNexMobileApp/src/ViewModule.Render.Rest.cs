/*
 * Composes the pieces of the signed-in screen as F# function objects over an environment with an
 * authenticated identity. The pieces are the location, the location's actions panel, the tab bar
 * run with its own environment value, the pair of tab bar and actions, and finally the identified
 * screen holding body and tab bar. Each class captures its inputs in the constructor and runs them
 * in Invoke through Then. An error in an earlier step therefore skips the later steps, while the
 * output written so far is kept. Steps that only read a value add an empty output, so they change
 * nothing in the written targets or actions.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class Render<TIdentified, TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction, TNotPermitted>
    {
        /// <summary>
        /// Render captures the identity, builder and environment once, in its constructor. The
        /// identity keeps the open type TIdentified.
        /// </summary>
        public TIdentified identity;
        public ViewInfo.Builder viewInfoBuilder;
        /// <summary>
        /// The identity type here is AuthenticatedIdentity, not the Identity of the root steps.
        /// </summary>
        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment;

        internal Render(TIdentified identity, ViewInfo.Builder builder, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
        {
            this.identity = identity;
            viewInfoBuilder = builder;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the tab bar with its own environment value (the navigation item and connectivity),
    /// the rest of the environment as given.
    /// </summary>
    [Serializable]
    internal class RenderTabBarView<TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>
    {
        /// <summary>
        /// Tab bar value that replaces the caller's own inner value when the tab bar reader runs.
        /// </summary>
        public Shared.TabBar.Environment tabBarEnvironment;
        /// <summary>
        /// The tab bar reader expects an environment whose inner value is a TabBar.Environment,
        /// which is why Invoke rebuilds the environment.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>> reader;

        internal RenderTabBarView(Shared.TabBar.Environment tabBarEnvironment, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>> reader)
        {
            this.tabBarEnvironment = tabBarEnvironment;
            this.reader = reader;
        }

        /// <summary>
        /// Returns the tab bar reader's writer unchanged, so its errors and output pass straight
        /// through to the caller.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
        {
            // Only language, video call flag and notification token are copied from the caller's
            // value. Its inner value of type TEnvironment is dropped in favour of
            // tabBarEnvironment.
            var value = environment.Value;
            // State, location, identity and time are passed on unchanged, so the tab bar sees the
            // same screen context as the caller.
            return reader.Reader.Invoke(new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>(environment.State, environment.Location, environment.Identity, environment.Now,
                new AppViewEnvironmentValue<Shared.TabBar.Environment>(value.Language, value.CanMakeVideoCall, value.NotificationToken, tabBarEnvironment)));
        }
    }

    /// <summary>
    /// Projects the location out of the view environment.
    /// </summary>
    [Serializable]
    internal class RenderCurrentLocation<TEnvironment> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Location>
    {
        /// <summary>
        /// One shared instance per TEnvironment. The class has no fields, so every call gives the
        /// same result for the same environment.
        /// </summary>
        internal static readonly RenderCurrentLocation<TEnvironment> Instance = new RenderCurrentLocation<TEnvironment>();

        /// <summary>
        /// Reads the field without touching state, identity or value, so it cannot fail and writes
        /// no output.
        /// </summary>
        public override Location Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) => environment.Location;
    }

    /// <summary>
    /// Lifts the location reader into a step that never fails and writes nothing.
    /// </summary>
    [Serializable]
    internal class RenderLocationView<TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>
    {
        /// <summary>
        /// Reader of the location, kept under the name ma.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Location> ma;

        /// <summary>
        /// Stores the reader; nothing runs until Invoke is called.
        /// </summary>
        internal RenderLocationView(Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Location> ma) => this.ma = ma;

        /// <summary>
        /// The result is always Ok with an empty output. Chaining this step with Then therefore
        /// never stops a chain and never adds targets or actions.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
            new(FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>.NewOk(ma.Reader.Invoke(environment)), Monoid.Empty<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>>());
    }

    /// <summary>
    /// Reads the location, then the panel of its actions (Actions.ViewModule.infoWhenLocation);
    /// a location without actions gives ValueNone.
    /// </summary>
    [Serializable]
    internal class RenderActionsView<TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>
    {
        public ViewInfo.Builder builder;
        /// <summary>
        /// Location step whose value is passed on. Unlike RenderLocationView's reader, its result
        /// type allows an error.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>> reader;

        internal RenderActionsView(ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// The environment goes both to the reader and to OptionalLocationActions, so the actions
        /// panel is read in the same context as the location. A failed location read skips the
        /// panel, and its error and output are returned as written.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
            Then(reader.Reader.Invoke(environment), location => OptionalLocationActions<TEnvironment, TStatus, TTabAction, TErrorValid, TErrorInvalid, TErrorStatus>(environment, location));
    }

    /// <summary>
    /// Runs the tab bar, then the actions panel, and pairs their values.
    /// </summary>
    [Serializable]
    internal class RenderTabBarWithActionsView<TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<(TabBar.View, FSharpValueOption<Actions.View>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>
    {
        /// <summary>
        /// Tab bar step, which runs first. If it fails, the actions step is never invoked.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>> tabBar;
        /// <summary>
        /// Actions panel step; its value may be ValueNone when the location has no actions.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>> actions;

        internal RenderTabBarWithActionsView(Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>> tabBar, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>> actions)
        {
            this.tabBar = tabBar;
            this.actions = actions;
        }

        /// <summary>
        /// Both steps read the same environment, and the actions output is appended after the tab
        /// bar output. Example: a tab bar step giving (Ok t, o1) and an actions step giving (Ok
        /// ValueNone, o2) yield (Ok (t, ValueNone), Append(o1, o2)); the final writer adds only an
        /// empty output.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<(TabBar.View, FSharpValueOption<Actions.View>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
            Then(tabBar.Reader.Invoke(environment), view => Then(actions.Reader.Invoke(environment), action =>
                new Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<(TabBar.View, FSharpValueOption<Actions.View>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>(
                    FSharpResult<(TabBar.View, FSharpValueOption<Actions.View>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>.NewOk((view, action)), Monoid.Empty<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>>())));
    }

    /// <summary>
    /// Runs the tab bar and actions step, writes the actions panel as the output's Actions, and
    /// gives the identified screen of the body and the tab bar.
    /// </summary>
    [Serializable]
    internal class RenderTabBarBodyView<TIdentified, TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction, TNotPermitted> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<FSharpResult<Identified<TIdentified, OkView>, TNotPermitted>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>
    {
        /// <summary>
        /// Identity that the finished screen is tagged with, through Identified.OfValues.
        /// </summary>
        public TIdentified identity;
        public ViewInfo.Builder builder;
        /// <summary>
        /// Body view built before this step; it goes unchanged into the OkView.
        /// </summary>
        public Body.View body;
        /// <summary>
        /// Step yielding the tab bar and the optional actions panel as a pair.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<(TabBar.View, FSharpValueOption<Actions.View>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>> reader;

        /// <summary>
        /// Captures identity, builder, body and reader. Nothing runs until Invoke is called with an
        /// environment.
        /// </summary>
        internal RenderTabBarBodyView(TIdentified identity, ViewInfo.Builder builder, Body.View body, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<(TabBar.View, FSharpValueOption<Actions.View>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>> reader)
        {
            this.identity = identity;
            this.builder = builder;
            this.body = body;
            this.reader = reader;
        }

        /// <summary>
        /// Item2, the optional panel, goes through WriteOptionalActions before the screen is built.
        /// Item1, the tab bar, goes into OkView beside the body. The inner result is always Ok
        /// here, so TNotPermitted never comes from this step; errors arrive only through the outer
        /// result, from the pair step or WriteOptionalActions.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<FSharpResult<Identified<TIdentified, OkView>, TNotPermitted>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
            Then(reader.Reader.Invoke(environment), pair =>
                Then(WriteOptionalActions<TStatus, TTabAction, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>(pair.Item2), _ =>
                    new Writer<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>, FSharpResult<FSharpResult<Identified<TIdentified, OkView>, TNotPermitted>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>(
                        FSharpResult<FSharpResult<Identified<TIdentified, OkView>, TNotPermitted>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>.NewOk(FSharpResult<Identified<TIdentified, OkView>, TNotPermitted>.NewOk(Identified.OfValues(identity, new OkView(body, pair.Item1)))),
                        Monoid.Empty<ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>>())));
    }
}
