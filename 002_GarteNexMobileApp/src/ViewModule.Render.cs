/*
 * Renders a body view inside a tab-bar screen by building a chain of reader-based view infos and
 * running the outermost one. Render is an F# function value that takes a body view and the current
 * view output. From these it builds, in order, a tab bar stage, a location stage, an actions stage
 * that consumes the location stage, a stage that pairs the tab bar with the actions, and a body
 * stage that wraps that pair. Each stage is a Reader over the same view environment type that
 * yields a Writer over the view output and a Result of either that stage's view or a ViewError.
 * Only the body stage's reader is invoked here; each earlier stage is passed into the render
 * object of a later one.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class Render<TIdentified, TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction, TNotPermitted>
            : FSharpFunc<
                (Body.View, ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>),
                Writer<
                    ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                    FSharpResult<
                        FSharpResult<Identified<TIdentified, OkView>, TNotPermitted>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>
        {
            /// <summary>
            /// The result nests two Results. The outer one is Error with a ViewError when rendering
            /// fails. The inner one is Ok with the identified OkView, or Error with TNotPermitted,
            /// so "not permitted" stays apart from render errors.
            /// </summary>
            public override Writer<
                ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                FSharpResult<
                    FSharpResult<Identified<TIdentified, OkView>, TNotPermitted>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>> Invoke(
                (Body.View, ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>) input)
            {
                // Of the output, only the cua value and the connectivity issues are read below, to
                // build the tab bar environment.
                var (bodyView, output) = input;

                // This environment is captured once by RenderTabBarView, so the tab bar sees these
                // values as they stood when Invoke was called.
                var tabBarEnvironment = new Shared.TabBar.Environment(output.Value.cua, output.ConnectivityIssues);

                // These type arguments must match the environment, output and error types of the
                // readers below, because this ViewInfo is handed to RenderTabBarView.
                var tabBarInfo = TabBar.ViewModule.info<
                    Shared.State,
                    Shared.Location,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>();

                // The tab bar stage pairs the captured tab bar environment with the ViewInfo from
                // tabBarInfo. It produces a TabBar.View or a ViewError in the shared output and
                // error types.
                var tabBarViewInfo = new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                    ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>,
                    TabBar.View>(
                    new Reader<
                        ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                        Writer<
                            ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                            FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>(
                        new RenderTabBarView<TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction>(tabBarEnvironment, tabBarInfo.ViewInfo)));

                // This builder goes only to RenderActionsView; the body stage below receives
                // viewInfoBuilder instead.
                var builder = ViewInfoBuilder.viewInfo;

                // This reader returns a bare Shared.Location and has no Writer or error channel.
                // It cannot be combined with the other stages until RenderLocationView wraps it.
                var locationReader = new Reader<
                    ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                    Shared.Location>(
                    RenderCurrentLocation<TEnvironment>.Instance);

                // RenderLocationView lifts the plain location reader into the same
                // Reader-of-Writer-of-Result shape as the other stages, so the actions stage can
                // take it as a ViewInfo.
                var locationViewInfo = new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                    ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>,
                    Shared.Location>(
                    new Reader<
                        ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                        Writer<
                            ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                            FSharpResult<Shared.Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>(
                        new RenderLocationView<TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction>(locationReader)));

                // Actions are a value option, so a screen can render with no actions. This stage
                // must be built after the location stage because it takes that stage's ViewInfo
                // together with the builder.
                var actionsViewInfo = new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                    ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>,
                    FSharpValueOption<Actions.View>>(
                    new Reader<
                        ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                        Writer<
                            ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                            FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>(
                        new RenderActionsView<TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction>(builder, locationViewInfo.ViewInfo)));

                // Combines the tab bar stage and the actions stage into one stage that yields both
                // views as a tuple. Both must exist first, since their ViewInfo values are passed
                // in here.
                var tabBarWithActionsViewInfo = new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                    ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>,
                    (TabBar.View, FSharpValueOption<Actions.View>)>(
                    new Reader<
                        ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                        Writer<
                            ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                            FSharpResult<(TabBar.View, FSharpValueOption<Actions.View>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>(
                        new RenderTabBarWithActionsView<TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction>(tabBarViewInfo.ViewInfo, actionsViewInfo.ViewInfo)));

                // The body stage is the outermost one. Its value type is the inner Result from the
                // Invoke signature, so its Writer result has exactly the type Invoke returns.
                var bodyViewInfo = new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                    ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>,
                    FSharpResult<Identified<TIdentified, OkView>, TNotPermitted>>(
                    new Reader<
                        ViewEnvironment<Shared.State, Shared.Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                        Writer<
                            ViewOutput<EntityTarget, TStatus, AppViewOutputValue<Actions.View, TTabAction>>,
                            FSharpResult<
                                FSharpResult<Identified<TIdentified, OkView>, TNotPermitted>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorValid, TErrorInvalid, TErrorStatus>>>>(
                        new RenderTabBarBodyView<TIdentified, TEnvironment, TErrorValid, TErrorInvalid, TErrorStatus, TStatus, TTabAction, TNotPermitted>(
                            identity, viewInfoBuilder, bodyView, tabBarWithActionsViewInfo.ViewInfo)));

                // Only this outermost reader is run. The tab bar, location and actions stages are
                // reached solely through the render objects that hold them.
                var reader = bodyViewInfo.ViewInfo;
                // Supplying the environment runs the whole chain built above. The Writer it
                // returns is passed back unchanged as this function's result.
                return reader.Reader.Invoke(environment);
            }
        }
    }
}
