/*
 * Builds F# function objects that act as small steps in a view pipeline. Each step reads a
 * ViewEnvironment and produces a Writer that pairs a result with accumulated ViewOutput. The
 * selectors pull Identity or State straight out of an environment whose location is already
 * resolved. The reader classes wrap a plain projection into that Writer shape, always as Ok with
 * empty output. ConstantSessionTargetWriter wraps a ready-made Writer so it can sit among steps
 * that take an environment. SessionInfoLoader and RootLocationIdentityPair hold such steps, typed
 * so that a Unit step and a State step feed a session lookup and a location step and an identity
 * step yield a pair.
 */
using System;
using System.Diagnostics;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
public static partial class ViewModule
{
  internal sealed partial class RootLocationIdentityPair : FSharpFunc<ViewEnvironment<State,FSharpValueOption<Location>,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<MVOption<Never>,MVOption<Never>>>,FSharpResult<ValueTuple<Location,Identity>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
  {
    /// <summary>
    /// Keeps two steps over an environment whose location is optional; judging by the result type
    /// ValueTuple&lt;Location,Identity&gt;, ma supplies the Location half and mb the Identity half,
    /// and either can fail with a ViewError.
    /// </summary>
    [DebuggerNonUserCode]
    internal RootLocationIdentityPair(Reader<ViewEnvironment<State,FSharpValueOption<Location>,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<MVOption<Never>,MVOption<Never>>>,FSharpResult<Location,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> ma, Reader<ViewEnvironment<State,FSharpValueOption<Location>,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<MVOption<Never>,MVOption<Never>>>,FSharpResult<Identity,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> mb)
    
    {
      // Both steps are stored as given, without copying or validation; a null argument is only
      // noticed when the step is run.
      this.ma = ma;
      this.mb = mb;
    }
  
  }


  /// <summary>
  /// Note the environment's location here is a plain Location, whereas RootLocationIdentityPair reads
  /// an environment holding an optional one; the two are not interchangeable.
  /// </summary>
  [Serializable]
  internal sealed class RootContentIdentitySelector : FSharpFunc<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Identity>
  {
    [DebuggerNonUserCode]
    internal RootContentIdentitySelector()
      
    {
    }
    /// <summary>
    /// Pure projection with no result or output wrapping; RootContentIdentityReader lifts it into a Writer.
    /// </summary>
    public override Identity Invoke(ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>> viewEnvironment)
    {
      // Returns the environment's Identity field as it stands, so the result is only as complete
      // as the environment that was built for this view.
      return viewEnvironment.Identity;
    }

    /// <summary>
    /// The selector carries no fields, so one shared instance serves every caller and keeps it from
    /// being allocated per use.
    /// </summary>
    internal static readonly RootContentIdentitySelector Instance = new RootContentIdentitySelector();
  }

  /// <summary>
  /// Lifts a Reader that yields Identity into the pipeline's Writer form. Its output type has
  /// Actions.View in the first slot of AppViewOutputValue, unlike RootLocationIdentityPair, so the
  /// two steps' outputs cannot be combined without converting one of them.
  /// </summary>
  [Serializable]
  internal sealed class RootContentIdentityReader : FSharpFunc<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<Identity,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
  {
    /// <summary>
    /// Expected to be the reader built over RootContentIdentitySelector, though any Reader with
    /// this signature is accepted.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Identity> ma;

    [DebuggerNonUserCode]
    internal RootContentIdentityReader(Reader<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Identity> ma)
      
      {
        this.ma = ma;
      }

    public override Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<Identity,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> Invoke(ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>> environment)
    {
      // The inner reader is a plain projection (RootContentIdentitySelector), so any exception it throws
      // propagates rather than becoming a ViewError.
      Identity value = ma.Reader.Invoke(environment);
      // The result is Ok unconditionally and the output is Monoid.Empty, so this step can never
      // short-circuit a chain and adds nothing to the ViewOutput it is combined with.
      return new Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<Identity,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>(FSharpResult<Identity,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>.NewOk(value),Monoid.Empty<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>>());
    }
  }


  /// <summary>
  /// Wraps an already-built Writer so it can be used where a function of the environment is
  /// required, such as the ma step that SessionInfoLoader holds.
  /// </summary>
  [Serializable]
  internal sealed class ConstantSessionTargetWriter : FSharpFunc<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> writer;

    [DebuggerNonUserCode]
    internal ConstantSessionTargetWriter(Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> writer)
      
      {
        this.writer = writer;
      }

    public override Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> Invoke(ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>> environment)
    {
      // The environment is ignored, so every call returns the same Writer object, with whatever
      // result and output it was built with, including an Error if one was supplied.
      return writer;
    }

  }


  /// <summary>
  /// Counterpart of RootContentIdentitySelector for the State field; the environment type is the
  /// same, with a plain Location rather than an optional one.
  /// </summary>
  [Serializable]
  internal sealed class RootContentStateSelector : FSharpFunc<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,State>
  {
    [DebuggerNonUserCode]
    internal RootContentStateSelector()
      
    {
    }
    public override State Invoke(ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>> viewEnvironment)
    {
      return viewEnvironment.State;
    }

    /// <summary>
    /// Stateless like the identity selector, so a single shared instance is enough.
    /// </summary>
    internal static readonly RootContentStateSelector Instance = new RootContentStateSelector();
  }

  /// <summary>
  /// Lifts a Reader that yields State into the Writer form used by the steps around it, so the
  /// state can be chained with steps that may fail.
  /// </summary>
  [Serializable]
  internal sealed class StateReader : FSharpFunc<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<State,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,State> ma;

    [DebuggerNonUserCode]
    internal StateReader(Reader<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,State> ma)
      
      {
        this.ma = ma;
      }

    public override Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<State,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> Invoke(ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>> environment)
    {
      // Any exception thrown by the inner reader escapes this call; only the shown Ok path
      // produces a Writer.
      State value = ma.Reader.Invoke(environment);
      // Same shape as RootContentIdentityReader: always Ok, with the monoid's empty output, so composing this
      // step leaves the accumulated ViewOutput unchanged.
      return new Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<State,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>(FSharpResult<State,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>.NewOk(value),Monoid.Empty<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>>());
    }
  }


  [Serializable]
  internal sealed partial class SessionInfoLoader : FSharpFunc<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<EntityInfo<string,Versioned<Int64Version,T.MobileUserSession.State<Unit,GarteNex.Shared.MobileUserSession.Token>>>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
  {
    /// <summary>
    /// Session key; by its type it names the MobileUserSession entity whose versioned state is
    /// described by this step's result.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public GarteNex.Shared.MobileUserSession.Key key;

    /// <summary>
    /// Step with a Unit result; only its success or failure and its ViewOutput can carry
    /// information, for example a fixed writer supplied through ConstantSessionTargetWriter.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> ma;

    /// <summary>
    /// Step yielding the app State, matching the shape StateReader produces, so it is Ok with empty
    /// output when built from RootContentStateSelector.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State,Location,Identity,System.DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<Actions.View,MVOption<Never>>>,FSharpResult<State,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> mb;

  }

}

}
