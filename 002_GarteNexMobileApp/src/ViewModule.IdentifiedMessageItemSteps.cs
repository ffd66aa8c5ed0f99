/*
 * Defines F#-style function objects for the ViewModule view pipeline that attach an online message
 * key to the result of building one chat message item. Each reader here maps a view environment to
 * a Writer, which pairs the accumulated view outputs with a nested Result: the outer Error is a
 * ViewError, and the inner Result is either an item view or an ItemErrorView.
 * MessageItemResultWithKey runs such a reader and passes each Ok value through
 * TagMessageItemResultWithKey, producing an Identified value keyed by the message. The same
 * generic parameters d, e, f, a, b and c are carried through every class, so values can move
 * between them without conversion.
 */
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Actions.Chat;
using GarteNex.Mobile.App.Actions.Chat.Messages;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Item = GarteNex.Mobile.App.Actions.Chat.Messages.Item;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;

namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    internal sealed partial class MessageItemResultOrPending<d, e, f, a, b, c> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// Holds the reader handed to the constructor; nothing in the shown code reassigns it. Its
      /// Writer value keeps the item outcome (view or ItemErrorView) inside the outer Result, so an
      /// item that failed to build is a normal value here, not a ViewError.
      /// </summary>
      public Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

      /// <summary>
      /// The debugger steps over this constructor, because DebuggerNonUserCode marks it as code
      /// that is not user code.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal MessageItemResultOrPending(Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
      {
        // Stores the reader without any check; a null reader is accepted here.
        this.reader = reader;
      }
    }

    /// <summary>
    /// A fixed-key tagging function: given one item result, it returns that result paired with the
    /// key captured at construction.
    /// </summary>
    internal sealed class TagMessageItemResultWithKey : FSharpFunc<FSharpResult<Item.View, ItemErrorView>, global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>
    {
      /// <summary>
      /// Public and mutable. Invoke reads the current value on each call, so a reassignment changes
      /// the key used by later calls.
      /// </summary>
      public global::GarteNex.Shared.OnlineMessage.Key key;

      /// <summary>
      /// Like the other constructors in this file, it only records its argument.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal TagMessageItemResultWithKey(global::GarteNex.Shared.OnlineMessage.Key key)
      {
        // The key is stored as given; nothing checks it or compares it with other keys.
        this.key = key;
      }

      /// <summary>
      /// Does not look at whether the argument is Ok or Error. Ok(view) and Error(itemError) are
      /// wrapped in the same way.
      /// </summary>
      public override global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>> Invoke(FSharpResult<Item.View, ItemErrorView> a)
      {
        // Returns a new Identified on every call. For example, with key K and input Error(err),
        // the result is Identified(K, Error(err)).
        return new global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>(key, a);
      }
    }

    /// <summary>
    /// A function from a view environment to a Writer: it runs the stored reader, then tags its
    /// successful result with the message key. The outer Error channel keeps the ViewError type
    /// unchanged.
    /// </summary>
    internal sealed class MessageItemResultWithKey<d, e, f, a, b, c> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// This field is public and can be reassigned. Each call reads its current value, and a new
      /// TagMessageItemResultWithKey is built from it on every call.
      /// </summary>
      public global::GarteNex.Shared.OnlineMessage.Key key;

      /// <summary>
      /// The item reader whose outcome gets tagged; Invoke calls it through its Reader property.
      /// </summary>
      public Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

      /// <summary>
      /// The key and the reader are independent arguments. No check ties the key to the message
      /// that the reader renders.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal MessageItemResultWithKey(global::GarteNex.Shared.OnlineMessage.Key key, Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma)
      {
        // Read again on each Invoke, so the tag always reflects the field's current value.
        this.key = key;
        // Stored as is; each Invoke calls this reader once.
        this.ma = ma;
      }

      /// <summary>
      /// The environment is passed straight to the inner reader and is not used anywhere else, so
      /// this step adds no dependency of its own on state, identity or time.
      /// </summary>
      public override Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
      {
        // Runs the inner reader exactly once per call. Its Value is then mapped, and its Output is
        // carried forward unchanged.
        Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> g = this.ma.Reader.Invoke(environment);

        // Result.Map runs TagMessageItemResultWithKey only on Ok. Both Ok(Ok view) and Ok(Error itemError) become
        // Ok(Identified(key, inner)), so a failed item build is still tagged with its message key.
        // A ViewError passes through as the same Error value. g.Output is copied as is, so the
        // outputs the inner reader wrote are neither dropped nor added to.
        return new Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(ResultModule.Map<FSharpResult<Item.View, ItemErrorView>, global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(new TagMessageItemResultWithKey(this.key), g.Value), g.Output);
      }
    }

    internal sealed partial class MessageItemInfoViaToItemResult<d, e, f, a, b, c> : FSharpFunc<global::GarteNex.Shared.OnlineMessage.Key, global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, b, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, global::GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, global::GarteNex.Platform.Domain.Identified<global::GarteNex.Shared.OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>>>
    {
      /// <summary>
      /// Takes no arguments and sets no fields; the generic parameters only fix the environment,
      /// output and error types of the ViewInfo this function produces for a message key.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal MessageItemInfoViaToItemResult()
      {
      }
    }
  }
}
