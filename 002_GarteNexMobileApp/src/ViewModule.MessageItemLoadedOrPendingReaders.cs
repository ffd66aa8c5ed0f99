/*
 * Turns view readers for a single chat message item into readers whose value is a nested result,
 * so that a loaded item and a pending item end up with the same type. Each reader wrapper takes a
 * `ViewEnvironment`, runs the reader it holds, and gets back a `Writer` that pairs a value with a
 * `ViewOutput`. It then maps only the Ok branch of that value. A loaded `Item.View` becomes Ok(Ok
 * view), and a `WhenPending.View` becomes Ok(Error(WhenPending view)). An outer `ViewError` and
 * the `Output` pass through unchanged. The two stateless mapping functions are shared through
 * static `Instance` fields.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using FSharpUnit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  [System.Serializable]
  internal sealed partial class EntityInfoReaderFunc : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<Versioned<GarteNex.Platform.Domain.DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>>
  {
    /// <summary>
    /// Reader held by this function object: from the view environment to a writer whose value is Ok
    /// of an `EntityInfo` (a string plus a versioned result-set state of online message keys), or a
    /// `ViewError`. The attribute hides the field from debugger variable views, so it must be
    /// inspected through the object itself.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<EntityInfo<string, Versioned<GarteNex.Platform.Domain.DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>> reader;

    /// <summary>
    /// Stores the given reader as it is, with no null check. A null reader is only noticed later,
    /// when something reads the field.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal EntityInfoReaderFunc(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>> reader)
    {
      // The field keeps a reference to the reader, so every use of this object runs the same
      // reader.
      this.reader = reader;
    }
  }

  /// <summary>
  /// Stateless mapping used by `MapItemReaderFunc`. It lifts a loaded item view into the inner
  /// result type, so loaded items share one type with the pending case that `WhenPendingErrorFunc`
  /// builds.
  /// </summary>
  [System.Serializable]
  internal sealed class OkItemFunc : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>
  {
    /// <summary>
    /// No state to set up. Callers use the shared `Instance` instead of building new objects.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal OkItemFunc()
    {
    }

    /// <summary>
    /// Always returns Ok. A loaded item never produces an `ItemErrorView` here; inner errors come
    /// only from the pending mapping below.
    /// </summary>
    public override FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView> Invoke(GarteNex.Mobile.App.Actions.Chat.Messages.Item.View ResultValue)
    {
      // Example: an item view v gives Ok(v) in the Result<Item.View, ItemErrorView> type.
      return FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>.NewOk(ResultValue);
    }

    /// <summary>
    /// A single shared instance works because `Invoke` reads no fields and depends only on its
    /// argument.
    /// </summary>
    internal static readonly ViewModule.OkItemFunc Instance = new ViewModule.OkItemFunc();
  }

  /// <summary>
  /// Wraps a reader that yields a loaded item view, so that its value becomes
  /// Result&lt;Result&lt;Item.View, ItemErrorView&gt;, ViewError&gt;. This matches the shape that
  /// `MapWhenPendingReaderFunc` produces.
  /// </summary>
  [System.Serializable]
  internal sealed class MapItemReaderFunc : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>>
  {
    /// <summary>
    /// Inner reader whose Ok value is an `Item.View`. It is run once per `Invoke`, with the
    /// environment passed to that call.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>> ma;

    /// <summary>
    /// Stores the inner reader as it is. Nothing runs until `Invoke` receives an environment.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal MapItemReaderFunc(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>> ma)
    {
      // The reader is kept so that each later `Invoke` can run it against whatever environment it
      // is given.
      this.ma = ma;
    }

    /// <summary>
    /// Builds the result in two steps. It first runs the held reader on the environment, then maps
    /// only the value of the writer it gets back, so the `ViewOutput` the reader produced reaches
    /// the caller untouched.
    /// </summary>
    public override Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>> environment)
    {
      // Runs the inner reader's function on this environment. The resulting writer holds both the
      // value to remap and the output to carry over.
      Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>> written = ma.Reader.Invoke(environment);

      // `ResultModule.Map` applies `OkItemFunc` only to an Ok value. Ok(v) becomes Ok(Ok(v)), and
      // Error(e) stays Error(e) with the same `ViewError` e. The new writer reuses
      // `written.Output` as it is, so no view output is added or dropped.
      return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>(ResultModule.Map<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>(OkItemFunc.Instance, written.Value), written.Output);
    }
  }

  /// <summary>
  /// Stateless mapping that turns a pending item view into the inner error case. A pending item
  /// therefore reaches callers as an `ItemErrorView`, not as an `Item.View`.
  /// </summary>
  [System.Serializable]
  internal sealed class WhenPendingErrorFunc : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>
  {
    /// <summary>
    /// No state to set up. The shared `Instance` is used instead of new objects.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal WhenPendingErrorFunc()
    {
    }

    /// <summary>
    /// Always returns Error. This keeps pending views in the same Result&lt;Item.View,
    /// ItemErrorView&gt; type that `OkItemFunc` produces for loaded items.
    /// </summary>
    public override FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView> Invoke(GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View view)
    {
      // Example: a pending view p gives Error(WhenPending(p)). The pending view is carried inside
      // the error case, so callers can still read it after matching on the inner result.
      return FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>.NewError(GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView.NewWhenPending(view));
    }

    /// <summary>
    /// A single shared instance works because `Invoke` keeps no state between calls.
    /// </summary>
    internal static readonly ViewModule.WhenPendingErrorFunc Instance = new ViewModule.WhenPendingErrorFunc();
  }

  /// <summary>
  /// Wraps a reader that yields a pending item view, so that its value becomes
  /// Result&lt;Result&lt;Item.View, ItemErrorView&gt;, ViewError&gt;, the same type that
  /// `MapItemReaderFunc` gives for loaded items.
  /// </summary>
  [System.Serializable]
  internal sealed class MapWhenPendingReaderFunc : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>>
  {
    /// <summary>
    /// Inner reader whose Ok value is a `WhenPending.View`. It is run once per `Invoke`, with that
    /// call's environment.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>> ma;

    /// <summary>
    /// Stores the inner reader as it is. Nothing runs until `Invoke` is called with an environment.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal MapWhenPendingReaderFunc(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>> ma)
    {
      // The reader is kept so that each later `Invoke` can run it against the environment it
      // receives.
      this.ma = ma;
    }

    /// <summary>
    /// Works like `MapItemReaderFunc.Invoke`: it runs the held reader, then remaps only the value.
    /// The difference is that a successful pending view becomes an inner error instead of an inner
    /// Ok.
    /// </summary>
    public override Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>> environment)
    {
      // Runs the inner reader on this environment. Its writer supplies both the value to remap and
      // the output to forward.
      Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>> written = ma.Reader.Invoke(environment);

      // `ResultModule.Map` applies `WhenPendingErrorFunc` only to an Ok value. Ok(p) becomes
      // Ok(Error(WhenPending(p))), while Error(e) keeps its `ViewError` unchanged.
      // `written.Output` is reused as it is, so no view output is added or dropped.
      return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>(ResultModule.Map<GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>(WhenPendingErrorFunc.Instance, written.Value), written.Output);
    }
  }

  [System.Serializable]
  internal sealed partial class ItemResultWriterFunc : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, FSharpUnit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<FSharpUnit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>>>
  {
    /// <summary>
    /// Writer already built, with the nested item result as its value and the view output it
    /// carries. The attribute hides the field from debugger variable views.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>> written;

    /// <summary>
    /// Stores the given writer as it is, with no null check and no copy of its value or output.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ItemResultWriterFunc(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, MVOption<Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<FSharpUnit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, FSharpUnit, FSharpUnit>>> written)
    {
      // The stored writer is kept as it is, so every use of this object sees the same value and
      // output.
      this.written = written;
    }
  }
}
