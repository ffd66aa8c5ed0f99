/*
 * Turns a header view into a view computation that reads the app's view environment and succeeds
 * with that header paired with a sign-in result, inside a Writer of view output whose Result can
 * fail with a ViewError. Invoke builds its chain in three steps: the environment-value reader is
 * lifted, a Unit-producing step is built from it with the builder, and a final step pairs
 * headerView with result before the chain is run against environment.
 * ReadHeaderThenPairWithSignInResult has the same environment-to-Writer signature and holds a
 * builder, a sign-in result and a reader that yields a Header.View.
 */
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using System;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  internal sealed partial class PairHeaderWithSignInResult : FSharpFunc<
    Header.View,
    Writer<
      ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
      FSharpResult<
        (Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>),
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
  {
    /// <summary>
    /// Every ViewInfo below wraps a Reader whose output is a Writer over a Result, so all steps
    /// share one environment, output and error type; only the success type changes, from
    /// environment value to Unit to the header and result pair.
    /// </summary>
    public override Writer<
      ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
      FSharpResult<
        (Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>),
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(Header.View headerView)
    {
      // This builder is passed only to EnvironmentValueReaderFunc; the other steps here do not
      // take it.
      ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;

      // AskEnvironmentValue lifts this plain Reader into the Writer/Result shape so it can be chained with the
      // other steps.
      var environmentValue = new Reader<
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
        AppViewEnvironmentValue<Unit>>(GetEnvironmentValue<Unit>.Instance);

      // Wrapping the lifted reader in ViewInfo gives it the shape the next step takes; its Reader
      // is read back out just below.
      var environmentValueInfo = new ViewInfo<
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
        ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
        AppViewEnvironmentValue<Unit>>(
          new Reader<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<
              ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
              FSharpResult<
                AppViewEnvironmentValue<Unit>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
            new AskEnvironmentValue<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(environmentValue)));
      // Unwrapped so it can be handed to EnvironmentValueReaderFunc as its input step.
      var environmentValueReader = environmentValueInfo.ViewInfo;

      // This step's success type is Unit, so it yields no value of its own, only Writer output and
      // a possible ViewError; the pair is built by the next step.
      var unitInfo = new ViewInfo<
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
        ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
        Unit>(
          new Reader<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<
              ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
              FSharpResult<
                Unit,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
            new EnvironmentValueReaderFunc<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(builder, environmentValueReader)));
      var unitReader = unitInfo.ViewInfo;

      // IndexReaderFunc gets result, headerView and unitReader, and its success type is exactly
      // the tuple Invoke returns.
      var headerInfo = new ViewInfo<
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
        ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
        (Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>)>(
          new Reader<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            Writer<
              ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
              FSharpResult<
                (Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>),
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
            new IndexReaderFunc<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(result, headerView, unitReader)));

      var headerReader = headerInfo.ViewInfo;
      // The chain is run by invoking the outermost Reader with environment, and the Writer it
      // gives back, holding the output and the Result, is returned unchanged.
      return headerReader.Reader.Invoke(environment);
    }
  }

  [Serializable]
  internal sealed partial class ReadHeaderThenPairWithSignInResult : FSharpFunc<
    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
    Writer<
      ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
      FSharpResult<
        (Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>),
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
  {
    /// <summary>
    /// A ViewInfo.Builder, the same type Invoke takes from ViewInfoBuilder.viewInfo.
    /// </summary>
    public ViewInfo.Builder dlx;

    /// <summary>
    /// The sign-in outcome is either an identified authenticated identity with its OkView or an
    /// ErrorView; a failed sign-in is carried as a value here, separate from the outer ViewError.
    /// </summary>
    public FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> result;

    /// <summary>
    /// Yields a Header.View in the same Writer and ViewError shape, the input type
    /// PairHeaderWithSignInResult takes.
    /// </summary>
    public Reader<
      ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
      Writer<
        ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
        FSharpResult<
          Header.View,
          ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;
  }
}
