/*
 * Adapts view readers that run against the app's ViewEnvironment and return a Writer, which pairs
 * the ViewOutput a step writes with the step's result. The outer FSharpResult carries ViewError
 * failures. For message items, a second, inner FSharpResult separates a usable Item.View from an
 * ItemErrorView. MapItemViewReader and MapPendingItemReader each run a wrapped reader once, lift
 * its success value into that inner result through a shared stateless function (OkItemView or
 * PendingItemError), and pass the written output through untouched. The two ConstantItemResult
 * classes ignore the environment and return a Writer fixed at construction, while
 * MessageKeysReader holds a reader for an entity's versioned message-key set.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Item = GarteNex.Mobile.App.Actions.Chat.Messages.Item;
using ItemErrorView = GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView;
using OnlineMessageKey = GarteNex.Shared.OnlineMessage.Key;
using ResultSet = GarteNex.Platform.Domain.ResultSet;

namespace GarteNex.Mobile.App
{
    /// <summary>Provides functions to construct and convert views.</summary>
    public static partial class ViewModule
    {
        /// <summary>Wraps a reader that yields the versioned message keys of an entity.</summary>
        [Serializable]
        internal sealed partial class MessageKeysReader<TError1, TError2, TError3, TEnvironment, TOutput, TMessage>
            : FSharpFunc<
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                >,
                Writer<
                    ViewOutput<
                        EntityTarget,
                        TMessage,
                        AppViewOutputValue<Actions.View, TOutput>
                    >,
                    FSharpResult<
                        Versioned<
                            DynamicVersion<Int64Version>,
                            ResultSet.State<OnlineMessageKey>
                        >,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                    >
                >
            >
        {
            /// <summary>
            /// Holds the wrapped reader. Its success value is an EntityInfo keyed by string that
            /// wraps the versioned key set, one layer more than the bare Versioned value this
            /// class's own function type returns. The field is hidden from debugger variable views,
            /// so the long generic type does not clutter them.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                >,
                Writer<
                    ViewOutput<
                        EntityTarget,
                        TMessage,
                        AppViewOutputValue<Actions.View, TOutput>
                    >,
                    FSharpResult<
                        EntityInfo<string,
                            Versioned<
                                DynamicVersion<Int64Version>,
                                ResultSet.State<OnlineMessageKey>
                            >
                        >,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                    >
                >
            > reader;

            /// <summary>
            /// Only stores the reader and does not run it. Nothing reads the environment until the
            /// function is invoked, so building this object does no view work.
            /// </summary>
            [DebuggerNonUserCode]
            internal MessageKeysReader(
                Reader<
                    ViewEnvironment<
                        State,
                        Unit,
                        AuthenticatedIdentity,
                        DateTimeOffset,
                        AppViewEnvironmentValue<TEnvironment>
                    >,
                    Writer<
                        ViewOutput<
                            EntityTarget,
                            TMessage,
                            AppViewOutputValue<Actions.View, TOutput>
                        >,
                        FSharpResult<
                            EntityInfo<string,
                                Versioned<
                                    DynamicVersion<Int64Version>,
                                    ResultSet.State<OnlineMessageKey>
                                >
                            >,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                        >
                    >
                > reader
            )
            {
                // The reader is stored exactly as given, with no null check.
                this.reader = reader;
            }
        }

        /// <summary>Wraps an item view as a successful result.</summary>
        [Serializable]
        internal sealed class OkItemView
            : FSharpFunc<
                Item.View,
                FSharpResult<
                    Item.View,
                    ItemErrorView
                >
            >
        {
            /// <summary>
            /// Has no fields, so every instance behaves the same. MapItemViewReader uses the shared
            /// Instance below rather than creating a new one per call.
            /// </summary>
            [DebuggerNonUserCode]
            internal OkItemView()
            {
            }

            /// <summary>
            /// Puts the view in the Ok case unchanged, so an item that resolved normally becomes
            /// Ok(view) in the inner item result. As the mapping passed to ResultModule.Map, it
            /// runs only when the outer result is already Ok.
            /// </summary>
            public override FSharpResult<
                Item.View,
                ItemErrorView
            > Invoke(Item.View ResultValue)
            {
                // ItemErrorView is fixed as the error type by the type arguments, even though this
                // path never produces an error; the type has to match the result built by
                // PendingItemError.
                return
                    FSharpResult<
                        Item.View,
                        ItemErrorView
                    >.NewOk(
                        ResultValue
                    );
            }

            /// <summary>
            /// Created once when the type is initialized and shared by every caller, since the
            /// class has no state that could differ between uses.
            /// </summary>
            internal static readonly OkItemView Instance = new OkItemView();
        }

        /// <summary>Maps the item view produced by a reader to a successful item result.</summary>
        [Serializable]
        internal sealed class MapItemViewReader<TError1, TError2, TError3, TEnvironment, TOutput, TMessage>
            : FSharpFunc<
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                >,
                Writer<
                    ViewOutput<
                        EntityTarget,
                        TMessage,
                        AppViewOutputValue<Actions.View, TOutput>
                    >,
                    FSharpResult<
                        FSharpResult<
                            Item.View,
                            ItemErrorView
                        >,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                    >
                >
            >
        {
            /// <summary>
            /// The reader whose Item.View success becomes Ok in the inner result. Its ViewError
            /// failures and its written output are handed on unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                >,
                Writer<
                    ViewOutput<
                        EntityTarget,
                        TMessage,
                        AppViewOutputValue<Actions.View, TOutput>
                    >,
                    FSharpResult<
                        Item.View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                    >
                >
            > ma;

            /// <summary>
            /// Captures the reader only. The reader runs once per Invoke, never here.
            /// </summary>
            [DebuggerNonUserCode]
            internal MapItemViewReader(
                Reader<
                    ViewEnvironment<
                        State,
                        Unit,
                        AuthenticatedIdentity,
                        DateTimeOffset,
                        AppViewEnvironmentValue<TEnvironment>
                    >,
                    Writer<
                        ViewOutput<
                            EntityTarget,
                            TMessage,
                            AppViewOutputValue<Actions.View, TOutput>
                        >,
                        FSharpResult<
                            Item.View,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                        >
                    >
                > ma
            )
            {
                this.ma = ma;
            }

            /// <summary>
            /// Runs the wrapped reader with the same environment and nests its result one level
            /// deeper. Trace: a reader result of Ok(v) becomes Ok(Ok(v)), while Error(e) stays
            /// Error(e) and OkItemView is never called. The output written by the wrapped reader is
            /// returned as it is, with nothing added or dropped.
            /// </summary>
            public override Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<Actions.View, TOutput>
                >,
                FSharpResult<
                    FSharpResult<
                        Item.View,
                        ItemErrorView
                    >,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                >
            > Invoke(
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                > environment
            )
            {
                // The wrapped reader is invoked exactly once per call, so any output it writes is
                // recorded once in the result.
                var
                    written =
                        ma.Reader.Invoke(
                            environment
                        );

                // The cast is an upcast to the base function type, which fixes Map's type
                // arguments to Item.View and the inner result type. Map applies the function only
                // to an Ok value and passes an Error through. The mapped value and the original
                // Output are then put together in a new Writer.
                return
                    new Writer<
                        ViewOutput<
                            EntityTarget,
                            TMessage,
                            AppViewOutputValue<Actions.View, TOutput>
                        >,
                        FSharpResult<
                            FSharpResult<
                                Item.View,
                                ItemErrorView
                            >,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                        >
                    >(
                        ResultModule.Map(
                            (FSharpFunc<Item.View, FSharpResult<Item.View, ItemErrorView>>)
                            ViewModule.OkItemView.Instance,
                            written.Value
                        ),
                        written.Output
                    );
            }
        }

        /// <summary>Wraps a pending item view as an item error.</summary>
        [Serializable]
        internal sealed class PendingItemError
            : FSharpFunc<
                Item.WhenPending.View,
                FSharpResult<
                    Item.View,
                    ItemErrorView
                >
            >
        {
            /// <summary>
            /// Has no fields. MapPendingItemReader shares the single Instance below.
            /// </summary>
            [DebuggerNonUserCode]
            internal PendingItemError()
            {
            }

            /// <summary>
            /// Turns a pending item into a failure of the inner item result,
            /// Error(WhenPending(view)). The outer result stays Ok, so callers can tell a pending
            /// item apart from a ViewError that stopped the view as a whole.
            /// </summary>
            public override FSharpResult<
                Item.View,
                ItemErrorView
            > Invoke(Item.WhenPending.View view)
            {
                // The WhenPending case keeps the pending view inside the error, so callers that
                // match on ItemErrorView can read it back.
                return
                    FSharpResult<
                        Item.View,
                        ItemErrorView
                    >.NewError(
                        ItemErrorView.NewWhenPending(
                            view
                        )
                    );
            }

            /// <summary>
            /// Created once when the type is initialized and reused for every mapping, since the
            /// class carries no state.
            /// </summary>
            internal static readonly PendingItemError Instance = new PendingItemError();
        }

        /// <summary>Maps the pending item view produced by a reader to an item error.</summary>
        [Serializable]
        internal sealed class MapPendingItemReader<TError1, TError2, TError3, TEnvironment, TOutput, TMessage>
            : FSharpFunc<
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                >,
                Writer<
                    ViewOutput<
                        EntityTarget,
                        TMessage,
                        AppViewOutputValue<Actions.View, TOutput>
                    >,
                    FSharpResult<
                        FSharpResult<
                            Item.View,
                            ItemErrorView
                        >,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                    >
                >
            >
        {
            /// <summary>
            /// The reader whose success value is the pending form of an item. On success, that
            /// value is turned into an inner Error, not an Ok.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                >,
                Writer<
                    ViewOutput<
                        EntityTarget,
                        TMessage,
                        AppViewOutputValue<Actions.View, TOutput>
                    >,
                    FSharpResult<
                        Item.WhenPending.View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                    >
                >
            > ma;

            /// <summary>
            /// Stores the reader without running it. The environment is first read when Invoke is
            /// called.
            /// </summary>
            [DebuggerNonUserCode]
            internal MapPendingItemReader(
                Reader<
                    ViewEnvironment<
                        State,
                        Unit,
                        AuthenticatedIdentity,
                        DateTimeOffset,
                        AppViewEnvironmentValue<TEnvironment>
                    >,
                    Writer<
                        ViewOutput<
                            EntityTarget,
                            TMessage,
                            AppViewOutputValue<Actions.View, TOutput>
                        >,
                        FSharpResult<
                            Item.WhenPending.View,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                        >
                    >
                > ma
            )
            {
                this.ma = ma;
            }

            /// <summary>
            /// Runs the wrapped reader and moves a pending success into the inner error slot.
            /// Trace: a reader result of Ok(p), where p is a pending view, gives
            /// Ok(Error(WhenPending(p))), while Error(e) gives Error(e) and PendingItemError is
            /// skipped. The written output passes through unchanged.
            /// </summary>
            public override Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<Actions.View, TOutput>
                >,
                FSharpResult<
                    FSharpResult<
                        Item.View,
                        ItemErrorView
                    >,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                >
            > Invoke(
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                > environment
            )
            {
                // The wrapped reader is invoked once per call with the caller's environment, so
                // its output is not duplicated.
                var
                    written =
                        ma.Reader.Invoke(
                            environment
                        );

                // As in MapItemViewReader, the upcast fixes Map's type arguments, here from
                // Item.WhenPending.View to the inner item result. Only an outer Ok value is
                // mapped, and the original Output is kept alongside it in the new Writer.
                return
                    new Writer<
                        ViewOutput<
                            EntityTarget,
                            TMessage,
                            AppViewOutputValue<Actions.View, TOutput>
                        >,
                        FSharpResult<
                            FSharpResult<
                                Item.View,
                                ItemErrorView
                            >,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                        >
                    >(
                        ResultModule.Map(
                            (FSharpFunc<Item.WhenPending.View, FSharpResult<Item.View, ItemErrorView>>)
                            ViewModule.PendingItemError.Instance,
                            written.Value
                        ),
                        written.Output
                    );
            }
        }

        /// <summary>Returns a fixed item result regardless of the environment.</summary>
        [Serializable]
        internal sealed class ConstantItemResultA<TError1, TError2, TError3, TEnvironment, TOutput, TMessage>
            : FSharpFunc<
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                >,
                Writer<
                    ViewOutput<
                        EntityTarget,
                        TMessage,
                        AppViewOutputValue<Actions.View, TOutput>
                    >,
                    FSharpResult<
                        FSharpResult<
                            Item.View,
                            ItemErrorView
                        >,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                    >
                >
            >
        {
            /// <summary>
            /// The complete Writer returned on every call, output included. Because every call
            /// returns this same stored value, its output appears in every result this function
            /// produces.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<Actions.View, TOutput>
                >,
                FSharpResult<
                    FSharpResult<
                        Item.View,
                        ItemErrorView
                    >,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                >
            > result;

            /// <summary>
            /// Accepts any prebuilt Writer, including one whose outer result is already an Error,
            /// and stores it without checking it.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantItemResultA(
                Writer<
                    ViewOutput<
                        EntityTarget,
                        TMessage,
                        AppViewOutputValue<Actions.View, TOutput>
                    >,
                    FSharpResult<
                        FSharpResult<
                            Item.View,
                            ItemErrorView
                        >,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                    >
                > result
            )
            {
                this.result = result;
            }

            /// <summary>
            /// Ignores the environment, so the result depends only on the Writer passed to the
            /// constructor, and it is the same for every call.
            /// </summary>
            public override Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<Actions.View, TOutput>
                >,
                FSharpResult<
                    FSharpResult<
                        Item.View,
                        ItemErrorView
                    >,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                >
            > Invoke(
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                > _arg1
            )
            {
                // Returns the stored field as it is, without reading State, identity, time or the
                // environment value.
                return result;
            }
        }

        /// <summary>Returns a fixed item result regardless of the environment.</summary>
        [Serializable]
        internal sealed class ConstantItemResultB<TError1, TError2, TError3, TEnvironment, TOutput, TMessage>
            : FSharpFunc<
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                >,
                Writer<
                    ViewOutput<
                        EntityTarget,
                        TMessage,
                        AppViewOutputValue<Actions.View, TOutput>
                    >,
                    FSharpResult<
                        FSharpResult<
                            Item.View,
                            ItemErrorView
                        >,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                    >
                >
            >
        {
            /// <summary>
            /// The fixed Writer returned by every call. This class's body matches
            /// ConstantItemResultA, and the two differ only as separate types.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<Actions.View, TOutput>
                >,
                FSharpResult<
                    FSharpResult<
                        Item.View,
                        ItemErrorView
                    >,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                >
            > result;

            /// <summary>
            /// Stores any prebuilt Writer, including an Error result, without inspecting it.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantItemResultB(
                Writer<
                    ViewOutput<
                        EntityTarget,
                        TMessage,
                        AppViewOutputValue<Actions.View, TOutput>
                    >,
                    FSharpResult<
                        FSharpResult<
                            Item.View,
                            ItemErrorView
                        >,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                    >
                > result
            )
            {
                this.result = result;
            }

            /// <summary>
            /// Discards the environment argument, so repeated calls with different environments all
            /// give the stored Writer and its output.
            /// </summary>
            public override Writer<
                ViewOutput<
                    EntityTarget,
                    TMessage,
                    AppViewOutputValue<Actions.View, TOutput>
                >,
                FSharpResult<
                    FSharpResult<
                        Item.View,
                        ItemErrorView
                    >,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                >
            > Invoke(
                ViewEnvironment<
                    State,
                    Unit,
                    AuthenticatedIdentity,
                    DateTimeOffset,
                    AppViewEnvironmentValue<TEnvironment>
                > _arg1
            )
            {
                // Returns the stored field unchanged. No reader is run and no output is added.
                return result;
            }
        }
    }
}
