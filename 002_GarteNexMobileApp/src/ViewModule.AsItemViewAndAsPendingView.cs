/*
 * Adapts view computations that yield either a finished item or a pending item into one shared
 * result shape, so callers can handle both through the same nested Result. Each adapter takes a
 * Reader over the view environment, runs it each time the returned function is called, and
 * rebuilds the Writer with the same output and a remapped value. Only a successful value is
 * changed: an item becomes Ok(item), a pending view becomes Error(WhenPending view), and any
 * ViewError from the source passes through untouched. ReturnItemResult lifts an already computed
 * Writer into the same function type, so it can be used in the same places as the adapted readers.
 */
namespace GarteNex.Mobile.App;

using System;
using GarteNex.Mobile.App.Actions.Chat.Messages;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using ActionsView = GarteNex.Mobile.App.Actions.View;
using AppState = GarteNex.Mobile.App.Shared.State;
using ItemView = GarteNex.Mobile.App.Actions.Chat.Messages.Item.View;
using PendingView = GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View;

public static partial class ViewModule
{
    /// <summary>
    /// Converter used by AsItemView to place a finished item on the Ok side of the inner result.
    /// Its types use only concrete view types and none of the methods' type parameters, so a single
    /// static instance can serve every generic instantiation of the adapters.
    /// </summary>
    private static readonly FSharpFunc<ItemView, FSharpResult<ItemView, ItemErrorView>> OkItem =
        FSharpFunc<ItemView, FSharpResult<ItemView, ItemErrorView>>.FromConverter(
            item => FSharpResult<ItemView, ItemErrorView>.NewOk(item));

    /// <summary>
    /// Converter used by AsPendingView. It wraps a pending view in the WhenPending case of
    /// ItemErrorView and puts it on the Error side of the inner result. An outer Ok can therefore
    /// still carry a pending state, and callers handle it apart from the ViewError failures on the
    /// outer Error side.
    /// </summary>
    private static readonly FSharpFunc<PendingView, FSharpResult<ItemView, ItemErrorView>> PendingError =
        FSharpFunc<PendingView, FSharpResult<ItemView, ItemErrorView>>.FromConverter(
            view => FSharpResult<ItemView, ItemErrorView>.NewError(ItemErrorView.NewWhenPending(view)));

    /// <summary>
    /// Returns a function from the view environment to a Writer whose value nests one result inside
    /// another. The outer error channel still carries the source's ViewError, and the inner result
    /// starts as Ok for items. For example, if the source yields Ok(item), the function yields
    /// Ok(Ok(item)). If the source yields Error(e), the function yields Error(e) with e unchanged.
    /// </summary>
    internal static FSharpFunc<
                        ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnv>>,
                        Writer<
                            ViewOutput<
                                EntityTarget,
                                TMessage,
                                AppViewOutputValue<ActionsView, TActionId>
                            >,
                            FSharpResult<
                                FSharpResult<ItemView, ItemErrorView>,
                                ViewError<
                                        EntityStatusView<Unit>,
                                        EntityStatusView<string>,
                                        TEnsureError,
                                        TGetError,
                                        TMarkError
                                        >
                            >
                        >
                    >
    AsItemView<TEnsureError, TGetError, TMarkError, TEnv, TMessage, TActionId>
    (
        Reader<
            ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnv>>,
            Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<ActionsView, TActionId>
                >,
                FSharpResult<
                    ItemView,
                    ViewError<
                            EntityStatusView<Unit>,
                            EntityStatusView<string>,
                            TEnsureError,
                            TGetError,
                            TMarkError
                            >
                >
            >
        > itemView
    )
    =>
        FSharpFunc<
            ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnv>>,
            Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<ActionsView, TActionId>
                >,
                FSharpResult<
                    FSharpResult<ItemView, ItemErrorView>,
                    ViewError<
                            EntityStatusView<Unit>,
                            EntityStatusView<string>,
                            TEnsureError,
                            TGetError,
                            TMarkError
                            >
                >
            >
        >.FromConverter(environment =>
        {
            // The source reader runs on every call of the returned function with the environment
            // it receives. Nothing is cached between calls, so each call reflects the current
            // state in that environment.
            var written = itemView.Reader.Invoke(environment);
            // ResultModule.Map applies OkItem only when the value is Ok, which is what leaves a
            // ViewError unchanged. The source's Output is handed to the new Writer as it is, so
            // whatever the item view wrote is kept. Only the value's type widens to the shared
            // nested result.
            return new Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<ActionsView, TActionId>
                >,
                FSharpResult<
                    FSharpResult<ItemView, ItemErrorView>,
                    ViewError<
                            EntityStatusView<Unit>,
                            EntityStatusView<string>,
                            TEnsureError,
                            TGetError,
                            TMarkError
                            >
                >
            >(ResultModule.Map(OkItem, written.Value), written.Output);
        });

