/*
 * Builds an OkView, a body and tab bar tagged with an identity, from functions that each take one
 * shared view environment and return a Writer, which pairs collected ViewOutput items with a
 * Result. Readers held here produce a Location, a tab bar, an optional actions view or Unit, and
 * every one of them fails with the same ViewError type. The pairing class holds the tab bar reader
 * beside the optional-actions reader, and the two panel classes turn a Writer that already exists
 * into a function that ignores the environment. OkViewAfterActionsPanel runs its Unit reader, and
 * only on success does IdentifiedOkViewOfBodyAndTabBar wrap body and tab bar in an OkView with the
 * identity, which gives a Result nested inside a Result. Identity, body, tab bar, builders and, in
 * one class, the environment itself are fixed when each object is constructed. All the classes
 * share the type parameters b, c, d, e, f and g, so output and error types line up and the pieces
 * compose without conversion.
 */
using System;
using Microsoft.FSharp.Core;
namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  [Serializable]
  internal sealed partial class OkViewActionsOfLocation<b, e, f, g, c, d> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// Holds the builder passed in as constructor parameter a. The attribute hides it from the
    /// debugger's variable windows, so a watch on czs is needed to inspect it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Mvu.ViewInfo.Builder czs;

    /// <summary>
    /// A reader over the same environment type as this function's input. Its Ok value is a
    /// Location, while this function's own Ok value is an optional Actions.View. Both use one
    /// Writer output type and one ViewError type, so an Error from reader fits this function's
    /// result type unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader;

    /// <summary>
    /// The attribute makes the debugger step over this constructor. It only copies its two
    /// arguments into fields and checks neither of them for null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal OkViewActionsOfLocation(global::GarteNex.Platform.Mvu.ViewInfo.Builder a, global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader)
    {
      // Parameter a is stored as czs. Because the names differ, no this. qualifier is needed here,
      // unlike the next line.
      czs = a;
      // The this. qualifier is required because the parameter shadows the field of the same name.
      // Without it, the parameter would be assigned to itself and the field would keep its default
      // value.
      this.reader = reader;
    }

  }

  [Serializable]
  internal sealed partial class OkViewTabBarAndActionsPair<b, e, f, g, c, d> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<global::System.ValueTuple<global::GarteNex.Mobile.App.TabBar.View, FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// The tab bar reader. Its Ok type, TabBar.View, matches the first slot of the (TabBar.View,
    /// ValueOption&lt;Actions.View&gt;) tuple that this function's Result carries.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<global::GarteNex.Mobile.App.TabBar.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma;

    /// <summary>
    /// Its Ok type matches the second slot of the tuple. Because that slot is a ValueOption, an Ok
    /// holding ValueNone is a success with no actions view, which is different from an Error
    /// carrying the shared ViewError.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> mb;

    /// <summary>
    /// Both readers are stored as given and neither is run here. No environment is needed at
    /// construction, and no output can appear until the function is invoked.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal OkViewTabBarAndActionsPair(global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<global::GarteNex.Mobile.App.TabBar.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma, global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> mb)
    {
      // Both assignments need this. because each parameter has the same name as its field; leaving
      // it out would silently leave the fields at their defaults.
      this.ma = ma;
      this.mb = mb;
    }

  }

  /// <summary>
  /// Wraps a Writer that was computed earlier so it can stand where a function of the environment
  /// is expected. Its Ok value is Unit, so on success it contributes only its outputs, and on
  /// failure it contributes an Error.
  /// </summary>
  [Serializable]
  internal sealed class OkViewWrittenActionsPanel<b, e, f, g, c, d> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<Unit, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// The single Writer returned by every Invoke. The field is public and not readonly, so
    /// assigning to it later changes what all following calls return.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<Unit, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> a;

    /// <summary>
    /// Accepts any Writer, including one whose Result is already an Error; that Error is then
    /// handed back on every call.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal OkViewWrittenActionsPanel(global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<Unit, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> a)
    {
      this.a = a;
    }

    /// <summary>
    /// Ignores _arg1 entirely. The result depends only on a, so two calls with different
    /// environments return the same Writer value.
    /// </summary>
    public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<Unit, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>> _arg1)
    {
      return a;
    }
  }

  /// <summary>
  /// This has the same shape and type as OkViewWrittenActionsPanel and lifts a fixed Writer into a function of the
  /// environment.
  /// </summary>
  [Serializable]
  internal sealed class OkViewNoActionsPanel<b, e, f, g, c, d> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<Unit, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// Plays the same role as the field in OkViewWrittenActionsPanel: it is set by the constructor,
    /// stays public and writable, and is returned as it is.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<Unit, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> a;

    /// <summary>
    /// Performs no validation. Whatever Writer is passed, whether it holds Ok or Error, becomes the
    /// value that every Invoke returns.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal OkViewNoActionsPanel(global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<Unit, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> a)
    {
      this.a = a;
    }

    /// <summary>
    /// This has the same behaviour as OkViewWrittenActionsPanel: the environment is ignored, and the one stored Writer is
    /// returned on every call.
    /// </summary>
    public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<Unit, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>> _arg1)
    {
      return a;
    }
  }

  /// <summary>
  /// Takes Unit so that it can be passed to Result.Map over a Result&lt;Unit, ...&gt;. The Unit
  /// argument carries no data, and all input comes from the three fields.
  /// </summary>
  [Serializable]
  internal sealed class IdentifiedOkViewOfBodyAndTabBar<a, h> : FSharpFunc<Unit, FSharpResult<global::GarteNex.Platform.Domain.Identified<a, OkView>, h>>
  {
    /// <summary>
    /// The identity of generic type a. It is placed into each Identified result, and no value is
    /// rejected.
    /// </summary>
    public a identity;
    /// <summary>
    /// The body and tabBar fields are passed to the OkView constructor in that order, body first
    /// and tabBar second.
    /// </summary>
    public global::GarteNex.Mobile.App.Body.View body;
    public global::GarteNex.Mobile.App.TabBar.View tabBar;

    /// <summary>
    /// Stores the three values without any null checks. They are read again on every Invoke rather
    /// than only here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal IdentifiedOkViewOfBodyAndTabBar(a identity, global::GarteNex.Mobile.App.Body.View body, global::GarteNex.Mobile.App.TabBar.View tabBar)
    {
      this.identity = identity;
      this.body = body;
      this.tabBar = tabBar;
    }

    /// <summary>
    /// This always returns Ok. The error type h is never produced here; it exists only so the value
    /// fits the inner Result that OkViewAfterActionsPanel returns.
    /// </summary>
    public override FSharpResult<global::GarteNex.Platform.Domain.Identified<a, OkView>, h> Invoke(Unit _arg4)
    {
      // Each call builds its own OkView from the current field values. If body or tabBar is
      // reassigned between calls, later views reflect the new values.
      var value = new OkView(body, tabBar);
      // The identity is attached after the view is built. The explicit type arguments fix the Ok
      // type to Identified<a, OkView> and the error type to h, so the result matches the mapping
      // target that OkViewAfterActionsPanel declares.
      return FSharpResult<global::GarteNex.Platform.Domain.Identified<a, OkView>, h>.NewOk(new global::GarteNex.Platform.Domain.Identified<a, OkView>(identity, value));
    }

  }

  /// <summary>
  /// Turns a Unit-producing reader into the finished view. The result nests two Results: the outer
  /// one carries the view error from ma, and the inner one is whatever IdentifiedOkViewOfBodyAndTabBar returns. Identity, body
  /// and tab bar must already be built when this is constructed, because only ma is run at invoke
  /// time.
  /// </summary>
  [Serializable]
  internal sealed class OkViewAfterActionsPanel<a, b, e, f, g, c, d, h> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<FSharpResult<global::GarteNex.Platform.Domain.Identified<a, OkView>, h>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// These three are stored unchanged and handed to IdentifiedOkViewOfBodyAndTabBar on each Invoke. They are not read from the
    /// environment.
    /// </summary>
    public a identity;
    public global::GarteNex.Mobile.App.Body.View body;
    public global::GarteNex.Mobile.App.TabBar.View tabBar;

    /// <summary>
    /// A reader whose Ok value is Unit, so only its success or failure and its outputs matter. It
    /// is the only part of this object that depends on the environment, and its ViewError becomes
    /// the outer Result's error.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<Unit, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma;

    /// <summary>
    /// Captures identity, body and tabBar beside ma without checking any of them. ma is not run
    /// until Invoke is called.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal OkViewAfterActionsPanel(a identity, global::GarteNex.Mobile.App.Body.View body, global::GarteNex.Mobile.App.TabBar.View tabBar, global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<Unit, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma)
    {
      this.identity = identity;
      this.body = body;
      this.tabBar = tabBar;
      this.ma = ma;
    }

    /// <summary>
    /// Runs ma once per call with the given environment and uses the environment for nothing else.
    /// Because the result depends on it, the same object can give different results for different
    /// environments.
    /// </summary>
    public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<FSharpResult<global::GarteNex.Platform.Domain.Identified<a, OkView>, h>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>> environment)
    {
      // i holds both parts of ma's Writer: Value is the Result<Unit, ViewError> and Output is the
      // collected ViewOutput items. Binding it once means the return line reads both parts from a
      // single run, so ma is evaluated exactly once per Invoke.
      var i = ma.Reader.Invoke(environment);
      // Result.Map calls IdentifiedOkViewOfBodyAndTabBar only when ma's result is Ok. An Error from ma passes through
      // unchanged, and IdentifiedOkViewOfBodyAndTabBar is never invoked. i.Output is passed on as it is either way, so side
      // outputs ma collected survive a failure. Example: if ma gives Error err with outputs [o1,
      // o2], this returns Error err with [o1, o2]. If ma gives Ok () with the same outputs, it
      // returns Ok (Ok (Identified(identity, OkView(body, tabBar)))) with [o1, o2].
      return new global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<FSharpResult<global::GarteNex.Platform.Domain.Identified<a, OkView>, h>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>(Microsoft.FSharp.Core.ResultModule.Map<Unit, FSharpResult<global::GarteNex.Platform.Domain.Identified<a, OkView>, h>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>(new IdentifiedOkViewOfBodyAndTabBar<a, h>(identity, body, tabBar), i.Value), i.Output);
    }

  }

  [Serializable]
  internal sealed partial class OkViewFromTabBarAndActionsPair<a, b, e, f, g, c, d, h> : FSharpFunc<ValueTuple<global::GarteNex.Mobile.App.TabBar.View, FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, FSharpResult<FSharpResult<global::GarteNex.Platform.Domain.Identified<a, OkView>, h>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// Takes the tab bar and optional actions pair and produces the same nested Result as OkViewAfterActionsPanel.
    /// Identity, builder, body and the environment it was built with are stored here.
    /// </summary>
    public a identity;

    /// <summary>
    /// The builder passed in as constructor parameter i. The attribute hides it from the debugger's
    /// variable windows.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Mvu.ViewInfo.Builder czt;

    /// <summary>
    /// The body is fixed at construction. The tab bar, by contrast, arrives in the input tuple, so
    /// only the tab bar and the optional actions can differ from one call to the next.
    /// </summary>
    public global::GarteNex.Mobile.App.Body.View body;

    /// <summary>
    /// The environment is captured at construction because this function's input is the tuple, not
    /// an environment. A later call still sees this stored environment rather than any newer one.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>> environment;

    /// <summary>
    /// Stores all four arguments without checks. Parameter i is the builder and is kept in the
    /// field czt.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal OkViewFromTabBarAndActionsPair(a identity, global::GarteNex.Platform.Mvu.ViewInfo.Builder i, global::GarteNex.Mobile.App.Body.View body, global::GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>> environment)
    {
      // The identity is kept for the Identified<a, OkView> value inside the nested Result that
      // this function's type declares.
      this.identity = identity;
      // Parameter i is assigned to czt. Because the names differ, no this. qualifier is needed
      // here, unlike in the other three assignments.
      czt = i;
      this.body = body;
      this.environment = environment;
    }

  }

}
