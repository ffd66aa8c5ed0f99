/*
 * Builds a view result whose only content is the given action view. The action goes into the app
 * output's action slot, while every other field of the app output and of the surrounding view
 * output comes from the matching empty value. The result is always Ok. The environment is handed
 * to a reader whose function ignores it, so the result does not depend on state, location,
 * identity or time.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Header;
using GarteNex.Mobile.App.Shared.TabBar;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// No error branch of the ViewError type is ever built here; for a given a, the returned writer
    /// has the same content whatever environment is passed.
    /// </summary>
    public static Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
            FSharpResult<
                Unit,
                ViewError<
                    EntityStatusView<Unit>,
                    EntityStatusView<string>,
                    EntityStatusView<string>,
                    Unit,
                    Unit>>>
        View(Actions.View a, ViewInfo.Builder dls,
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
    {
        // Every field except the action is read from this empty value, so any change to its
        // defaults shows up directly in this view's output.
        var empty = AppViewOutputValue.empty<Actions.View, MVOption<Never>>();
        // Copies every field of the empty output except the action slot, which is set to
        // ValueSome(a); pending flag, navigation item, header output, token update, unread
        // messages and toasts stay at their empty values.
        var o = new AppViewOutputValue<Actions.View, MVOption<Never>>(empty.IsPending, empty.NavigationItem,
            empty.HeaderOutput, MVOption<Actions.View>.NewMVOption(Microsoft.FSharp.Core.FSharpValueOption<Actions.View>
                .NewValueSome(a)), empty.NotificationTokenUpdate, empty.UnreadOnlineMessages, empty.Toasts);
        // Expiration, entity targets, connectivity issues and redirect location are taken from the
        // monoid's empty view output. This view adds only those empty values there, and o is the
        // one part that carries content.
        var item = new ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>(
            Monoid.Empty<ViewOutput<EntityTarget, Location,
                AppViewOutputValue<Actions.View, MVOption<Never>>>>().Expiration,
            Monoid.Empty<ViewOutput<EntityTarget, Location,
                AppViewOutputValue<Actions.View, MVOption<Never>>>>().EntityTargets,
            Monoid.Empty<ViewOutput<EntityTarget, Location,
                AppViewOutputValue<Actions.View, MVOption<Never>>>>().ConnectivityIssues,
            Monoid.Empty<ViewOutput<EntityTarget, Location,
                AppViewOutputValue<Actions.View, MVOption<Never>>>>().RedirectLocation,
            o);
        // A Writer pairs a value with an output. The value is null!, which is how the F# Unit
        // value is represented in .NET, and item is the output.
        var value =
            new
                Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View,
                    MVOption<Never>>>, Unit>(
                    null!,
                    item);
        // Wraps the writer's Unit value in Ok and keeps its output unchanged. This only changes
        // the value type to the result type the method signature requires.
        var result = new
            Writer<ViewOutput<EntityTarget, Location,
                    AppViewOutputValue<Actions.View, MVOption<Never>>>,
                FSharpResult<
                    Unit,
                    ViewError<
                        EntityStatusView<Unit>,
                        EntityStatusView<string>,
                        EntityStatusView<string>,
                        Unit,
                        Unit>
                >>(FSharpResult<
            Unit,
            ViewError<
                EntityStatusView<Unit>,
                EntityStatusView<string>,
                EntityStatusView<string>,
                Unit,
                Unit>>.NewOk(value.Value), value.Output);

        // The reader's function discards its environment argument and returns the prebuilt result,
        // so every call returns that same result object.
        var info = new ViewInfo<
            ViewEnvironment<State, Location,
                Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<
                EntityStatusView<Unit>,
                EntityStatusView<string>,
                EntityStatusView<string>,
                Unit,
                Unit
            >, Unit>(
            new Reader<
                ViewEnvironment<State, Location,
                    Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                Writer<ViewOutput<EntityTarget, Location,
                        AppViewOutputValue<Actions.View, MVOption<Never>>>,
                    FSharpResult<
                        Unit,
                        ViewError<
                            EntityStatusView<Unit>,
                            EntityStatusView<string>,
                            EntityStatusView<string>,
                            Unit,
                            Unit>>>>(
                FSharpFunc<
                    ViewEnvironment<State, Location,
                        Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                    Writer<ViewOutput<EntityTarget, Location,
                            AppViewOutputValue<Actions.View, MVOption<Never>>>,
                        FSharpResult<
                            Unit,
                            ViewError<
                                EntityStatusView<Unit>,
                                EntityStatusView<string>,
                                EntityStatusView<string>,
                                Unit,
                                Unit>>>>.FromConverter(_ => result)));

        // Running the reader is the only place environment is used, and the call just yields
        // result.
        return info.ViewInfo.Reader.Invoke(environment);
    }
}
