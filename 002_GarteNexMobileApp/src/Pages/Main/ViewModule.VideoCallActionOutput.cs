/*
 * Turns an optional action view, read from the view environment, into view output that carries it
 * as the page's action. BindVideoCallActionView runs a reader over the environment. When that
 * succeeds, it passes the optional action view to WriteVideoCallActionView, which runs on the same
 * environment and writes the action into an otherwise empty output. The two outputs are then
 * appended, the reader's first. An error from the reader stops the chain before the write step is
 * built, and VideoCallCommandStep only holds a builder and an environment.
 */
using GarteNex.Mobile.App.Actions;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.TabBar;
using GarteNex.Mobile.App.Shared.Header;
using MainPageState = GarteNex.Mobile.App.Shared.MainPage.State;
using ActionView = GarteNex.Mobile.App.Actions.View;
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
namespace GarteNex.Mobile.App.Pages.Main
{
  public static partial class ViewModule
  {
    [Serializable]
    internal sealed partial class BindVideoCallActionView<a, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>
    {
      /// <summary>
      /// Builder handed to each WriteVideoCallActionView made in Invoke; nothing here changes it
      /// after construction.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder dvn;

      /// <summary>
      /// Yields either the optional action view or an error, together with whatever output it wrote
      /// along the way.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>> reader;

      [DebuggerNonUserCode]
      internal BindVideoCallActionView(ViewInfo.Builder i, Reader<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>>> reader)
      {
        this.dvn = i;
        this.reader = reader;
      }

      /// <summary>
      /// Runs the reader, then the step made from its value on the same environment; an error ends
      /// the chain and keeps the output written before it.
      /// </summary>
      public override Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> Invoke(ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>> environment)
      {
        Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<FSharpValueOption<ActionView>, h>> first = reader.Reader.Invoke(environment);
        if (first.Value.IsError)
        {
          // Only the error is rebuilt, as a Unit result; the reader's output passes through
          // unchanged and the write step is never created.
          return new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>(FSharpResult<Unit, h>.NewError(first.Value.ErrorValue), first.Output);
        }
        // The same environment is captured for the write step, so both steps see the same state. A
        // ValueNone result still reaches this call and comes back as Ok with empty output.
        Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> next = new WriteVideoCallActionView<a, b, c, d, e, f, g, h>(dvn, environment).Invoke(first.Value.ResultValue);
        // Order matters here: the reader's output comes first and the write step's second. With
        // ValueNone the second is the monoid's empty value, so the result equals the reader's
        // output.
        return new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>(next.Value, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>.Append(first.Output, next.Output));
      }
    }

    [Serializable]
    internal sealed partial class VideoCallCommandStep<a, b, c, d, e, f, g, h> : FSharpFunc<MainPageState, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>
    {
      /// <summary>
      /// Builder and environment are captured by the constructor and are not changed anywhere in
      /// this code.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder dvo;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>> environment;

      [DebuggerNonUserCode]
      internal VideoCallCommandStep(ViewInfo.Builder i, ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>> environment)
      {
        this.dvo = i;
        this.environment = environment;
      }
    }

    internal sealed partial class WriteVideoCallActionView<a, b, c, d, e, f, g, h> : FSharpFunc<FSharpValueOption<ActionView>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>
    {
      /// <summary>
      /// Builds a one-step view from the optional action view and runs it at once on the captured
      /// environment, returning that step's writer.
      /// </summary>
      public override Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> Invoke(FSharpValueOption<ActionView> i)
      {
        Reader<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>> reader;
        ViewInfo<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit> viewInfo;
        FSharpValueOption<ActionView> tags = i;
        FSharpValueOption<ActionView> tags2 = tags;
        ViewInfo.Builder builder = dvm;
        FSharpValueOption<ActionView> tags3 = tags2;
        // FSharpValueOption gives ValueNone tag 0, so this branch handles a present action view.
        if (tags3.Tag != 0)
        {
          ActionView item = tags3.Item;
          ActionView index = item;
          // The view is laid over empty defaults, so the pending flag, navigation item, header,
          // notification token, unread messages and toasts stay empty rather than being carried over.
          AppViewOutputValue<ActionView, g> appViewOutputValue = AppViewOutputValue.empty<ActionView, g>();
          OrBool isModalActive = appViewOutputValue.IsPending;
          MVOption<NavigationItem> activeNavigationItem = appViewOutputValue.NavigationItem;
          Output headerOutput = appViewOutputValue.HeaderOutput;
          ActionView value = index;
          // Only the action slot is set, wrapped as Some around the item.
          AppViewOutputValue<ActionView, g> l9 = new AppViewOutputValue<ActionView, g>(isModalActive, activeNavigationItem, headerOutput, MVOption<ActionView>.NewMVOption(FSharpValueOption<ActionView>.NewValueSome(value)), appViewOutputValue.NotificationTokenUpdate, appViewOutputValue.UnreadOnlineMessages, appViewOutputValue.Toasts);
          ViewOutput<e, f, AppViewOutputValue<ActionView, g>> l = Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>>();
          // The outer output is also the monoid's empty value with just its app value replaced, so
          // expiration, entity targets, connectivity issues and redirect stay empty.
          ViewOutput<e, f, AppViewOutputValue<ActionView, g>> l10 = new ViewOutput<e, f, AppViewOutputValue<ActionView, g>>(l.Expiration, l.EntityTargets, l.ConnectivityIssues, l.RedirectLocation, l9);
          // Unit is represented by null at runtime, hence the null value.
          Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, Unit> writer2 = new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, Unit>(null, l10);
          // Lifted into an Ok result, so this branch never produces an error.
          Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> l8 = new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>(FSharpResult<Unit, h>.NewOk(writer2.Value), writer2.Output);
          viewInfo = new ViewInfo<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit>(new Reader<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>(new ReturnUnit<a, b, c, d, e, f, g, h>(l8)));
        }
        else
        {
          // With no action view nothing is written: Ok with empty output. When the caller appends
          // it, the earlier output is left as it was.
          Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>> writer3 = new Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>(FSharpResult<Unit, h>.NewOk(null), Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>>());
          viewInfo = new ViewInfo<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit>(new Reader<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>(new ReturnUnitOther<a, b, c, d, e, f, g, h>(writer3)));
        }
        ViewInfo<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<ActionView, g>>, h, Unit> item2 = viewInfo;
        // Both branches meet here. The reader is taken back out of the view info and run on the
        // environment held by this instance, not on a fresh one.
        reader = item2.ViewInfo;
        return reader.Reader.Invoke(environment);
      }
    }
  }
}
