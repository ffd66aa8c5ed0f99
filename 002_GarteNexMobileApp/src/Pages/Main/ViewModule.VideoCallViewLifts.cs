/*
 * Lifts the video call sub-views into one shared view shape: a Reader that takes the Mvu view
 * environment and yields a Writer pairing a result with accumulated view output. ConstantView
 * wraps a ready Writer so the environment is ignored. The two Process methods run an inner calling
 * or in-call reader against the same environment and wrap a successful view in the matching
 * videoCall case. The inner Writer's output is passed through untouched.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Mvu = GarteNex.Platform.Mvu;
using viewCalling = GarteNex.Mobile.App.Actions.VideoCall.Calling.View;
using viewInCall = GarteNex.Mobile.App.Actions.VideoCall.InCall.View;
using videoCall = GarteNex.Mobile.App.Actions.VideoCall.View;
namespace GarteNex.Mobile.App.Pages.Main;

public static partial class ViewModule
{
  /// <summary>
  /// Adapts a C# delegate into the F# function that Reader stores, using FuncConvert.FromFunc; all
  /// three lifts below build their Reader through it.
  /// </summary>
  private static Reader<TEnvironment, TValue> ToReader<TEnvironment, TValue>(Func<TEnvironment, TValue> run) =>
    new(FuncConvert.FromFunc(run));

  /// <summary>
  /// The environment is discarded, so every invocation returns the identical writer instance,
  /// output included.
  /// </summary>
  internal static Reader<Mvu.ViewEnvironment<Shared.State, TValid, TInit, TFail, AppViewEnvironmentValue<TEnv>>,
    Writer<Mvu.ViewOutput<TOutState, TOutInit, AppViewOutputValue<App.Actions.View, TMessage>>,
      FSharpResult<TView, TError>>>
    ConstantView<TValid, TInit, TFail, TEnv, TOutState, TOutInit, TMessage, TView, TError>(
      Writer<Mvu.ViewOutput<TOutState, TOutInit, AppViewOutputValue<App.Actions.View, TMessage>>,
        FSharpResult<TView, TError>> writer) =>
    ToReader((Mvu.ViewEnvironment<Shared.State, TValid, TInit, TFail, AppViewEnvironmentValue<TEnv>> _) => writer);

  internal static Reader<Mvu.ViewEnvironment<Shared.State, TValid, TInit, TFail, AppViewEnvironmentValue<TEnv>>,
    Writer<Mvu.ViewOutput<TOutState, TOutInit, AppViewOutputValue<App.Actions.View, TMessage>>,
      FSharpResult<videoCall, TError>>>
    ProcessCallingRequestOutput<TValid, TInit, TFail, TEnv, TOutState, TOutInit, TMessage, TError>(
      Reader<Mvu.ViewEnvironment<Shared.State, TValid, TInit, TFail, AppViewEnvironmentValue<TEnv>>,
        Writer<Mvu.ViewOutput<TOutState, TOutInit, AppViewOutputValue<App.Actions.View, TMessage>>,
          FSharpResult<viewCalling, TError>>> reader) =>
    ToReader((Mvu.ViewEnvironment<Shared.State, TValid, TInit, TFail, AppViewEnvironmentValue<TEnv>> environment) =>
    {
      // The inner reader sees exactly the environment this reader was given, so the sub-view reads
      // the same state.
      var calling = reader.Reader.Invoke(environment);
      // ResultModule.Map applies NewCalling only to an Ok value; an Error keeps its TError
      // unchanged. Output is copied across so anything the sub-view emitted is not lost.
      return new Writer<Mvu.ViewOutput<TOutState, TOutInit, AppViewOutputValue<App.Actions.View, TMessage>>,
        FSharpResult<videoCall, TError>>(
          ResultModule.Map(FuncConvert.FromFunc<viewCalling, videoCall>(videoCall.NewCalling), calling.Value)
          , calling.Output);
    });

  /// <summary>
  /// Same lift as the calling case, but it wraps an in-call view.
  /// </summary>
  internal static Reader<Mvu.ViewEnvironment<Shared.State, TValid, TInit, TFail, AppViewEnvironmentValue<TEnv>>,
    Writer<Mvu.ViewOutput<TOutState, TOutInit, AppViewOutputValue<App.Actions.View, TMessage>>,
      FSharpResult<videoCall, TError>>>
    ProcessInCallRequestOutput<TValid, TInit, TFail, TEnv, TOutState, TOutInit, TMessage, TError>(
      Reader<Mvu.ViewEnvironment<Shared.State, TValid, TInit, TFail, AppViewEnvironmentValue<TEnv>>,
        Writer<Mvu.ViewOutput<TOutState, TOutInit, AppViewOutputValue<App.Actions.View, TMessage>>,
          FSharpResult<viewInCall, TError>>> reader) =>
    ToReader((Mvu.ViewEnvironment<Shared.State, TValid, TInit, TFail, AppViewEnvironmentValue<TEnv>> environment) =>
    {
      var inCall = reader.Reader.Invoke(environment);
      // An Ok in-call view becomes the InCall case; an Error and the Output pass through as they
      // are.
      return new Writer<Mvu.ViewOutput<TOutState, TOutInit, AppViewOutputValue<App.Actions.View, TMessage>>,
        FSharpResult<videoCall, TError>>(
          ResultModule.Map(FuncConvert.FromFunc<viewInCall, videoCall>(videoCall.NewInCall), inCall.Value)
          , inCall.Output);
    });
}
