/*
 * Turns an optional action screen into recorded view output and then runs the signed-out view step
 * on top of it. RecordPanelThenSignedOutForValueViewClosure takes the optional screen. When no
 * screen is given, it yields Ok with empty output. When a screen is given, it places it in the
 * action slot of the app output. Either way, the resulting reader is handed to
 * RecordedPanelStepThenSignedOutAsError together with the signed-out view info and builder, and is
 * run against the environment captured at construction.
 * OptionalPanelThenSignedOutForValueViewClosure holds the same signed-out view info and a builder,
 * plus a reader whose Ok value is that optional screen.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  internal sealed partial class RecordPanelThenSignedOutForValueViewClosure<d, e, f, a, b, c> : FSharpFunc<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
  {
    /// <summary>
    /// Captures everything Invoke needs up front, so the closure can later be applied to the
    /// optional screen alone. The environment given here is the only one Invoke runs against; a
    /// different environment cannot be supplied per call.
    /// </summary>
    [DebuggerNonUserCode]
    internal RecordPanelThenSignedOutForValueViewClosure(
      ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo,
      ViewInfo.Builder ddl,
      ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
    {
      this.valueViewInfo = valueViewInfo;
      this.ddl = ddl;
      this.environment = environment;
    }

    /// <summary>
    /// Records the optional screen as output, chains it into the signed-out view step through RecordedPanelStepThenSignedOutAsError,
    /// and runs the result at once. Both branches produce a reader of the same type, so the step
    /// after it can tell whether a screen was chosen only from the recorded output.
    /// </summary>
    public override
      Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
        FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
          ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
        FSharpValueOption<GarteNex.Mobile.App.Actions.View> view)
    {
      // Assigned in exactly one of the two branches below. Its value type is Unit, so the chosen
      // screen is carried only in the recorded output and never as a value.
      ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit>
        selectionViewInfo;
      FSharpValueOption<GarteNex.Mobile.App.Actions.View> fsharpValueOption1 = view;
      FSharpValueOption<GarteNex.Mobile.App.Actions.View> fsharpValueOption2 = fsharpValueOption1;
      ViewInfo.Builder builder = this.ddl;
      FSharpValueOption<GarteNex.Mobile.App.Actions.View> fsharpValueOption3 = fsharpValueOption2;
      // For FSharpValueOption, Tag 0 is ValueNone and Tag 1 is ValueSome, so this branch handles
      // the case where no action screen was chosen.
      if (fsharpValueOption3.Tag == 0)
      {
        // Ok(null) is the F# unit value wrapped as success. The output is Monoid.Empty, so this
        // branch adds nothing to what the view records; appending it leaves earlier output
        // unchanged.
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer =
          new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>());
        // Wraps the fixed writer in a Reader through SecondConstantUnit, giving the same reader
        // type as the other branch so both can feed RecordedPanelStepThenSignedOutAsError.
        selectionViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new SecondConstantUnit<d, e, f, a, b, c>(writer)));
      }
      else
      {
        // Item is only read here, inside the ValueSome branch, where it holds the chosen screen.
        GarteNex.Mobile.App.Actions.View view1 = fsharpValueOption3.Item;
        GarteNex.Mobile.App.Actions.View view2 = view1;
        // Starts from the empty app output and copies each field back unchanged, so only the
        // action slot differs. The pending flag, navigation item, header, token update, unread
        // messages and toasts keep their empty values.
        AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c> actions = AppViewOutputValue.empty<GarteNex.Mobile.App.Actions.View, c>();
        OrBool ct = actions.IsPending;
        MVOption<GarteNex.Mobile.App.Shared.TabBar.NavigationItem> tabs = actions.NavigationItem;
        GarteNex.Mobile.App.Shared.Header.Output header = actions.HeaderOutput;
        GarteNex.Mobile.App.Actions.View item = view2;
        // Re-wraps the screen as ValueSome inside MVOption for the action slot. For example, a
        // chosen screen S ends up as MVOption(ValueSome S), while every other field of the app
        // output comes from AppViewOutputValue.empty.
        FSharpValueOption<GarteNex.Mobile.App.Actions.View> some = FSharpValueOption<GarteNex.Mobile.App.Actions.View>.NewValueSome(item);
        AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c> appViewOutputValue = new AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>(ct, tabs, header, MVOption<GarteNex.Mobile.App.Actions.View>.NewMVOption(some), actions.NotificationTokenUpdate, actions.UnreadOnlineMessages, actions.Toasts);
        // Starts again from the empty ViewOutput. Expiration, entity targets, connectivity issues
        // and redirect location are copied through, so the app output value is the only part that
        // carries anything.
        ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>> entityTargets = Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>();
        ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>> innerValue = new ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>(entityTargets.Expiration, entityTargets.EntityTargets, entityTargets.ConnectivityIssues, entityTargets.RedirectLocation, appViewOutputValue);
        // A writer whose value is unit (null) and whose output is the view output holding the
        // action slot.
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Unit> outputWriter =
          new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Unit>(null, innerValue);
        // Lifts the unit value into Ok while keeping the same output. This gives the writer the
        // exact result type of the ValueNone branch, with no error possible at this step.
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer =
          new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(outputWriter.Value), outputWriter.Output);
        // Same reader wrapping as the ValueNone branch, but through FirstConstantUnit and with the
        // writer that carries the action slot.
        selectionViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new FirstConstantUnit<d, e, f, a, b, c>(writer)));
      }

      // Pulls the reader out of whichever ViewInfo the branch produced, so the code below does not
      // depend on which branch ran.
      Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader = selectionViewInfo.ViewInfo;
      // The selection reader goes to RecordedPanelStepThenSignedOutAsError together with valueViewInfo and ddl, so the signed-out
      // view step is built on top of the selection result.
      ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> resultViewInfo =
        new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new RecordedPanelStepThenSignedOutAsError<d, e, f, a, b, c>(this.valueViewInfo, this.ddl, reader)));
      // Runs the combined reader at once with the stored environment, so Invoke returns a finished
      // Writer rather than a deferred view step. Its output includes whatever the selection
      // recorded, and its result is either the nested identity/error result or a ViewError.
      return resultViewInfo.ViewInfo.Reader.Invoke(this.environment);
    }
  }

  [Serializable]
  internal sealed partial class OptionalPanelThenSignedOutForValueViewClosure<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
  {
    /// <summary>
    /// The signed-out view step, held in the same form as in RecordPanelThenSignedOutForValueViewClosure.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;
    /// <summary>
    /// Builder of the same ViewInfo.Builder type as the ddl that
    /// RecordPanelThenSignedOutForValueViewClosure forwards to
    /// RecordedPanelStepThenSignedOutAsError.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ViewInfo.Builder ddm;
    /// <summary>
    /// Reader over the same environment and output types as the view step. Its Ok value is
    /// FSharpValueOption of Actions.View, the same type
    /// RecordPanelThenSignedOutForValueViewClosure.Invoke takes as its argument, and it can instead
    /// yield a ViewError.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;
  }
}
