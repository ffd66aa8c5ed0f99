/*
 * Turns a message key into a view computation for that message, and reverses lists of such keyed
 * results. ItemInfoByKey.Invoke builds three Reader-backed ViewInfo stages in a chain, and each
 * stage reads the ViewInfo of the one before it. First, the item module's info for the key is
 * recast so its value is an ItemResult. MapItemResult then passes over that value, and the last
 * stage pairs it with the key. All stages share the same environment, output and error types, so
 * only the produced value type changes along the chain. ItemListReader keeps, in its items field,
 * a Writer over a list of these keyed results.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using MessageKey = GarteNex.Shared.OnlineMessage.Key;
using ActionView = GarteNex.Mobile.App.Actions.View;
using ItemViewModule = GarteNex.Mobile.App.Actions.Chat.Messages.Item.ViewModule;
using ItemResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>;
using IdentifiedItem = GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>;

namespace GarteNex.Mobile.App
{

    public static partial class ViewModule
    {
        internal sealed partial class ItemInfoByKey<TError1, TError2, TError3, TEnvironment, TOutput, TAction>
            : FSharpFunc<
                MessageKey,
                ViewInfo<
                    ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                    IdentifiedItem
                >
            >
        {
            /// <summary>
            /// Builds and returns the composed computation without evaluating it; the environment
            /// is supplied only when the Reader inside the returned ViewInfo is run.
            /// </summary>
            public override
                ViewInfo<
                    ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                    IdentifiedItem
                >
                Invoke(MessageKey key)
            {
                // The same key is passed to IdentifiedItemView below, so the tag always matches the item
                // that was looked up.
                var itemInfo = ItemViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>, TAction, ActionView, TOutput, TError1, TError2, TError3>(key);

                // First stage: ToItemResult wraps itemInfo.ViewInfo so the produced value is an
                // ItemResult, which holds either an item View or an ItemErrorView. This gives two
                // levels of result: the inner one is item-level, and the outer FSharpResult still
                // carries the view-level ViewError.
                var wrapped =
                    new ViewInfo<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                        ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                        ItemResult
                    >(
                        new Reader<
                            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                            Writer<
                                ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                                FSharpResult<ItemResult, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>
                            >
                        >(
                            new Actions.Chat.Messages.ViewModule.ToItemResult<Unit, AppViewEnvironmentValue<TEnvironment>, TAction, ActionView, TOutput, TError1, TError2, TError3>(itemInfo.ViewInfo)
                        )
                    );

                // Second stage: it reads wrapped.ViewInfo, so it has to be built after the first
                // stage. Its input and output value types are both ItemResult, so the types passed
                // on to the final stage are unchanged.
                var handled =
                    new ViewInfo<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                        ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                        ItemResult
                    >(
                        new Reader<
                            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                            Writer<
                                ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                                FSharpResult<ItemResult, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>
                            >
                        >(
                            new Actions.Chat.Messages.ViewModule.MapItemResult<Unit, AppViewEnvironmentValue<TEnvironment>, TAction, ActionView, TOutput, TError1, TError2, TError3>(wrapped.ViewInfo)
                        )
                    );

                // Final stage: it pairs the key with handled.ViewInfo, so the value becomes
                // IdentifiedItem, that is Identified<MessageKey, ItemResult>. The item-level
                // Result stays inside the pair as a value, so each outcome, success or
                // ItemErrorView, remains tied to the key it came from.
                return
                    new ViewInfo<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                        ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                        IdentifiedItem
                    >(
                        new Reader<
                            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                            Writer<
                                ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                                FSharpResult<IdentifiedItem, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>
                            >
                        >(
                            new Actions.Chat.Messages.ViewModule.IdentifiedItemView<Unit, AppViewEnvironmentValue<TEnvironment>, TAction, ActionView, TOutput, TError1, TError2, TError3>(key, handled.ViewInfo)
                        )
                    );
            }

            /// <summary>
            /// Invoke uses only its key argument and no instance state. A single instance for each
            /// combination of type arguments can therefore serve every call; C# keeps a separate
            /// static field for each closed generic type.
            /// </summary>
            internal static readonly ItemInfoByKey<TError1, TError2, TError3, TEnvironment, TOutput, TAction> Instance =
                new ItemInfoByKey<TError1, TError2, TError3, TEnvironment, TOutput, TAction>();
        }

        /// <summary>
        /// Stateless function object over lists of keyed items. F# lists are immutable, so the
        /// caller's list is left as it is and a new list in the opposite order is returned.
        /// </summary>
        [Serializable]
        internal sealed class ReverseItems : FSharpFunc<FSharpList<IdentifiedItem>, FSharpList<IdentifiedItem>>
        {
            internal ReverseItems()
            {
            }

            public override FSharpList<IdentifiedItem> Invoke(FSharpList<IdentifiedItem> list)
            {
                // Example: items for keys a, b, c come back as c, b, a; an empty list returns an
                // empty list.
                return Microsoft.FSharp.Collections.ListModule.Reverse(list);
            }

            /// <summary>
            /// One shared instance is enough because the constructor does nothing and the class
            /// holds no fields.
            /// </summary>
            internal static readonly ReverseItems Instance = new ReverseItems();
        }

        [Serializable]
        internal sealed partial class ItemListReader<TError1, TError2, TError3, TEnvironment, TOutput, TAction>
            : FSharpFunc<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                Writer<
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                    FSharpResult<FSharpList<IdentifiedItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>
                >
            >
        {
            /// <summary>
            /// A Writer, not a Reader, so it needs no environment. It carries writer outputs
            /// together with either the list of keyed items or a ViewError, the same error type
            /// that each ItemInfoByKey stage uses.
            /// </summary>
            public Writer<
                ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<FSharpList<IdentifiedItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>
            > items;

            /// <summary>
            /// Takes the list computation once at construction. The shown code assigns the field
            /// nowhere else, although the field itself is public and not readonly.
            /// </summary>
            internal ItemListReader(
                Writer<
                    ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>,
                    FSharpResult<FSharpList<IdentifiedItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>
                > items)
            {
                // The argument is stored as given, with no null check, so a null writer would be
                // kept in items.
                this.items = items;
            }
        }
    }
}
