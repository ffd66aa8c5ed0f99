/*
 * Builds an authenticated page result out of F#-style function values over Reader/Writer
 * computations. OkViewAfterRecordedAction runs a setup computation against the view environment.
 * When setup succeeds, it wraps the captured identity, body and tab bar into the page result while
 * keeping the setup's output. RecordActionThenBodyWithTabBar is a function value from a tab bar
 * and an optional action view to the same Writer result type, carrying the identity, builder, body
 * and environment it was built with.
 */
using GarteNex.Mobile.App;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    internal sealed partial class OkViewAfterRecordedAction : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
      /// <summary>
      /// The environment is handed to the stored computation's reader once, and that single Writer
      /// supplies both the value and the output of the returned Writer.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
      {
        // The Writer pairs a Result, whose error side is a ViewError, with accumulated ViewOutput,
        // and both halves are used separately below.
        Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result = this.ma.Reader.Invoke(environment);
        // Map runs OkViewFactory only when setup succeeded, turning its Unit into the page result from the
        // captured identity, body and tab bar. A ViewError from setup passes through unchanged.
        // The setup's output is copied as is, so navigation output survives even when setup fails.
        return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(ResultModule.Map<Unit, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>(new ViewModule.OkViewFactory(this.identity, this.body, this.tabBar), result.Value), result.Output);
      }
    }

    [global::System.Serializable]
    internal sealed partial class RecordActionThenBodyWithTabBar : FSharpFunc<ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
      /// <summary>
      /// Each of the four public fields is set once by the constructor and held so the function
      /// value keeps this state between construction and invocation.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AuthenticatedIdentity identity;
      /// <summary>
      /// Holds the constructor's builder parameter under this field name.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder dkl;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Body.View body;
      /// <summary>
      /// The whole view environment is captured here because this function's input is only the tab
      /// bar and the optional action view.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

      /// <summary>
      /// Assigns each argument to its field with no checks, so null arguments are stored as given.
      /// </summary>
      [DebuggerNonUserCode]
      internal RecordActionThenBodyWithTabBar(AuthenticatedIdentity identity, ViewInfo.Builder builder, Body.View body, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
      {
        this.identity = identity;
        this.dkl = builder;
        this.body = body;
        this.environment = environment;
      }
    }
  }
}
