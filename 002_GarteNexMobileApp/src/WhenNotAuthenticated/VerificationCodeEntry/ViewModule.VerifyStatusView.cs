/*
 * Turns a verification command status into view output for the verification-code entry screen.
 * RenderStatus takes a status and, using the environment it was built with, picks a unit-valued
 * view. For a Submit status that view's output carries a pending flag; for any other status it is
 * the empty output. MapToStatus then runs the chosen view against the environment and replaces its
 * Ok unit value with the original status, so the caller gets the status back alongside the chosen
 * output. The constant writer classes and StatusThunk are function objects that ignore their
 * argument and return a value fixed at construction.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using VerifyStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry
{
  public static partial class ViewModule
  {
    /// <summary>
    /// Function from a view environment that ignores the environment and always returns the writer
    /// it was built with; unlike the two classes below, the writer's value here is a status result
    /// rather than a unit result.
    /// </summary>
    [Serializable]
    internal sealed class ConstantStatusWriter<TQuery, TCommand, TContext, TError, TNavEntry, THeader, TView> :
      FSharpFunc<
        ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
        Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<VerifyStatus, TError>>>
    {
      /// <summary>
      /// The fixed writer handed back on every call; hidden from debugger variable windows.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Writer<
        ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
        FSharpResult<VerifyStatus, TError>> writer;

      [DebuggerNonUserCode]
      internal ConstantStatusWriter(
        Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<VerifyStatus, TError>> writer)
      {
        this.writer = writer;
      }

      /// <summary>
      /// Returns the same writer instance for every environment, so the result cannot depend on the
      /// environment's state, query or context.
      /// </summary>
      public override Writer<
        ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
        FSharpResult<VerifyStatus, TError>> Invoke(
        ViewEnvironment<State, TQuery, Identity, TCommand, TContext> environment)
      {
        return writer;
      }
    }

    /// <summary>
    /// Same constant-function shape as ConstantStatusWriter but over a unit result; RenderStatus
    /// uses it for any status other than Submit, holding Ok unit with the empty output.
    /// </summary>
    [Serializable]
    internal sealed class ConstantInputWriter<TQuery, TCommand, TContext, TError, TNavEntry, THeader, TView> :
      FSharpFunc<
        ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
        Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<Unit, TError>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Writer<
        ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
        FSharpResult<Unit, TError>> writer;

      [DebuggerNonUserCode]
      internal ConstantInputWriter(
        Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<Unit, TError>> writer)
      {
        this.writer = writer;
      }

      public override Writer<
        ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
        FSharpResult<Unit, TError>> Invoke(
        ViewEnvironment<State, TQuery, Identity, TCommand, TContext> environment)
      {
        return writer;
      }
    }

    /// <summary>
    /// Behaves exactly like ConstantInputWriter; RenderStatus uses it only in the Submit branch,
    /// where the held writer's output carries the pending flag.
    /// </summary>
    [Serializable]
    internal sealed class ConstantPendingWriter<TQuery, TCommand, TContext, TError, TNavEntry, THeader, TView> :
      FSharpFunc<
        ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
        Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<Unit, TError>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Writer<
        ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
        FSharpResult<Unit, TError>> writer;

      [DebuggerNonUserCode]
      internal ConstantPendingWriter(
        Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<Unit, TError>> writer)
      {
        this.writer = writer;
      }

      public override Writer<
        ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
        FSharpResult<Unit, TError>> Invoke(
        ViewEnvironment<State, TQuery, Identity, TCommand, TContext> environment)
      {
        return writer;
      }
    }

    /// <summary>
    /// Constant function from unit to a fixed status, used as the mapping function that
    /// ResultModule.Map applies inside MapToStatus.
    /// </summary>
    [Serializable]
    internal sealed class StatusThunk : FSharpFunc<Unit, VerifyStatus>
    {
      public VerifyStatus status;

      [DebuggerNonUserCode]
      internal StatusThunk(VerifyStatus status)
      {
        this.status = status;
      }

      /// <summary>
      /// The unit argument is ignored; every call yields the status captured at construction.
      /// </summary>
      public override VerifyStatus Invoke(Unit unit)
      {
        return status;
      }
    }

    /// <summary>
    /// Adapts a unit-valued view into a status-valued one. It runs the wrapped reader, then swaps
    /// the Ok value for the captured status while keeping the accumulated output.
    /// </summary>
    [Serializable]
    internal sealed class MapToStatus<TQuery, TCommand, TContext, TError, TNavEntry, THeader, TView> :
      FSharpFunc<
        ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
        Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<VerifyStatus, TError>>>
    {
      /// <summary>
      /// Status placed in the Ok case of the result; set once in the constructor.
      /// </summary>
      public VerifyStatus status;

      /// <summary>
      /// Reader producing the unit-valued writer whose output is carried over unchanged.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<
        ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
        Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<Unit, TError>>> reader;

      [DebuggerNonUserCode]
      internal MapToStatus(
        VerifyStatus status,
        Reader<
          ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
          Writer<
            ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
            FSharpResult<Unit, TError>>> reader)
      {
        this.status = status;
        this.reader = reader;
      }

      public override Writer<
        ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
        FSharpResult<VerifyStatus, TError>> Invoke(
        ViewEnvironment<State, TQuery, Identity, TCommand, TContext> environment)
      {
        // Runs the wrapped view against the same environment this function receives, so the inner
        // view and the mapped result see the same state.
        Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<Unit, TError>> unitWriter = reader.Reader.Invoke(environment);
        // Mapping only touches Ok: Ok () becomes Ok status, while an Error value passes through
        // unchanged. The output is copied across as is, so a pending flag set by the inner view
        // survives.
        return new Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<VerifyStatus, TError>>(
          ResultModule.Map<Unit, VerifyStatus, TError>(new StatusThunk(status), unitWriter.Value),
          unitWriter.Output);
      }
    }

    /// <summary>
    /// Function from a status to a finished writer; it holds a view builder and the environment the
    /// composed view is later run against.
    /// </summary>
    [Serializable]
    internal sealed class RenderStatus<TQuery, TCommand, TContext, TError, TNavEntry, THeader, TView> :
      FSharpFunc<
        VerifyStatus,
        Writer<
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          FSharpResult<VerifyStatus, TError>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;

      /// <summary>
      /// Environment passed to the composed reader in Invoke; the status itself arrives as the
      /// argument.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewEnvironment<State, TQuery, Identity, TCommand, TContext> environment;

      [DebuggerNonUserCode]
      internal RenderStatus(
        ViewInfo.Builder builder,
        ViewEnvironment<State, TQuery, Identity, TCommand, TContext> environment)
      {
        this.builder = builder;
        this.environment = environment;
      }

      public override Writer<
        ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
        FSharpResult<VerifyStatus, TError>> Invoke(VerifyStatus status)
      {
        // Holds the unit-valued view chosen by the branch below; each branch assigns it exactly
        // once.
        ViewInfo<
          ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          TError,
          Unit> unitView;

        // Only the Submit case marks the view as pending; every other case of the status type
        // falls through to the empty output.
        if (status is VerifyStatus.Submit)
        {
          // App output value whose only content is the pending flag set to true.
          AppViewOutputValue<THeader, TView> pending = AppViewOutputValue.ofIsPending<THeader, TView>(true);
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>> empty =
            Monoid.Empty<ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>>();
          // Copies expiration, entity targets, connectivity issues and redirect location from the
          // empty output, so the result differs from empty only in its app value. Example: a
          // Submit status yields an output identical to empty except that its app value reports
          // pending.
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>> output =
            new ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>(
              empty.Expiration,
              empty.EntityTargets,
              empty.ConnectivityIssues,
              empty.RedirectLocation,
              pending);
          // F# unit is represented as null, so this writer holds unit together with the pending
          // output.
          Writer<ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>, Unit> pendingWriter =
            new Writer<ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>, Unit>(null, output);
          // Lifts the unit writer into a result writer by wrapping its value in Ok; the output
          // stays the pending one.
          Writer<
            ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
            FSharpResult<Unit, TError>> result =
            new Writer<
              ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
              FSharpResult<Unit, TError>>(
              FSharpResult<Unit, TError>.NewOk(pendingWriter.Value),
              pendingWriter.Output);
          // Wraps the fixed writer in a reader so it fits the view type; the environment that
          // reader receives is ignored.
          unitView =
            new ViewInfo<
              ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
              ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
              TError,
              Unit>(
              new Reader<
                ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
                Writer<
                  ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
                  FSharpResult<Unit, TError>>>(
                new ConstantPendingWriter<TQuery, TCommand, TContext, TError, TNavEntry, THeader, TView>(result)));
        }
        else
        {
          // Non-Submit path: Ok unit with the empty output, so nothing is added to the view.
          Writer<
            ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
            FSharpResult<Unit, TError>> result =
            new Writer<
              ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
              FSharpResult<Unit, TError>>(
              FSharpResult<Unit, TError>.NewOk(null),
              Monoid.Empty<ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>>());
          unitView =
            new ViewInfo<
              ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
              ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
              TError,
              Unit>(
              new Reader<
                ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
                Writer<
                  ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
                  FSharpResult<Unit, TError>>>(
                new ConstantInputWriter<TQuery, TCommand, TContext, TError, TNavEntry, THeader, TView>(result)));
        }

        // Builds the status-valued view by handing the chosen reader and the incoming status to
        // MapToStatus.
        ViewInfo<
          ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
          ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
          TError,
          VerifyStatus> statusView =
          new ViewInfo<
            ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
            ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
            TError,
            VerifyStatus>(
            new Reader<
              ViewEnvironment<State, TQuery, Identity, TCommand, TContext>,
              Writer<
                ViewOutput<EntityTarget, TNavEntry, AppViewOutputValue<THeader, TView>>,
                FSharpResult<VerifyStatus, TError>>>(
              new MapToStatus<TQuery, TCommand, TContext, TError, TNavEntry, THeader, TView>(
                status,
                unitView.ViewInfo)));

        // Runs the composed view with the captured environment. Traced: for Submit the returned
        // writer holds Ok Submit and the pending output; for any other status s it holds Ok s and
        // the empty output. Both branches here produce Ok, but an Error from the inner view would
        // pass through unchanged.
        return statusView.ViewInfo.Reader.Invoke(environment);
      }
    }
  }
}
