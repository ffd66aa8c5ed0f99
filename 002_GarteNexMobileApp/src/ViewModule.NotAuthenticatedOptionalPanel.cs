/*
 * Turns an optional action view into the output of a combined view and runs it at once. When an
 * action view is present, it builds a view step whose output is empty except for that view in the
 * action-view slot; otherwise the step's output is entirely empty. Either way the step yields Ok
 * with a unit value, so it adds output but no value of its own. That step is handed with
 * valueViewInfo and dis to a BindViewReader, and the resulting reader is invoked on environment to
 * produce the final writer.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    internal sealed partial class OptionalPanelThenSignedOutErrorView : FSharpFunc<FSharpValueOption<Actions.View>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
      /// <summary>
      /// The returned Writer pairs the accumulated ViewOutput with a nested result: the outer
      /// FSharpResult carries a ViewError, and the inner one holds either an
      /// Identified&lt;AuthenticatedIdentity, OkView&gt; or an ErrorView.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(FSharpValueOption<Actions.View> a)
      {
        FSharpValueOption<Actions.View> view = a;

        // Both branches below assign contentViewInfo. Its value type is Unit, so the step only
        // supplies output to the later bind.
        ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Unit> contentViewInfo;
        // A ValueNone input takes the else branch and yields a step with no output at all.
        if (view.IsSome)
        {
          Actions.View actionView = view.Item;
          // Starting from the empty output value means the action view slot is the only field this
          // step changes. The pending flag, navigation item, header output, token update, unread messages and toasts
          // all keep their empty values.
          AppViewOutputValue<Actions.View, MVOption<Never>> emptyValue = AppViewOutputValue.empty<Actions.View, MVOption<Never>>();
          OrBool orFlag = emptyValue.IsPending;
          MVOption<Shared.TabBar.NavigationItem> navigationItem = emptyValue.NavigationItem;
          Shared.Header.Output headerOutput = emptyValue.HeaderOutput;
          // The fourth constructor argument is the action-view slot, set to ValueSome of the
          // incoming view. Every other argument is copied from emptyValue.
          AppViewOutputValue<Actions.View, MVOption<Never>> appViewOutputValue = new AppViewOutputValue<Actions.View, MVOption<Never>>(orFlag, navigationItem, headerOutput, MVOption<Actions.View>.NewMVOption(FSharpValueOption<Actions.View>.NewValueSome(actionView)), emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
          ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>> monoid = Monoid.Empty<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>>();
          // Only the final value field is replaced. Expiration, entity targets, connectivity
          // issues and redirect location keep the values from the empty ViewOutput.
          ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>> viewOutput = new ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>(monoid.Expiration, monoid.EntityTargets, monoid.ConnectivityIssues, monoid.RedirectLocation, appViewOutputValue);
          // F# represents the unit value as null in .NET, so the cast null is the ordinary unit
          // value rather than a missing one.
          Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, Unit> writer = new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, Unit>((Unit)null, viewOutput);
          // Wraps the writer's unit value in Ok and keeps its output unchanged, so this step can
          // never report a ViewError.
          Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writerWithInput = new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>.NewOk(writer.Value), writer.Output);
          contentViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Unit>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(new ShowViewReader(writerWithInput)));
        }
        else
        {
          // Uses the monoid's empty output, its identity element. As a result, a missing action
          // view leaves whatever the bind accumulates unchanged.
          Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> emptyWriter = new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>.NewOk((Unit)null), Monoid.Empty<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>>());
          contentViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Unit>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(new NoViewReader(emptyWriter)));
        }

        // The reader taken out of contentViewInfo is passed as the third argument to
        // BindViewReader.
        Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> @do = contentViewInfo.ViewInfo;

        // Builds the final view from valueViewInfo, dis and the content step. The value type
        // changes here from Unit to the authenticated-or-error result that Invoke returns.
        ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> authenticatedViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(new BindViewReader(valueViewInfo, dis, @do)));

        Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> b = authenticatedViewInfo.ViewInfo;
        // The combined reader runs immediately against environment, so each call to Invoke
        // evaluates the whole view. The caller receives the finished writer, not a deferred
        // reader.
        return b.Reader.Invoke(environment);
      }
    }
  }
}
