/*
 * Turns an ensure-completion command on a call session into InviteClosed events for each call that
 * is not yet cleared, once the command's azi time has been reached. The work is built as a
 * CommandExecution: a Reader over the execution environment, from which only Now is read, that
 * yields an MState over a state b which these helpers pass through unchanged. execute checks the
 * session state and reads the time, then CompleteAt compares azi with that time and calls
 * OpenCallEvents, which uses IsCallCleared to skip finished calls.
 */
using System;
using System.Collections.Generic;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;
public static class CommandModule
{

  public static CommandExecution<CommandExecutionEnvironment<a>, b, Unit, FSharpList<Event>> execute<a, b>(GarteNex.T.CallSession.State<Error, Call, Context> state, Command command)
  {
    // The Foo case is not handled and fails at once with an F# Failure exception, before any
    // Reader is built.
    if (command.IsFoo)
    {
      throw Microsoft.FSharp.Core.Operators.Failure("This is absurd.");
    }
    else
    {
      // Every other command is treated as EnsureCompletion and unwrapped to its payload.
      var ma = (Command.EnsureCompletion)command;
      var ensureCompletion = ma.item;
      var s = state.item;
      // A session already in its error state produces no events: the execution succeeds with an
      // empty list and returns the incoming state as is.
      if (s.IsError)
      {
        var unchanged = ReturnState<b, FSharpResult<FSharpList<Event>, Unit>>(FSharpResult<FSharpList<Event>, Unit>.NewOk(FSharpList<Event>.Empty));
        return new CommandExecution<CommandExecutionEnvironment<a>, b, Unit, FSharpList<Event>>(ReaderOf<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, Unit>>>(_ => unchanged));
      }
      else
      {
        var okEnvironment = s.ResultValue;
        var nowReader = ReaderOf<CommandExecutionEnvironment<a>, DateTimeOffset>(environment => environment.Now);
        // Now is wrapped as an always-Ok execution so it can be sequenced like any other step.
        var nowExecution = new CommandExecution<CommandExecutionEnvironment<a>, b, Unit, DateTimeOffset>(ReaderOf<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, Unit>>>(environment => ReturnState<b, FSharpResult<DateTimeOffset, Unit>>(FSharpResult<DateTimeOffset, Unit>.NewOk(nowReader.Reader.Invoke(environment)))));
        var nowState = nowExecution.CommandExecution;
        // The returned Reader runs the time step first, then binds its result: an Error becomes
        // Error(null), otherwise CompleteAt continues.
        return new CommandExecution<CommandExecutionEnvironment<a>, b, Unit, FSharpList<Event>>(ReaderOf<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, Unit>>>(environment =>
        {
          var currentTime = nowState.Reader.Invoke(environment);
          return new MState<b, FSharpResult<FSharpList<Event>, Unit>>(FuncConvert.FromFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, Unit>, b>>(initial =>
          {
            var (timeResult, afterTime) = currentTime.State.Invoke(initial);
            var next = timeResult.IsError
              ? ReturnState<b, FSharpResult<FSharpList<Event>, Unit>>(FSharpResult<FSharpList<Event>, Unit>.NewError(null))
              : CompleteAt<b>(ensureCompletion, okEnvironment, timeResult.ResultValue);
            // Running next on afterTime rather than initial keeps the state threaded in order.
            return next.State.Invoke(afterTime);
          }));
        }));
      }
    }
  }

  private static MState<b, FSharpResult<FSharpList<Event>, Unit>> CompleteAt<b>(EnsureCompletionCommand command, GarteNex.T.CallSession.OkState<Call, Context> okEnvironment, DateTimeOffset now)
  {
    // The comparison is strict: with azi 10:05, a now of 10:00 gives Error, while a now of 10:05
    // or later gives Ok.
    var deadline = command.azi > now
      ? FSharpResult<Unit, Unit>.NewError(null)
      : FSharpResult<Unit, Unit>.NewOk(null);
    var deadlineState = ReturnState<b, FSharpResult<Unit, Unit>>(deadline);
    return new MState<b, FSharpResult<FSharpList<Event>, Unit>>(FuncConvert.FromFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, Unit>, b>>(current =>
    {
      var (check, after) = deadlineState.State.Invoke(current);
      var result = check.IsError
        ? FSharpResult<FSharpList<Event>, Unit>.NewError(check.ErrorValue)
        : FSharpResult<FSharpList<Event>, Unit>.NewOk(OpenCallEvents(command, okEnvironment, now));
      return (result, after);
    }));
  }

  private static FSharpList<Event> OpenCallEvents(EnsureCompletionCommand command, GarteNex.T.CallSession.OkState<Call, Context> okEnvironment, DateTimeOffset now)
  {
    var calls = GarteNex.T.CallSession.State.callsForTime<Call, GarteNex.Shared.GeneralCall>(now, okEnvironment.Calls).Value;
    var events = new List<Event>();
    foreach (var pair in calls)
    {
      // Cleared calls need no closing event, so a session whose calls are all cleared yields an
      // empty list.
      if (IsCallCleared(pair.Value.Value))
      {
        continue;
      }
      // The event uses the call key's inner item and takes azi as its time, not now.
      events.Add(Event.NewInviteClosed(new InviteClosedEvent(pair.Key.item.Item, command.azi)));
    }
    // Events keep the enumeration order of the calls.
    return Microsoft.FSharp.Collections.ListModule.OfSeq<Event>(events);
  }

  /// <summary>
  /// Reads the status from incoming or outgoing regular calls and from distribution or listen
  /// system calls.
  /// </summary>
  private static bool IsCallCleared(GarteNex.Shared.GeneralCall call)
  {
    if (call is GarteNex.Shared.GeneralCall.Regular regular)
    {
      var direction = regular.Item.Direction;
      return direction is GarteNex.Shared.CallDirection.Incoming incoming
        ? incoming.Item.Status.IsCleared
        : ((GarteNex.Shared.CallDirection.Outgoing)direction).Item.Status.IsCleared;
    }
    var systemCall = ((GarteNex.Shared.GeneralCall.System)call).Item;
    return systemCall is GarteNex.Shared.SystemCall.Distribution distribution
      ? distribution.Item.Status.IsCleared
      : ((GarteNex.Shared.SystemCall.Listen)systemCall).Item.Status.IsCleared;
  }

  /// <summary>
  /// Yields a fixed result and passes the state through untouched.
  /// </summary>
  private static MState<TState, TResult> ReturnState<TState, TResult>(TResult result) =>
    new MState<TState, TResult>(FuncConvert.FromFunc<TState, ValueTuple<TResult, TState>>(current => (result, current)));

  /// <summary>
  /// Adapts a .NET Func to the F# function type that Reader wraps.
  /// </summary>
  private static Reader<TEnvironment, TValue> ReaderOf<TEnvironment, TValue>(Func<TEnvironment, TValue> read) =>
    new Reader<TEnvironment, TValue>(FuncConvert.FromFunc<TEnvironment, TValue>(read));
}
