/*
 * Turns the main page's SOS command state into an optional progress view of SOS steps. The work
 * runs inside a reader-over-writer-of-result pipeline keyed on the view environment.
 * SosCommandStep checks whether a command has started: if it has, it builds a view of past,
 * current and remaining steps; if not, it yields ValueNone and writes nothing. BindSosCommand runs
 * a reader that yields the MainPageState and stops on its error; otherwise it feeds that state to
 * a SosCommandStep on the same environment and concatenates both outputs in order.
 * MainPageStateOfEnvironment reads the main page state from the environment, and
 * LiftMainPageStateReader wraps such a plain reader as a successful writer with empty output,
 * matching the reader type BindSosCommand takes.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ActionView = GarteNex.Mobile.App.Actions.View;
using AcquiredGeolocation = GarteNex.Shared.AcquiredGeolocation;
using AppState = GarteNex.Mobile.App.Shared.State;
using LocationAcquisitionError = GarteNex.Mobile.App.Shared.MainPage.SosCommand.LocationAcquisitionError;
using MainPageState = GarteNex.Mobile.App.Shared.MainPage.State;
using PastStep = GarteNex.Mobile.App.Actions.Sos.Step<GarteNex.Mobile.App.Actions.Sos.PastStepState>;
using PastStepState = GarteNex.Mobile.App.Actions.Sos.PastStepState;
using PendingStep = GarteNex.Mobile.App.Actions.Sos.Step<Microsoft.FSharp.Core.Unit>;
using SendingLocationState = GarteNex.Mobile.App.Shared.MainPage.SosCommand.SendingLocationState;
using SosCommandState = GarteNex.Mobile.App.Shared.MainPage.SosCommand.State;
using SosView = GarteNex.Mobile.App.Actions.Sos.View;
using StartedState = GarteNex.Mobile.App.Shared.MainPage.SosCommand.StartedState;

namespace GarteNex.Mobile.App.Pages.Main;

public static partial class ViewModule
{
  internal sealed partial class SosCommandStep<a, b, c, d, e, f, g, h> :
    FSharpFunc<MainPageState, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>
  {
    /// <summary>
    /// Picks one of two paths by whether the SOS command has started and builds a reader that
    /// yields an optional action view. It then hands that reader, together with dvc, to
    /// BindSosOrCallActionView and runs the result at once on the environment held by this step.
    /// The returned writer therefore carries whatever that binding produces, with a Unit value
    /// rather than the view itself.
    /// </summary>
    public override Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> Invoke(
      MainPageState mainPageState)
    {
      SosCommandState sosCommandState = mainPageState.csm;

      FSharpValueOption<StartedState> startedSosViewOption = sosCommandState.item;

      ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, FSharpValueOption<ActionView>>
        sosCommandViewInfo;

      // No started command, so the step yields Ok ValueNone, writes no output and requests no SOS
      // view.
      if (startedSosViewOption.IsNone)
      {
        Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>
          noViewWriter =
            new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>(
              FSharpResult<FSharpValueOption<ActionView>, h>.NewOk(FSharpValueOption<ActionView>.ValueNone),
              Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>>());

        sosCommandViewInfo =
          new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, FSharpValueOption<ActionView>>(
            new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>>(
              returnRequest<a, b, c, d, e, f, g, h>(noViewWriter)));
      }
      else
      {
        // Item is read only after IsNone has been ruled out above, so a value is present here.
        StartedState startedState = startedSosViewOption.Item;

        SosView sosView;

        // Only the SendingLocation case has a finished step; every other started state is shown as
        // still acquiring the location.
        if (startedState is StartedState.SendingLocation sendingLocation)
        {
          SendingLocationState sendingLocationState = sendingLocation.item;

          FSharpResult<AcquiredGeolocation, LocationAcquisitionError> locationResult =
            sendingLocationState.cre.crh;

          PastStepState lastStepState;

          // The location attempt counts as Failed when its result is an Error and as Completed
          // otherwise. For example, a LocationAcquisitionError leaves the past step
          // "getLocationLabel" marked Failed, while "sendingLocationStatusLabel" is still shown as
          // the current step.
          if (locationResult.IsError)
          {
            lastStepState = PastStepState.Failed;
          }
          else
          {
            lastStepState = PastStepState.Completed;
          }

          // One past step, the current step is sending the location, and nothing remains after it.
          // Each null! argument passes F# unit, which is represented as null at runtime.
          sosView =
            new SosView(
              FSharpList<PastStep>.Cons(
                new PastStep(lastStepState, "getLocationLabel"),
                FSharpList<PastStep>.Empty),
              new PendingStep(null!, "sendingLocationStatusLabel"),
              FSharpList<PendingStep>.Empty);
        }
        else
        {
          // Nothing is past, getting the location is current, and sending it is the one step left.
          // The past/current/remaining counts thus move from 0/1/1 here to 1/1/0 once
          // SendingLocation is reached.
          sosView =
            new SosView(
              FSharpList<PastStep>.Empty,
              new PendingStep(null!, "getLocationLabel"),
              FSharpList<PendingStep>.Cons(
                new PendingStep(null!, "sendingLocationStatusLabel"),
                FSharpList<PendingStep>.Empty));
        }

        // The built view is wrapped as a successful result with empty output, so building it adds
        // nothing to the view output.
        Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<SosView, h>> writer =
          new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<SosView, h>>(
            FSharpResult<SosView, h>.NewOk(sosView),
            Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>>());

        // The view is lifted in three stages. returnSosView makes it a view info, requestResult0
        // turns that into an action view, and requestResult wraps the action view as an option.
        ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, SosView>
          sosViewInfo =
            new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, SosView>(
              new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<SosView, h>>>(
                returnSosView<a, b, c, d, e, f, g, h>(writer)));

        ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, ActionView>
          actionViewInfo =
            new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, ActionView>(
              new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<ActionView, h>>>(
                requestResult0<a, b, c, d, e, f, g, h>(sosViewInfo.ViewInfo)));

        // Wrapping into the option type gives this branch the same type as the ValueNone branch,
        // so one reader serves both cases below.
        sosCommandViewInfo =
          new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, FSharpValueOption<ActionView>>(
            new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>>(
              requestResult<a, b, c, d, e, f, g, h>(actionViewInfo.ViewInfo)));
      }

      Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>>
        reader = sosCommandViewInfo.ViewInfo;

      ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit>
        unitViewInfo =
          new ViewInfo<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit>(
            new Reader<ViewEnvironment<AppState, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>(
              new BindSosOrCallActionView<a, b, c, d, e, f, g, h>(dvc, reader)));

      // Running the reader here with the stored environment ends the deferral built up through
      // Reader, and the caller receives a finished writer.
      return unitViewInfo.ViewInfo.Reader.Invoke(environment);
    }
  }

  /// <summary>
  /// Sequences a reader that produces state with SosCommandStep. Each call builds a fresh step for
  /// the environment it is given, so the step reads the same environment the reader did.
  /// </summary>
  internal sealed class BindSosCommand<TIpClient, TTClient, TCClient, TComponent, TMsg, TOutput, TBehaviour, TError> :
    FSharpFunc<ViewEnvironment<AppState, TIpClient, TTClient, TCClient, AppViewEnvironmentValue<TComponent>>, Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<Unit, TError>>>
  {
    /// <summary>
    /// Passed unchanged into every SosCommandStep this creates.
    /// </summary>
    public ViewInfo.Builder builder;

    public Reader<ViewEnvironment<AppState, TIpClient, TTClient, TCClient, AppViewEnvironmentValue<TComponent>>, Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<MainPageState, TError>>>
      reader;

    internal BindSosCommand(
      ViewInfo.Builder builder,
      Reader<ViewEnvironment<AppState, TIpClient, TTClient, TCClient, AppViewEnvironmentValue<TComponent>>, Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<MainPageState, TError>>> reader)
    {
      this.builder = builder;
      this.reader = reader;
    }

    /// <summary>
    /// Runs the reader, then the step made from its value on the same environment; an error ends
    /// the chain and keeps the output written before it.
    /// </summary>
    public override Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<Unit, TError>> Invoke(ViewEnvironment<AppState, TIpClient, TTClient, TCClient, AppViewEnvironmentValue<TComponent>> environment)
    {
      Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<MainPageState, TError>> first = reader.Reader.Invoke(environment);
      // On error the step is never built; the error value and the first writer's output are
      // returned as they are.
      if (first.Value.IsError)
      {
        return new Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<Unit, TError>>(FSharpResult<Unit, TError>.NewError(first.Value.ErrorValue), first.Output);
      }
      // A new step is made on each call because it captures this call's environment alongside the
      // builder.
      Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<Unit, TError>> next = new SosCommandStep<TIpClient, TTClient, TCClient, TComponent, TMsg, TOutput, TBehaviour, TError>(builder, environment).Invoke(first.Value.ResultValue);
      // The reader's output comes first and the step's output follows, while the value is taken
      // only from the step's result.
      return new Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<Unit, TError>>(next.Value, ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>.Append(first.Output, next.Output));
    }
  }

  /// <summary>
  /// Reads the main page state, held as cth, from the application state in the environment. The
  /// function keeps no state, so one shared instance serves each combination of type arguments.
  /// </summary>
  internal sealed class MainPageStateOfEnvironment<TIpClient, TTClient, TCClient, TComponent> :
    FSharpFunc<ViewEnvironment<AppState, TIpClient, TTClient, TCClient, AppViewEnvironmentValue<TComponent>>, MainPageState>
  {
    /// <summary>
    /// Static fields of a generic class are separate for each closed type, so there is one instance
    /// for each set of type arguments.
    /// </summary>
    internal static readonly MainPageStateOfEnvironment<TIpClient, TTClient, TCClient, TComponent> dve =
      new MainPageStateOfEnvironment<TIpClient, TTClient, TCClient, TComponent>();

    internal MainPageStateOfEnvironment()
    {
    }

    public override MainPageState Invoke(
      ViewEnvironment<AppState, TIpClient, TTClient, TCClient, AppViewEnvironmentValue<TComponent>> environment)
    {
      return environment.State.cth;
    }
  }

  /// <summary>
  /// Adapts a reader that cannot fail or write output into the reader shape that BindSosCommand
  /// takes.
  /// </summary>
  internal sealed class LiftMainPageStateReader<TIpClient, TTClient, TCClient, TComponent, TMsg, TOutput, TBehaviour, TError> :
    FSharpFunc<ViewEnvironment<AppState, TIpClient, TTClient, TCClient, AppViewEnvironmentValue<TComponent>>, Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<MainPageState, TError>>>
  {
    public Reader<ViewEnvironment<AppState, TIpClient, TTClient, TCClient, AppViewEnvironmentValue<TComponent>>, MainPageState>
      stateReader;

    internal LiftMainPageStateReader(
      Reader<ViewEnvironment<AppState, TIpClient, TTClient, TCClient, AppViewEnvironmentValue<TComponent>>, MainPageState> stateReader)
    {
      this.stateReader = stateReader;
    }

    public override Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<MainPageState, TError>> Invoke(
      ViewEnvironment<AppState, TIpClient, TTClient, TCClient, AppViewEnvironmentValue<TComponent>> environment)
    {
      MainPageState mainPageState = stateReader.Reader.Invoke(environment);

      // The result is always Ok with empty output, so binding through this adds only the state
      // lookup and never stops the chain.
      return new Writer<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>, FSharpResult<MainPageState, TError>>(
        FSharpResult<MainPageState, TError>.NewOk(mainPageState),
        Monoid.Empty<ViewOutput<TMsg, TOutput, AppViewOutputValue<ActionView, TBehaviour>>>());
    }
  }
}
