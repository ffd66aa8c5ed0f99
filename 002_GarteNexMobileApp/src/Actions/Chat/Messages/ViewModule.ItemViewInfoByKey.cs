/*
 * Builds the view for a single chat message item and tags its result with the message's key. For a
 * given key, ItemViewInfoByKey fetches the item's base view info and wraps its reader in two
 * layers. It then adds IdentifiedItemView as the outermost layer. When that reader runs against a
 * view environment, it runs the inner reader and pairs any successful item result, success or item
 * error, with the key. The writer output passes through unchanged, and view-level errors are left
 * as they are. ReverseItems reverses a list of these keyed results, and both function classes are
 * shared through static Instance fields.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using GarteNex.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions.Chat.Messages;

public static partial class ViewModule {
    internal sealed partial class TagItemResultWithKey : FSharpFunc<FSharpResult<Item.View, ItemErrorView>, Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>> {
        /// <summary>
        /// Pairs the incoming result with the key without inspecting it, so an item-level error
        /// (ItemErrorView) still keeps the key of the message it belongs to.
        /// </summary>
        public override Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>> Invoke(FSharpResult<Item.View, ItemErrorView> a) {
            return new Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>(key, a);
        }
    }

    /// <summary>
    /// A reader function that closes over a message key and an inner reader, and changes the inner
    /// success value into a keyed value. All other parts of the reader's result pass through
    /// untouched.
    /// </summary>
    [Serializable]
    internal sealed class IdentifiedItemView<a, b, c, d, e, f, g, h> : FSharpFunc<
        ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>,
        Writer<ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
            FSharpResult<
                Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, 
                ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>>>> {

        /// <summary>
        /// The key attached to every successful result of this reader; it is set once by the
        /// constructor and not changed afterwards.
        /// </summary>
        public OnlineMessage.Key key;
        /// <summary>
        /// The inner reader's writer holds a nested result: the outer Result carries a view
        /// failure, and the inner Result carries the item view or an item error.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>, 
                     Writer<ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                        FSharpResult<
                            FSharpResult<Item.View, ItemErrorView>, 
                            ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>>>> ma;

        /// <summary>
        /// Stores both arguments as given, with no checks, so the key and reader chosen by the
        /// caller are the ones used on every invocation.
        /// </summary>
        [DebuggerNonUserCode]
        internal IdentifiedItemView(OnlineMessage.Key key, 
            Reader<ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>, 
            Writer<ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                FSharpResult<
                    FSharpResult<Item.View, ItemErrorView>, 
                    ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>>>> ma) {
            this.key = key;
            this.ma = ma;
        }

        /// <summary>
        /// Runs the inner reader exactly once and keeps its writer output, changing only the result
        /// value, so output is neither lost nor written twice.
        /// </summary>
        public override Writer<ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                FSharpResult<
                    Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, 
                    ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b> environment) {

            // Passes the same environment straight through, so the inner reader sees exactly what
            // this reader was given.
            var b0_ = ma.Reader.Invoke(environment);
            
            // Map touches only the Ok case of the outer result. For example, Ok(Error itemErr)
            // becomes Ok(Identified(key, Error itemErr)), while Error viewErr stays Error viewErr
            // with no key attached.
            var mapped = ResultModule.Map(
                new TagItemResultWithKey(key), 
                b0_.Value);

            // Reuses b0_.Output as it is, so whatever the inner reader wrote reaches the caller
            // unchanged.
            return new Writer<ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                FSharpResult<
                    Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, 
                    ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>>>(mapped, b0_.Output);
        }
    }

    /// <summary>
    /// A stateless function from a message key to that message's keyed view info; its generic
    /// parameters are passed straight on to the item view and wrapper types.
    /// </summary>
    [Serializable]
    internal sealed class ItemViewInfoByKey<a, b, c, d, e, f, g, h> : FSharpFunc<OnlineMessage.Key, 
        ViewInfo<
            ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>, 
            ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
            ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>, 
            Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>> {

        [DebuggerNonUserCode]
        internal ItemViewInfoByKey() { }
       
        /// <summary>
        /// Composes three layers around the item's base reader, and each layer takes the previous
        /// layer's reader as its input. The composed reader is returned, not run.
        /// </summary>
        public override ViewInfo<ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>, 
                ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>, 
                Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>> Invoke(OnlineMessage.Key key) {

            // Supplies the base item view info for this key, with DateTimeOffset fixed as the time
            // type argument; its ViewInfo reader is the innermost layer.
            var _viewInfo1 = Item.ViewModule.info<a, DateTimeOffset, b, c, d, e, f, g, h>(key);
            var _viewInfo = _viewInfo1;
            
            // ToItemResult wraps the item's own reader first.
            var resultInfo = new ViewInfo<
                ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>, 
                ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>, 
                FSharpResult<Item.View, ItemErrorView>>(new Reader<
                    ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>, 
                    Writer<ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                        FSharpResult<
                            FSharpResult<Item.View, ItemErrorView>, 
                            ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>>>>(
                    new ToItemResult<a, b, c, d, e, f, g, h>(
                        _viewInfo.ViewInfo)));

            var _viewInfo11 = resultInfo;
            // MapItemResult wraps the reader built by ToItemResult, so it is the outer of the two. Swapping them
            // changes which one runs outermost.
            var checkedInfo = new ViewInfo<
                ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>, 
                ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>, 
                FSharpResult<Item.View, ItemErrorView>>(new Reader<
                    ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>, 
                    Writer<ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                        FSharpResult<
                            FSharpResult<Item.View, ItemErrorView>, 
                            ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>>>>(
                    new MapItemResult<a, b, c, d, e, f, g, h>(
                        _viewInfo11.ViewInfo)));
           
            // IdentifiedItemView has to be the last wrapper, because the two earlier wrappers are
            // typed on the untagged FSharpResult<Item.View, ItemErrorView>. Tagging changes the
            // success type to Identified, which they cannot take.
            return new ViewInfo<ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>, 
                ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>, 
                Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>(
                    new Reader<
                        ViewEnvironment<Mobile.App.Shared.State, a, Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, b>, 
                        Writer<ViewOutput<Mobile.App.Shared.EntityTarget, c, Mobile.App.Shared.AppViewOutputValue<d, e>>, 
                            FSharpResult<
                                Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, 
                                ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, f, g, h>>>>(
                        new IdentifiedItemView<a, b, c, d, e, f, g, h>(key, checkedInfo.ViewInfo)));
        }

        /// <summary>
        /// The class has no fields, so a single instance can serve every call; a static field in a
        /// generic class exists once per closed type argument list.
        /// </summary>
        internal static readonly ItemViewInfoByKey<a, b, c, d, e, f, g, h> Instance = new ItemViewInfoByKey<a, b, c, d, e, f, g, h>();
    }

    /// <summary>
    /// Reverses a list of keyed item results. FSharpList is immutable, so a new list is produced
    /// and the input list stays as it was.
    /// </summary>
    [Serializable]
    internal sealed class ReverseItems : FSharpFunc<
        FSharpList<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>, 
        FSharpList<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>> {
        [DebuggerNonUserCode]
        internal ReverseItems() {}
        
        public override FSharpList<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>> Invoke(
            FSharpList<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>> list) {

            // An empty list returns an empty list, and a one-element list returns a list with that
            // same element.
            return ListModule.Reverse(list);
        }

        /// <summary>
        /// A shared instance of this stateless function, so callers do not need to allocate a new
        /// one.
        /// </summary>
        internal static readonly ReverseItems Instance = new ReverseItems();
    }
}
