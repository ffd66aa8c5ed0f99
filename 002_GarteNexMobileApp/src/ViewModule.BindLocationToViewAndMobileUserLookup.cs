/*
 * Function objects over the view environment, each taking a ViewEnvironment and producing either
 * the State or a Writer that pairs a ViewOutput log with an FSharpResult holding a value or a
 * ViewError. GetViewState pulls the State straight out of the environment, and LiftStateReader
 * turns such a plain State reader into the Writer-returning form so it can be combined with the
 * other steps. ReturnUnitWriter ignores the environment and hands back a Writer fixed at
 * construction. The remaining classes only keep the values they are constructed with: a view info,
 * builder and location reader; a key with a unit-result reader and a state-result reader; or a
 * preset Writer over a versioned mobile user state.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Shared;
using ViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;

namespace GarteNex.Mobile.App {
  public static partial class ViewModule {
    [Serializable]
    internal sealed partial class BindLocationToView : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
      /// <summary>
      /// View info whose type ties this binding to the environment, output, error and
      /// WhenNotAuthenticated view types; stored as given at construction.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, ViewOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> valueViewInfo;

      /// <summary>
      /// Builder passed in at construction and kept alongside the view info.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;

      /// <summary>
      /// Reader that, given the environment, yields a Writer whose result is either a Location or a
      /// ViewError.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

      /// <summary>
      /// Stores the three arguments unchanged; null checks are not made here.
      /// </summary>
      [DebuggerNonUserCode]
      internal BindLocationToView(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, ViewOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader) {
        this.valueViewInfo = valueViewInfo;
        this.builder = builder;
        this.reader = reader;
      }
    }

    /// <summary>
    /// Constant step: every environment maps to the same Writer, so its output and its Ok or Error
    /// outcome are fixed when the instance is created.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitWriter : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
      /// <summary>
      /// The Writer returned by every call; whatever ViewOutput it carries is emitted each time
      /// this step runs.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Writer<ViewOutput,
    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer;

      [DebuggerNonUserCode]
      internal ReturnUnitWriter(Writer<ViewOutput,
    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer) {
        this.writer = writer;
      }

      public override Writer<ViewOutput,
    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>> _arg1) {
        // The argument is unused, so two different environments give back the very same Writer
        // instance.
        return writer;
      }
    }

    /// <summary>
    /// Projection from the environment to its State, with no output and no failure case.
    /// </summary>
    [Serializable]
    internal sealed class GetViewState : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, State> {
      /// <summary>
      /// Single shared instance; the class has no fields, so one object serves every caller.
      /// </summary>
      internal static readonly GetViewState Instance = new GetViewState();

      [DebuggerNonUserCode]
      internal GetViewState() {
      }

      public override State Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>> viewEnvironment) {
        // Returns the environment's State property as is; null handling depends on that property.
        return viewEnvironment.State;
      }
    }

    /// <summary>
    /// Adapts a Reader that yields a bare State into the Writer-with-result shape, always
    /// succeeding and adding no output.
    /// </summary>
    [Serializable]
    internal sealed class LiftStateReader : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
      /// <summary>
      /// Inner reader run once per Invoke against the environment it receives.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, State> ma;

      [DebuggerNonUserCode]
      internal LiftStateReader(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, State> ma) {
        this.ma = ma;
      }

      public override Writer<ViewOutput,
    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>> environment) {
        // Runs the wrapped reader function with the same environment passed to this step.
        State ma_ = ma.Reader.Invoke(environment);
        // Wraps the state as Ok and pairs it with Monoid.Empty, so combining this step's output
        // with others' leaves their output unchanged; for example, if an earlier step logged one
        // ViewOutput, the joined log still holds just that one.
        return new Writer<ViewOutput,
    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>.NewOk(ma_), Monoid.Empty<ViewOutput>());
      }
    }

    [Serializable]
    internal sealed partial class MobileUserEntityLookup : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<EntityInfo<string, Versioned<Int64Version, P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
      /// <summary>
      /// Initiator key held for the lookup, kept as given.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Initiator.Key key;

      /// <summary>
      /// Reader whose success carries Unit, so its result signals only success or a ViewError.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma;

      /// <summary>
      /// Reader yielding the State inside a Writer, the same shape LiftStateReader produces.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> mb;

      /// <summary>
      /// Stores the key and both readers unchanged.
      /// </summary>
      [DebuggerNonUserCode]
      internal MobileUserEntityLookup(Initiator.Key key, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> mb) {
        this.key = key;
        this.ma = ma;
        this.mb = mb;
      }
    }

    [Serializable]
    internal sealed partial class ReturnMobileUserStateWriter : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset,
    AppViewEnvironmentValue<Unit>>, Writer<ViewOutput,
    FSharpResult<Versioned<Int64Version, P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
      /// <summary>
      /// Writer holding either a versioned mobile user state or a ViewError, together with its
      /// ViewOutput.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Writer<ViewOutput,
    FSharpResult<Versioned<Int64Version, P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer;
    }
  }
}