    /// <summary>
    /// Mirror of AsItemView for a reader that yields a pending view. The result is the same nested
    /// type, so item and pending branches can be selected interchangeably. A successful pending
    /// view is not reported as a ViewError. Instead it lands in the inner Error as WhenPending. For
    /// example, Ok(p) becomes Ok(Error(WhenPending p)), while Error(e) stays Error(e).
    /// </summary>
    internal static FSharpFunc<
                        ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnv>>,
                        Writer<
                            ViewOutput<
                                EntityTarget,
                                TMessage,
                                AppViewOutputValue<ActionsView, TActionId>
                            >,
                            FSharpResult<
                                FSharpResult<ItemView, ItemErrorView>,
                                ViewError<
                                        EntityStatusView<Unit>,
                                        EntityStatusView<string>,
                                        TEnsureError,
                                        TGetError,
                                        TMarkError
                                        >
                            >
                        >
                    >
    AsPendingView<TEnsureError, TGetError, TMarkError, TEnv, TMessage, TActionId>
    (
        Reader<
            ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnv>>,
            Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<ActionsView, TActionId>
                >,
                FSharpResult<
                    PendingView,
                    ViewError<
                            EntityStatusView<Unit>,
                            EntityStatusView<string>,
                            TEnsureError,
                            TGetError,
                            TMarkError
                            >
                >
            >
        > pendingView
    )
    =>
        FSharpFunc<
            ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnv>>,
            Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<ActionsView, TActionId>
                >,
                FSharpResult<
                    FSharpResult<ItemView, ItemErrorView>,
                    ViewError<
                            EntityStatusView<Unit>,
                            EntityStatusView<string>,
                            TEnsureError,
                            TGetError,
                            TMarkError
                            >
                >
            >
        >.FromConverter(environment =>
        {
            // As in AsItemView, the pending reader is invoked afresh with each environment passed
            // to the returned function.
            var written = pendingView.Reader.Invoke(environment);
            // Mapping with PendingError changes only the Ok case, moving the pending view into the
            // inner Error. The source's output is carried over unchanged, so writes made while
            // building the pending view are not lost.
            return new Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<ActionsView, TActionId>
                >,
                FSharpResult<
                    FSharpResult<ItemView, ItemErrorView>,
                    ViewError<
                            EntityStatusView<Unit>,
                            EntityStatusView<string>,
                            TEnsureError,
                            TGetError,
                            TMarkError
                            >
                >
            >(ResultModule.Map(PendingError, written.Value), written.Output);
        });

    /// <summary>
    /// Wraps an already built Writer in the same function type that the adapters return. The
    /// environment argument is discarded, and every call returns the very same Writer instance. Its
    /// value and output are therefore fixed when ReturnItemResult is called, not when the function
    /// runs, so later state changes do not affect them.
    /// </summary>
    internal static FSharpFunc<
                        ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnv>>,
                        Writer<
                            ViewOutput<
                                EntityTarget,
                                TMessage,
                                AppViewOutputValue<ActionsView, TActionId>
                            >,
                            FSharpResult<
                                FSharpResult<ItemView, ItemErrorView>,
                                ViewError<
                                        EntityStatusView<Unit>,
                                        EntityStatusView<string>,
                                        TEnsureError,
                                        TGetError,
                                        TMarkError
                                        >
                            >
                        >
                    >
    ReturnItemResult<TEnsureError, TGetError, TMarkError, TEnv, TMessage, TActionId>
    (
        Writer<
            ViewOutput<
                EntityTarget,
                TMessage,
                AppViewOutputValue<ActionsView, TActionId>
            >,
            FSharpResult<
                FSharpResult<ItemView, ItemErrorView>,
                ViewError<
                        EntityStatusView<Unit>,
                        EntityStatusView<string>,
                        TEnsureError,
                        TGetError,
                        TMarkError
                        >
            >
        > result
    )
    =>
        FSharpFunc<
            ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnv>>,
            Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<ActionsView, TActionId>
                >,
                FSharpResult<
                    FSharpResult<ItemView, ItemErrorView>,
                    ViewError<
                            EntityStatusView<Unit>,
                            EntityStatusView<string>,
                            TEnsureError,
                            TGetError,
                            TMarkError
                            >
                >
            >
        >.FromConverter(_ => result);
}
