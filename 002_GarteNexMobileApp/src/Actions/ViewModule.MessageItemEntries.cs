/*
 * Builds the F# function objects used to assemble a list of chat message entries for the view.
 * ItemViewInfoFunc turns a message key into a ViewInfo whose reader yields an Identified entry
 * pairing that key with either an item view or an item error view. It does this by taking the
 * reader from Item.ViewModule.info and wrapping it in three nested layers. ReverseItemEntries
 * flips the order of an entry list. ConstantItemEntriesWriter lifts an already built writer into
 * the environment-reading shape.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;
using Microsoft.FSharp.Collections;
using GarteNex.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Actions.Chat.Messages;
using Item = GarteNex.Mobile.App.Actions.Chat.Messages.Item;
using ITEM_VIEW = GarteNex.Mobile.App.Actions.Chat.Messages.Item.View;
using ITEM_RESULT = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>;
using ITEM_ENTRY = GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>;
namespace GarteNex.Mobile.App.Actions
{
  public static partial class ViewModule
  {
    internal sealed partial class ItemViewInfoFunc<a, b, c, d, e, f, g> : FSharpFunc<OnlineMessage.Key, ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, ITEM_ENTRY>>
    {
      /// <summary>
      /// Each layer wraps the previous ViewInfo's inner ViewInfo value in a new Reader. Only the
      /// last layer is given the key. Environment, output and error types stay the same throughout;
      /// only the payload type changes.
      /// </summary>
      public override ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, ITEM_ENTRY> Invoke (OnlineMessage.Key key)
      {
        // The reader produced here yields a bare ITEM_VIEW. The generic arguments of this class
        // are forwarded unchanged, with Unit and DateTimeOffset filling the slots this class
        // fixes.
        ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, ITEM_VIEW> viewInfo = Item.ViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<a>, b, c, d, e, f, g> (key);
        // After this wrapping the payload type is ITEM_RESULT, so a successful item view and an
        // ItemErrorView share one result type. That result type is what the later layers expect.
        ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, ITEM_RESULT> viewInfo2 = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, ITEM_RESULT> (new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<ITEM_RESULT, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> (new ItemViewReader<a, b, c, d, e, f, g> (viewInfo.ViewInfo)));
        ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, ITEM_RESULT> viewInfo3 = viewInfo2;
        ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, ITEM_RESULT> viewInfo4;

        // ItemReaderFunc keeps the ITEM_RESULT type, so this step cannot change the shape that ReadIdentifiedItem receives.
        viewInfo4 = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, ITEM_RESULT> (new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<ITEM_RESULT, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> (new ItemReaderFunc<a, b, c, d, e, f, g> (viewInfo3.ViewInfo)));

        // The same key used to look up the item is handed to ReadIdentifiedItem. The resulting
        // ITEM_ENTRY is therefore labelled with the key it was built from, so entries stay matched
        // to their messages once collected into a list.
        return new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, ITEM_ENTRY> (new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<ITEM_ENTRY, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> (new ReadIdentifiedItem<a, b, c, d, e, f, g> (key, viewInfo4.ViewInfo)));
      }

      /// <summary>
      /// The class holds no fields, so this one static instance per set of type arguments can serve
      /// every call.
      /// </summary>
      internal static readonly ItemViewInfoFunc<a, b, c, d, e, f, g> dwm = new ItemViewInfoFunc<a, b, c, d, e, f, g> ();
    }

    /// <summary>
    /// Function object that reverses a list of message entries.
    /// </summary>
    [Serializable]
    internal sealed class ReverseItemEntries : FSharpFunc<FSharpList<ITEM_ENTRY>, FSharpList<ITEM_ENTRY>>
    {
      [DebuggerNonUserCode]
      internal ReverseItemEntries () {
      }

      /// <summary>
      /// ListModule.Reverse builds a new list and leaves the input unchanged. An empty list gives
      /// an empty list. For example, entries for keys [k1; k2; k3] come back as [k3; k2; k1].
      /// </summary>
      public override FSharpList<ITEM_ENTRY> Invoke (FSharpList<ITEM_ENTRY> list) {
        return ListModule.Reverse<ITEM_ENTRY> (list);
      }

      /// <summary>
      /// Shared instance, which is possible because the reversal keeps no state.
      /// </summary>
      internal static readonly ReverseItemEntries dwn = new ReverseItemEntries ();
    }

    /// <summary>
    /// Wraps a precomputed writer as a function of the view environment. This lets a fixed list
    /// result, or a fixed error, stand wherever a reader of the environment is required.
    /// </summary>
    [Serializable]
    internal sealed class ConstantItemEntriesWriter<T0, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T0>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpList<ITEM_ENTRY>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    {
      /// <summary>
      /// Set once by the constructor and returned as is by every call to Invoke.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpList<ITEM_ENTRY>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> writer;

      [DebuggerNonUserCode]
      internal ConstantItemEntriesWriter (Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpList<ITEM_ENTRY>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> writer) {
        this.writer = writer;
      }

      /// <summary>
      /// The environment is ignored, so every call returns the same writer object with the same
      /// output and result.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpList<ITEM_ENTRY>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke (ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T0>> env) {
        return writer;
      }
    }
  }
}
