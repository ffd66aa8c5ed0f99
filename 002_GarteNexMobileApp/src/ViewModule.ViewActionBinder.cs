/*
 * Turns an optional view action into the writer that a view produces for one environment. The
 * closure class holds the not-authenticated view info, the builder and the environment captured
 * when it was created. Its Invoke picks a unit step according to whether an action is present. It
 * then hands that step's reader, with the captured view info and builder, to
 * UnitStepThenSignedOutForPickedAction. The composed reader is run at once against the captured
 * environment, so the result is a Writer pairing the view output with a nested result: a view
 * error on the outside, and inside it either an identified OK view or an error view.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

[CompilationMapping (SourceConstructFlags.Module)]
public static partial class ViewModule
{
  /// <summary>
  /// An F# function value: calling Invoke with an optional action is the same as applying the
  /// function. The three fields are set once in the constructor and only read in Invoke. Nothing is
  /// cached between calls, so each call builds its readers and writers anew.
  /// </summary>
  [Serializable]
  internal sealed class ViewActionBinder<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutputContext> : FSharpFunc<FSharpValueOption<App.Actions.View>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
  {
    /// <summary>
    /// Yields the not-authenticated view; it is passed on unchanged to UnitStepThenSignedOutForPickedAction.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, WhenNotAuthenticated.View> valueViewInfo;
    /// <summary>
    /// Passed unchanged to UnitStepThenSignedOutForPickedAction along with the not-authenticated
    /// view info; Invoke reads it nowhere else.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Mvu.ViewInfo.Builder builder;
    /// <summary>
    /// The environment that the composed reader is applied to at the end of Invoke. Because it is
    /// fixed at construction, every call to Invoke evaluates against this same environment,
    /// whatever the action.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment;

    /// <summary>
    /// Only assigns its three arguments to the fields; all work is deferred to Invoke.
    /// </summary>
    [DebuggerNonUserCode]
    internal ViewActionBinder (ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, WhenNotAuthenticated.View> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
    {
      this.valueViewInfo = valueViewInfo;
      this.builder = builder;
      this.environment = environment;
    }
    /// <summary>
    /// Builds a unit step for the action, composes it with the not-authenticated view into a reader
    /// over the environment, and evaluates that reader immediately. Both switch branches assign
    /// unitViewInfo, so it is definitely assigned after the switch.
    /// </summary>
    public override Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke (FSharpValueOption<Actions.View> viewAction)
    {
      // Holds the final composed reader; it is assigned only after resultViewInfo is built, just
      // before it is run.
      Reader<
        GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
        Writer<
          GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>,
          FSharpResult<
            FSharpResult<
              Identified<AuthenticatedIdentity, OkView>,
              ErrorView>,
            GarteNex.Platform.Mvu.ViewError<
              EntityStatusView<Unit>,
              EntityStatusView<string>,
              TError1, TError2, TError3>>>>
        reader;
      ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> resultViewInfo;
      {
        FSharpValueOption<Actions.View> actionOption = viewAction;
        FSharpValueOption<Actions.View> matchedAction = actionOption;
        ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, Unit> actionViewInfo;
        ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, Unit> unitViewInfo;
        // Tag 0 is ValueNone and any other tag is ValueSome, so the default branch is the one that
        // carries an action. Example: ValueNone gives a step with an empty output, while
        // ValueSome(v) gives one whose output records v in its action slot.
        switch (matchedAction.Tag)
        {
          case 0:
            // With no action there is nothing to record: the value is Ok of unit, which F#
            // represents as null, and the output is the monoid empty, so combining this output
            // with others adds nothing.
            var unitWriter = new Writer<
              GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>,
              FSharpResult<
                Unit,
                GarteNex.Platform.Mvu.ViewError<
                  EntityStatusView<Unit>,
                  EntityStatusView<string>,
                  TError1, TError2, TError3>>>
              (
                FSharpResult<
                  Unit,
                  GarteNex.Platform.Mvu.ViewError<
                    EntityStatusView<Unit>,
                    EntityStatusView<string>,
                    TError1, TError2, TError3>>
                .NewOk (null), Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>> ());
            // Wraps the constant writer in ConstantPickedActionUnitStep, then in a Reader and a
            // ViewInfo, giving the same Unit-valued view info type that the other branch builds.
            unitViewInfo = new
              GarteNex.Platform.Mvu.ViewInfo<
                GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>,
                GarteNex.Platform.Mvu.ViewError<
                  EntityStatusView<Unit>,
                  EntityStatusView<string>,
                  TError1, TError2, TError3>,
                Unit>
              (new Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
                            (new ViewModule.ConstantPickedActionUnitStep<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutputContext>(unitWriter)));
            break;
          default:
            FSharpValueOption<Actions.View> someAction = matchedAction;
            // Item is read only here, after the tag check, since a ValueNone carries no item.
            Actions.View actionValue = someAction.Item;
            Actions.View view = actionValue;
            // The empty output value serves as the template; its fields are read out one by one so
            // that a new value can be built with a single slot changed.
            AppViewOutputValue<Actions.View, TOutputContext> emptyOutputValue = AppViewOutputValue.empty<Actions.View, TOutputContext>();
            OrBool transitionState = emptyOutputValue.IsPending;
            MVOption<GarteNex.Mobile.App.Shared.TabBar.NavigationItem>
            navigationItem = emptyOutputValue.NavigationItem;
            GarteNex.Mobile.App.Shared.Header.Output
            header = emptyOutputValue.HeaderOutput;
            Actions.View nextView = view;
            // Every field except the fourth, the action slot, is copied from the empty value. This
            // keeps pending state, navigation item, header, token update, unread messages and
            // toasts at their empty defaults, so merging this output changes only the recorded
            // action.
            AppViewOutputValue<Actions.View, TOutputContext>
          outputValue = new
          AppViewOutputValue<Actions.View, TOutputContext>
          (transitionState, navigationItem, header, MVOption<Actions.View>.NewMVOption (FSharpValueOption<Actions.View>.NewValueSome (nextView)), emptyOutputValue.NotificationTokenUpdate, emptyOutputValue.UnreadOnlineMessages, emptyOutputValue.Toasts);
            // The same pattern applies one level up: expiration, entity targets, connectivity
            // issues and redirect location are taken from the empty view output.
            GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>
            emptyOutput = Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>> ();
            // Only the last constructor argument, the value slot, differs from the empty output:
            // it receives the output value that holds the action.
            GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>
            output = new
          GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>
          (emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, outputValue);
            // A writer whose value is unit (null) and whose output is the single-slot output built
            // above; it is only an intermediate, and its two parts are copied into resultWriter.
            Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, Unit>
            outputWriter = new
              Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, Unit> (null, output);
            // Lifts the unit value into Ok while keeping the same output, so this branch yields
            // the same FSharpResult-valued writer type as the no-action branch.
            Writer<
              GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>,
              FSharpResult<
                Unit,
                GarteNex.Platform.Mvu.ViewError<
                  EntityStatusView<Unit>,
                  EntityStatusView<string>,
                  TError1, TError2, TError3>>>
              resultWriter = new
              Writer<
                GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>,
                FSharpResult<
                  Unit,
                  GarteNex.Platform.Mvu.ViewError<
                    EntityStatusView<Unit>,
                    EntityStatusView<string>,
                    TError1, TError2, TError3>>>
              (FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk (outputWriter.Value), outputWriter.Output);
            // Uses ConstantPickedActionUnitStepForOptionalActionAndErrorView instead of the
            // no-action step class. The writer passed in differs from the no-action one only in
            // its output, which carries the action.
            unitViewInfo = new
                ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, Unit>
              (new Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
                          (new ViewModule.ConstantPickedActionUnitStepForOptionalActionAndErrorView<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutputContext>(resultWriter)));
            break;
        }

        // Both branches converge here; from this point on, the code no longer depends on whether
        // an action was present.
        actionViewInfo = unitViewInfo;
        Reader<
          GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
          Writer<
            GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>,
            FSharpResult<
              Unit,
              GarteNex.Platform.Mvu.ViewError<
                EntityStatusView<Unit>,
                EntityStatusView<string>,
                TError1, TError2, TError3>>>>
          actionReader = actionViewInfo.ViewInfo;
        // The action reader goes to UnitStepThenSignedOutForPickedAction together with the not-authenticated
        // view info and the builder. Both branches yield a reader of the same type, so this
        // composition is built once for either case.
        resultViewInfo = new
          ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>
        (new Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, TOutputValue, AppViewOutputValue<App.Actions.View, TOutputContext>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
                      (new ViewModule.UnitStepThenSignedOutForPickedAction<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutputContext>(valueViewInfo, builder, actionReader)));
      }

      // Unwraps the reader from the view info and then the function from the reader, and applies
      // it to the captured environment, producing the writer that Invoke returns.
      reader = resultViewInfo.ViewInfo;
      return reader.Reader.Invoke (environment);
    }
  }
}
