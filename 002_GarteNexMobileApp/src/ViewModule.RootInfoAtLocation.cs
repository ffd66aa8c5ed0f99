/*
 * Declares two serializable F# function objects that hold captured values for producing a view.
 * The first takes a view environment and yields a writer whose result is either a View or a
 * ViewError; it holds a ViewInfo.Builder and a reader. The second takes an optional Location and
 * yields the same writer-and-result shape, holding the builder and an environment already
 * supplied. Each constructor only stores its arguments in public fields.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  [Serializable]
  internal sealed partial class ViewReaderClosure : FSharpFunc<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ViewInfo.Builder builder;

    /// <summary>
    /// Reader over the same environment type this closure accepts, but its success value is a
    /// (Location, Identity) pair rather than a View; its ViewError type matches this closure's
    /// error type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<ValueTuple<Location, Identity>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

    [DebuggerNonUserCode]
    internal ViewReaderClosure(ViewInfo.Builder builder, Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<ValueTuple<Location, Identity>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader)
    {
      // No null checks are made, so null arguments are stored as given.
      this.builder = builder;
      this.reader = reader;
    }
  }

  [Serializable]
  internal sealed partial class LocationViewClosure : FSharpFunc<FSharpValueOption<Location>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ViewInfo.Builder builder;

    /// <summary>
    /// The environment is held fixed, so this closure's only input is the optional location; its
    /// type is the input type of ViewReaderClosure.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

    [DebuggerNonUserCode]
    internal LocationViewClosure(ViewInfo.Builder builder, ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
    {
      this.builder = builder;
      this.environment = environment;
    }
  }
}
