/*
 * Defines function objects for the root session view and its panel steps. Each takes the shared
 * ViewEnvironment (state, location, identity, time and an app-specific value) and returns either a
 * plain value or a Writer that pairs a Result with accumulated ViewOutput. The small steps fit
 * values into that Writer-and-Result shape: one reads the location from the environment, one wraps
 * a location read as a successful result with empty output, one turns an action view result into
 * an optional one, and one ignores the environment and returns a fixed writer. SessionView and
 * RootConstantUnitWriter hold data captured when they are constructed, and the stateless steps
 * share a single static instance.
 */
namespace GarteNex.Mobile.App;
using System.Diagnostics;
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;

public static partial class ViewModule {
  [Serializable]
  internal sealed partial class SessionView : FSharpFunc<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
    /// <summary>
    /// Key of the mobile user session this view belongs to. The debugger attribute hides this field
    /// from debugger variable windows, as on the other fields here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public global::GarteNex.Shared.MobileUserSession.Key session;

    /// <summary>
    /// Session state paired with an Int64Version, so the view carries the exact version of the
    /// state it was built from, not just the state.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Versioned<Int64Version, global::GarteNex.T.MobileUserSession.State<Unit, global::GarteNex.Shared.MobileUserSession.Token>> sessionVersionedState;

    /// <summary>
    /// ViewInfo builder captured at construction for use by this view.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ViewInfo.Builder builder;

    /// <summary>
    /// Reader that, given the environment, yields a Writer whose Ok result is the app-specific
    /// environment value, carrying its own output or a ViewError.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<App.Shared.AppViewEnvironmentValue<Unit>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

    /// <summary>
    /// Only stores its four arguments. Nothing is checked or run until the function is invoked with
    /// an environment.
    /// </summary>
    [DebuggerNonUserCode]
    internal SessionView(global::GarteNex.Shared.MobileUserSession.Key session, Versioned<Int64Version, global::GarteNex.T.MobileUserSession.State<Unit, global::GarteNex.Shared.MobileUserSession.Token>> sessionVersionedState, ViewInfo.Builder builder, Reader<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<App.Shared.AppViewEnvironmentValue<Unit>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader) {
      this.session = session;
      this.sessionVersionedState = sessionVersionedState;
      this.builder = builder;
      this.reader = reader;
    }
  }

  /// <summary>
  /// Stateless step that picks the Location out of the environment. It has no Writer or Result
  /// around its value, so it cannot fail and adds no output.
  /// </summary>
  [Serializable]
  internal sealed class RootContentLocationSelector : FSharpFunc<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, App.Shared.Location> {
    [DebuggerNonUserCode]
    internal RootContentLocationSelector() {
    }
  
    /// <summary>
    /// For an environment whose Location is L, returns L as is. The rest of the environment is
    /// ignored.
    /// </summary>
    public override App.Shared.Location Invoke(ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>> viewEnvironment) {
      return viewEnvironment.Location;
    }

    /// <summary>
    /// One shared instance is enough because the selector holds no fields.
    /// </summary>
    internal static readonly RootContentLocationSelector Instance = new RootContentLocationSelector();
  }

  /// <summary>
  /// Lifts a plain Location reader into the Writer-and-Result shape of the view steps, so the
  /// location can be combined with steps that may fail or emit output.
  /// </summary>
  [Serializable]
  internal sealed class RootContentLocationReader : FSharpFunc<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<App.Shared.Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
    /// <summary>
    /// Inner reader producing the Location. It is run once per invocation.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, App.Shared.Location> ma;

    [DebuggerNonUserCode]
    internal RootContentLocationReader(Reader<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, App.Shared.Location> ma) {
      this.ma = ma;
    }
  
    /// <summary>
    /// Trace: if ma yields L for an environment, the result is a Writer holding Ok L and the empty
    /// ViewOutput. This step therefore never produces a ViewError and adds no output of its own.
    /// </summary>
    public override Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<App.Shared.Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>> environment) {
      App.Shared.Location location = ma.Reader.Invoke(environment);
      // Monoid.Empty supplies the output, so when the outputs of several steps are combined this
      // one contributes nothing.
      return new Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<App.Shared.Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(FSharpResult<App.Shared.Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>.NewOk(location), Monoid.Empty<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>>());
    }
  }

  /// <summary>
  /// Stateless mapping used by MapToValueOption to turn an action view into a present optional
  /// value.
  /// </summary>
  [Serializable]
  internal sealed class WrapValueSome : FSharpFunc<App.Actions.View, FSharpValueOption<App.Actions.View>> {
    [DebuggerNonUserCode]
    internal WrapValueSome() {
    }
  
    /// <summary>
    /// Always returns ValueSome of its argument, never ValueNone.
    /// </summary>
    public override FSharpValueOption<App.Actions.View> Invoke(App.Actions.View Item) {
      return FSharpValueOption<App.Actions.View>.NewValueSome(Item);
    }

    internal static readonly WrapValueSome Instance = new WrapValueSome();
  }

  /// <summary>
  /// Turns a reader whose Ok value is an action view into one whose Ok value is an optional action
  /// view. This gives it the same result type that RootConstantOptionalActionsPanel returns.
  /// </summary>
  [Serializable]
  internal sealed class MapToValueOption : FSharpFunc<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<App.Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma;

    [DebuggerNonUserCode]
    internal MapToValueOption(Reader<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<App.Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma) {
      this.ma = ma;
    }
  
    public override Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>> environment) {
      // The inner reader runs with the same environment this step received.
      Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<App.Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer = ma.Reader.Invoke(environment);
      // ResultModule.Map changes only an Ok value: Ok v becomes Ok (ValueSome v), and an Error
      // passes through unchanged. writer.Output is carried over as is, so output emitted by the
      // inner step is kept in both cases.
      return new Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(ResultModule.Map<App.Actions.View, FSharpValueOption<App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>(WrapValueSome.Instance, writer.Value), writer.Output);
    }
  }

  /// <summary>
  /// Constant step: every invocation returns the writer given to the constructor, whatever the
  /// environment.
  /// </summary>
  [Serializable]
  internal sealed class RootConstantOptionalActionsPanel : FSharpFunc<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
    /// <summary>
    /// Fixed writer holding an optional action view result and its output, returned as stored on
    /// every call.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer;

    [DebuggerNonUserCode]
    internal RootConstantOptionalActionsPanel(Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer) {
      this.writer = writer;
    }
  
    /// <summary>
    /// The environment argument is ignored, so two different environments yield the same result and
    /// output.
    /// </summary>
    public override Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>> _arg1) {
      return writer;
    }
  }

  [Serializable]
  internal sealed partial class RootConstantUnitWriter : FSharpFunc<ViewEnvironment<App.Shared.State, App.Shared.Location, App.Shared.Identity, DateTimeOffset, App.Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
    /// <summary>
    /// Writer with a Unit result, stored on the instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Writer<ViewOutput<App.Shared.EntityTarget, App.Shared.Location, App.Shared.AppViewOutputValue<App.Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer;
  }
}
