/*
 * Builds the view of a single chat message from its key, and provides two small function objects
 * used on lists of such views. ItemViewByKey takes a Key and chains four stages: the message
 * lookup, ToItemResult, MapItemResult and IdentifiedItemView. The result is a ViewInfo that pairs
 * the key with either an ItemView or an ItemErrorView. ReverseItems reverses a list of these keyed
 * results. ConstantItems turns an already computed Writer of such a list into a function of the
 * view environment that ignores the environment. None of the three classes holds state that
 * changes after construction.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using Key = GarteNex.Shared.OnlineMessage.Key;
using ItemView = GarteNex.Mobile.App.Actions.Chat.Messages.Item.View;
using ItemErrorView = GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView;

namespace GarteNex.Mobile.App.Actions.Chat
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class ItemViewByKey<d, e, a, b, c, f, g, h>
            : FSharpFunc<Key, ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                                       ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                                       ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                                       Identified<Key, FSharpResult<ItemView, ItemErrorView>>>>
        {
            /// <summary>
            /// The class has no fields, so one shared instance serves every call. Each distinct set
            /// of type arguments gets its own Instance, because a static field belongs to each
            /// closed generic type.
            /// </summary>
            internal static readonly ItemViewByKey<d, e, a, b, c, f, g, h> Instance = new ItemViewByKey<d, e, a, b, c, f, g, h>();

            /// <summary>
            /// Each stage only wraps the ViewInfo of the stage before it in a new Reader over the
            /// ViewEnvironment. The returned value still needs an environment before it yields any
            /// Writer output or result, so calling Invoke alone produces no view.
            /// </summary>
            public override ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                                     ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                                     ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                                     Identified<Key, FSharpResult<ItemView, ItemErrorView>>> Invoke(Key key)
            {
                // The same key goes to the lookup here and to IdentifiedItemView below, so the tag on
                // the output always names the message that was looked up.
                ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                         ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                         ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                         ItemView> itemInfo =
                    Messages.Item.ViewModule.info<a, DateTimeOffset, b, c, d, e, f, g, h>(key);

                // Each stage wraps only the ViewInfo of the stage before it: lookup, then
                // ToItemResult, then MapItemResult, then IdentifiedItemView. Reordering them changes
                // which value gets tagged.
                ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                         ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                         ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                         FSharpResult<ItemView, ItemErrorView>> resultInfo =
                    new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                                 ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                                 ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                                 FSharpResult<ItemView, ItemErrorView>>(
                        new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                                   Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                                          FSharpResult<FSharpResult<ItemView, ItemErrorView>,
                                                       ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                            new Messages.ViewModule.ToItemResult<a, b, c, d, e, f, g, h>(itemInfo.ViewInfo)));

                // MapItemResult takes and gives the same FSharpResult<ItemView, ItemErrorView>
                // type. This stage can change the item or its error, but never the shape the next
                // stage expects.
                ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                         ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                         ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                         FSharpResult<ItemView, ItemErrorView>> mappedInfo =
                    new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                                 ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                                 ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                                 FSharpResult<ItemView, ItemErrorView>>(
                        new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                                   Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                                          FSharpResult<FSharpResult<ItemView, ItemErrorView>,
                                                       ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                            new Messages.ViewModule.MapItemResult<a, b, c, d, e, f, g, h>(resultInfo.ViewInfo)));

                // The outer FSharpResult has ViewError as its error case, separate from the inner
                // Ok ItemView / Error ItemErrorView. A failure of the view machinery is therefore
                // a different case from a message that resolved to an error view. Only the outer
                // success case carries the Identified pair.
                return new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                                    ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>,
                                    Identified<Key, FSharpResult<ItemView, ItemErrorView>>>(
                    new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, DateTimeOffset, b>,
                               Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                                      FSharpResult<Identified<Key, FSharpResult<ItemView, ItemErrorView>>,
                                                   ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new Messages.ViewModule.IdentifiedItemView<a, b, c, d, e, f, g, h>(key, mappedInfo.ViewInfo)));
            }
        }

        /// <summary>
        /// Reverses the order of a list of keyed item results, for use wherever a view stage needs
        /// a function value instead of a method call.
        /// </summary>
        [Serializable]
        internal sealed class ReverseItems
            : FSharpFunc<FSharpList<Identified<Key, FSharpResult<ItemView, ItemErrorView>>>,
                         FSharpList<Identified<Key, FSharpResult<ItemView, ItemErrorView>>>>
        {
            /// <summary>
            /// Like ItemViewByKey.Instance, this is a single shared instance; it is safe to share
            /// because the class has no fields.
            /// </summary>
            internal static readonly ReverseItems Instance = new ReverseItems();

            /// <summary>
            /// The constructor is internal and empty, so code outside this assembly cannot create
            /// extra instances. Instance is the intended way to reach this function.
            /// </summary>
            internal ReverseItems()
            {
            }

            /// <summary>
            /// The elements are not inspected, so Ok and Error entries keep their keys and only
            /// their positions change.
            /// </summary>
            public override FSharpList<Identified<Key, FSharpResult<ItemView, ItemErrorView>>> Invoke(
                FSharpList<Identified<Key, FSharpResult<ItemView, ItemErrorView>>> list)
            {
                // F# lists are immutable, so the input list is left as it was and a new list is
                // returned. For example, [k1; k2; k3] gives [k3; k2; k1]. An empty or one-element
                // list gives a list equal to its input.
                return ListModule.Reverse(list);
            }
        }

        /// <summary>
        /// Adapts a finished Writer to the Reader shape expected by ViewInfo, so an already built
        /// list can sit in a pipeline that otherwise reads the ViewEnvironment.
        /// </summary>
        [Serializable]
        internal sealed class ConstantItems<d, e, T2, b, c, f, g, h>
            : FSharpFunc<ViewEnvironment<AppState, T2, AuthenticatedIdentity, DateTimeOffset, b>,
                         Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                                FSharpResult<FSharpList<Identified<Key, FSharpResult<ItemView, ItemErrorView>>>,
                                             ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
        {
            /// <summary>
            /// This is the value returned on every call. Its output and its success or ViewError
            /// case are fixed when the object is built.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                          FSharpResult<FSharpList<Identified<Key, FSharpResult<ItemView, ItemErrorView>>>,
                                       ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> items;

            /// <summary>
            /// The caller builds the Writer before this point. Any output it records was decided
            /// then, not when the function is later applied.
            /// </summary>
            internal ConstantItems(
                Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                       FSharpResult<FSharpList<Identified<Key, FSharpResult<ItemView, ItemErrorView>>>,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> items)
            {
                // A field of this object stores the Writer. Each later Invoke call returns
                // whatever items holds at that time.
                this.items = items;
            }

            /// <summary>
            /// The environment parameter is accepted only to match the FSharpFunc signature.
            /// Nothing in the body reads it.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
                                   FSharpResult<FSharpList<Identified<Key, FSharpResult<ItemView, ItemErrorView>>>,
                                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(
                ViewEnvironment<AppState, T2, AuthenticatedIdentity, DateTimeOffset, b> environment)
            {
                // The same Writer is returned for every environment, so a change to the app state
                // or the identity passed in has no effect on the result.
                return items;
            }
        }
    }
}
