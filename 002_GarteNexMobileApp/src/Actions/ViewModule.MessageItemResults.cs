/*
 * Function objects that turn reads of a chat message item into one nested result shape. Each
 * reader-wrapping class holds a Reader over the view environment (app state, authenticated
 * identity, a DateTimeOffset and an app-specific value). It invokes that Reader with the
 * environment it is given and changes only the value of the Writer that comes back, passing the
 * Writer's output through untouched. A ready item view becomes Ok(Ok view) and a pending one
 * becomes Ok(Error(WhenPending view)), while a ViewError from the reader stays the outer Error.
 * The constant classes ignore the environment and return a Writer fixed at construction.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Actions;

public static partial class ViewModule
{
  [Serializable]
  internal sealed partial class EntityStateReader<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// The wrapped reader yields an EntityInfo keyed by string around the versioned result-set
    /// state of online message keys, whereas this class as a function yields the bare Versioned
    /// state, so the EntityInfo layer sits between the two types.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<OnlineMessage.Key>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> reader;

    /// <summary>
    /// Only stores the reader; nothing runs until the function object is invoked.
    /// </summary>
    [DebuggerNonUserCode]
    internal EntityStateReader(Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<OnlineMessage.Key>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> reader)
    {
      this.reader = reader;
    }

  }

  /// <summary>
  /// Stateless lift of a ready item view into the success side of the item-level result, used as
  /// the mapping function by ItemViewReader.
  /// </summary>
  [Serializable]
  internal sealed class OkItemView : FSharpFunc<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>
  {
    /// <summary>
    /// Shared single instance; having no fields, one object can serve every call.
    /// </summary>
    internal static readonly ViewModule.OkItemView Instance = new ViewModule.OkItemView();

    [DebuggerNonUserCode]
    internal OkItemView()
    {
    }

    /// <summary>
    /// Always returns Ok; this path never produces an ItemErrorView.
    /// </summary>
    public override FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView> Invoke(GarteNex.Mobile.App.Actions.Chat.Messages.Item.View ResultValue)
    {
      return FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>.NewOk(ResultValue);
    }

  }

  /// <summary>
  /// Adapts a reader of a ready item view to the nested result type, so it has the same signature
  /// as PendingViewReader and either can be used where that result is expected.
  /// </summary>
  [Serializable]
  internal sealed class ItemViewReader<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// The underlying reader; its failure type is the same ViewError the outer result carries.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> ma;

    [DebuggerNonUserCode]
    internal ItemViewReader(Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> ma)
    {
      this.ma = ma;
    }

    /// <summary>
    /// The environment is passed straight to the wrapped reader and is not inspected here.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
    {
      // Runs the wrapped reader exactly once; both the value and the output used below come from
      // this single Writer.
      Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> h = this.ma.Reader.Invoke(environment);

      // Result.Map touches only the Ok case: Ok(view) with output o becomes Ok(Ok(view)) with o,
      // while Error(err) with o stays Error(err) with o, so view errors and the accumulated output
      // are preserved as they were.
      return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>(ResultModule.Map<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>(ViewModule.OkItemView.Instance, h.Value), h.Output);
    }

  }

  /// <summary>
  /// Stateless lift of a pending item view into the error side of the item-level result, used by
  /// PendingViewReader.
  /// </summary>
  [Serializable]
  internal sealed class PendingItemView : FSharpFunc<GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>
  {
    /// <summary>
    /// One shared instance, as the class holds no state.
    /// </summary>
    internal static readonly ViewModule.PendingItemView Instance = new ViewModule.PendingItemView();

    [DebuggerNonUserCode]
    internal PendingItemView()
    {
    }

    /// <summary>
    /// Always returns Error, wrapping the view in the WhenPending case of ItemErrorView, so a
    /// pending item is never reported as a ready view.
    /// </summary>
    public override FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView> Invoke(GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View view)
    {
      return FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>.NewError(GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView.NewWhenPending(view));
    }

  }

  /// <summary>
  /// Same shape as ItemViewReader but for readers of a pending item view, which are routed to the
  /// inner Error case.
  /// </summary>
  [Serializable]
  internal sealed class PendingViewReader<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// Reader of the pending view; its ViewError failure type matches the outer error of the result
    /// produced here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> ma;

    [DebuggerNonUserCode]
    internal PendingViewReader(Reader<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> ma)
    {
      this.ma = ma;
    }

    /// <summary>
    /// Forwards the environment unchanged to the wrapped reader.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
    {
      // Single evaluation of the wrapped reader; its output is reused as is in the returned
      // Writer.
      Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> h = this.ma.Reader.Invoke(environment);

      // Map applies only to Ok: Ok(pending) becomes Ok(Error(WhenPending(pending))), whereas an
      // outer Error(err) is kept, which keeps a failed read apart from an item that is merely
      // pending.
      return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>(ResultModule.Map<GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>(ViewModule.PendingItemView.Instance, h.Value), h.Output);
    }

  }

  /// <summary>
  /// Constant function: whatever environment arrives, the same Writer captured at construction is
  /// returned.
  /// </summary>
  [Serializable]
  internal sealed class ConstantItemResult<T0, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T0>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// The precomputed Writer, value and output together, handed back on every call.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> result;

    [DebuggerNonUserCode]
    internal ConstantItemResult(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> result)
    {
      this.result = result;
    }

    /// <summary>
    /// The environment argument is unused; it exists only to match the function signature of the
    /// readers above.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T0>> environment)
    {
      // Returns the stored Writer itself rather than building a new one, so every call yields that
      // same object.
      return this.result;
    }

  }

  /// <summary>
  /// Same constant behaviour as ConstantItemResult with an identical signature, so either can stand
  /// where a function of this nested result type is expected.
  /// </summary>
  [Serializable]
  internal sealed class ConstantFallbackResult<T0, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T0>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// The fixed Writer returned for every environment.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> result;

    [DebuggerNonUserCode]
    internal ConstantFallbackResult(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> result)
    {
      this.result = result;
    }

    /// <summary>
    /// Ignores the environment; no reader is run and no output is added.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<Shared.State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T0>> environment)
    {
      // Every call returns this one stored Writer.
      return this.result;
    }

  }

}
