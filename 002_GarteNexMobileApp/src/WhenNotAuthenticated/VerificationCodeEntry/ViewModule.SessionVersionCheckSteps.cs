/*
 * Function objects for a pipeline that reads a view environment and writes a pair of view output
 * and result. A step that ends in a unit result becomes a step that ends in a fixed versioned
 * session state. It runs the wrapped reader, replaces a successful unit with the stored state and
 * keeps the output that reader wrote. The remaining classes store the values handed to their
 * constructors in fields: two readers in one case, and a version, an output and an environment in
 * the other.
 */
using System;
using System.Diagnostics;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using static GarteNex.Shared.MobileUserSession;
using GarteNex.T.MobileUserSession;
using State = GarteNex.Mobile.App.Shared.State;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry {
  public static partial class ViewModule {
    [Serializable]
    internal sealed partial class CombineReaders<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> {
      /// <summary>
      /// Both readers share one environment type and one writer type, so either can be run against
      /// the same environment; the constructor only stores them in the fields below.
      /// </summary>
      [DebuggerNonUserCode]
      internal CombineReaders(Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma, Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> mb): base() {
        this.ma = ma;
        this.mb = mb;
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> mb;
    }
    [Serializable]
    internal sealed class ConstantVersionedState : FSharpFunc<Unit, Versioned<Int64Version, State<Unit, Token>>> {
      [DebuggerNonUserCode]
      internal ConstantVersionedState(Versioned<Int64Version, State<Unit, Token>> item): base() {
        this.item = item;
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Versioned<Int64Version, State<Unit, Token>> item;
      /// <summary>
      /// The unit argument is ignored, so every call returns the same instance captured at
      /// construction; this is what makes it usable as the mapping function for a successful unit
      /// result.
      /// </summary>
      public override Versioned<Int64Version, State<Unit, Token>> Invoke(Unit _arg3) {
        return item;
      }
    }
    /// <summary>
    /// Turns a reader whose result is unit into one whose result is the captured versioned state,
    /// leaving the written output untouched.
    /// </summary>
    [Serializable]
    internal sealed class MapToVersionedState<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>> {
      [DebuggerNonUserCode]
      internal MapToVersionedState(Versioned<Int64Version, State<Unit, Token>> item, Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma): base() {
        this.item = item;
        this.ma = ma;
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Versioned<Int64Version, State<Unit, Token>> item;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma;
      public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<State, a, Identity, b, c> environment) {
        // The wrapped reader runs first against the given environment; its writer carries both the
        // result and the output written so far.
        Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> g = ma.Reader.Invoke(environment);
        // Result.Map only touches the Ok case: Ok () becomes Ok item, while an Error value passes
        // through unchanged. The Output of g is carried over as it is, so this mapping never adds
        // or drops output, whichever case occurs.
        return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>(ResultModule.Map<Unit, Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>(new ConstantVersionedState(item), g.Value), g.Output);
      }
    }
    [Serializable]
    internal sealed partial class VersionCheck<TLocation, TExternalState, TInternalState, TOutMessage, TValidationStatus, TRequestStatus> : FSharpFunc<Versioned<Int64Version, State<Unit, Token>>, Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>> {
      /// <summary>
      /// The constructor records an expected version, an output and an environment. The function
      /// itself takes a versioned session state and yields a writer whose result has that same
      /// versioned state type.
      /// </summary>
      [DebuggerNonUserCode]
      internal VersionCheck(Int64Version expectedVersion, ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>> output, ViewEnvironment<State, TLocation, Identity, TExternalState, TInternalState> environment): base() {
        this.expectedVersion = expectedVersion;
        this.output = output;
        this.environment = environment;
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Int64Version expectedVersion;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>> output;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewEnvironment<State, TLocation, Identity, TExternalState, TInternalState> environment;
    }
  }
}
