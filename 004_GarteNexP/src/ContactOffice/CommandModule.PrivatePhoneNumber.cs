/*
 * Builds contact-office command handlers as readers over a command execution environment that
 * yield state computations returning a result. The worker and assistant commands succeed with unit
 * and leave the state as it is. getDateTimeOffset reads the current time from the environment, and
 * liftMState turns such a reader into the state-and-result shape, so
 * liftMState(getDateTimeOffset<T1>()) has the type that the mb parameters expect. withTimestamp
 * chains a check and a timestamp computation, passing the state from the first into the second.
 * The private phone number handlers then use that timestamp to emit a single event.
 */
namespace GarteNex.P.ContactOffice;

using System;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class CommandModule
{
  // A reader that ignores the environment and yields a state computation
  // which succeeds with unit and leaves the state unchanged.
  private static Reader<
      CommandExecutionEnvironment<T1>,
      MState<
        State,
        FSharpResult<Unit, ExecutionError>>>
    returnOk<
      State,
      T1
    >()
  {
    // F# unit is passed as null here. The computation does not depend on the environment, so one
    // instance is built and handed back for every environment the reader is applied to.
    var a = new MState<State, FSharpResult<Unit, ExecutionError>>(
      FSharpFunc<State, ValueTuple<FSharpResult<Unit, ExecutionError>, State>>.FromConverter(
        s => (FSharpResult<Unit, ExecutionError>.NewOk(null), s)));
    return new Reader<
      CommandExecutionEnvironment<T1>,
      MState<State, FSharpResult<Unit, ExecutionError>>>(
        FSharpFunc<
          CommandExecutionEnvironment<T1>,
          MState<State, FSharpResult<Unit, ExecutionError>>>.FromConverter(
            _ => a));
  }

  //////////////////////
  // feature commands //
  //////////////////////

  public static Reader<
      CommandExecutionEnvironment<T1>,
      MState<
        State,
        FSharpResult<Unit, ExecutionError>>>
    removeWorker<
      State,
      T1
    >() =>
    returnOk<State, T1>();

  /// <summary>
  /// Like removeWorker, this emits no events, never fails and keeps the state unchanged for any
  /// environment.
  /// </summary>
  public static Reader<
      CommandExecutionEnvironment<T1>,
      MState<
        State,
        FSharpResult<Unit, ExecutionError>>>
    addWorker<
      State,
      T1
    >() =>
    returnOk<State, T1>();

  /// <summary>
  /// Same behaviour as the two worker commands: an Ok unit result, with the state left untouched.
  /// </summary>
  public static Reader<
      CommandExecutionEnvironment<T1>,
      MState<
        State,
        FSharpResult<Unit, ExecutionError>>>
    removeAssistant<
      State,
      T1
    >() =>
    returnOk<State, T1>();

  /// <summary>
  /// The time comes from the environment's Now, not from a clock read here. Applying the reader
  /// twice to the same environment gives the same value.
  /// </summary>
  public static Reader<CommandExecutionEnvironment<T1>, DateTimeOffset>
    getDateTimeOffset<T1>()
    =>
    new Reader<CommandExecutionEnvironment<T1>, DateTimeOffset>(
      FSharpFunc<CommandExecutionEnvironment<T1>, DateTimeOffset>.FromConverter(
        commandExecutionEnvironment => commandExecutionEnvironment.Now));

  public static Reader<
    CommandExecutionEnvironment<T1>,
    MState<State, FSharpResult<DateTimeOffset, ExecutionError>>>
    liftMState<State, T1>(
      Reader<CommandExecutionEnvironment<T1>, DateTimeOffset> ma) =>
      new Reader<
        CommandExecutionEnvironment<T1>,
        MState<State, FSharpResult<DateTimeOffset, ExecutionError>>>(
          FSharpFunc<CommandExecutionEnvironment<T1>, MState<State, FSharpResult<DateTimeOffset, ExecutionError>>>.FromConverter(
            environment =>
            {
              // The inner reader runs when the outer reader is applied to an environment, before
              // any state exists. The timestamp is fixed at that point, is reused for whatever
              // state is later supplied, and is always wrapped as Ok.
              var result = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(ma.Reader.Invoke(environment));
              // The state passes through unchanged, so this lifted step never alters state or
              // fails.
              return new MState<State, FSharpResult<DateTimeOffset, ExecutionError>>(
                FSharpFunc<State, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, State>>.FromConverter(
                  s => (result, s)));
            }));

  // Runs the check and then the timestamp lookup, threading the state through both,
  // and turns the timestamp into a single event when neither failed.
  private static Reader<
    CommandExecutionEnvironment<T1>,
    MState<
      State,
      FSharpResult<FSharpList<Event>, ExecutionError>>>
    withTimestamp<State, T1>(
      Reader<
        CommandExecutionEnvironment<T1>,
        MState<State, FSharpResult<Unit, ExecutionError>>> ma,
      Reader<
        CommandExecutionEnvironment<T1>,
        MState<State, FSharpResult<DateTimeOffset, ExecutionError>>> mb,
      Func<
        DateTimeOffset,
        Event> eventConstructor) =>
    new Reader<
      CommandExecutionEnvironment<T1>,
      MState<State, FSharpResult<FSharpList<Event>, ExecutionError>>>(
        FSharpFunc<CommandExecutionEnvironment<T1>, MState<State, FSharpResult<FSharpList<Event>, ExecutionError>>>.FromConverter(
          environment =>
          {
            // Both readers are resolved against the environment up front. Only the state functions
            // built below run once per incoming state.
            var check = ma.Reader.Invoke(environment);
            var timestamp = mb.Reader.Invoke(environment);
            return new MState<State, FSharpResult<FSharpList<Event>, ExecutionError>>(
              FSharpFunc<State, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, State>>.FromConverter(
                s =>
                {
                  // The check's state function runs first, and the timestamp step receives the
                  // state the check produced, not the original one.
                  var (checkResult, afterCheck) = check.State.Invoke(s);
                  // This runs even when the check has already failed, because the error choice is
                  // made only afterwards.
                  var (timestampResult, afterTimestamp) = timestamp.State.Invoke(afterCheck);
                  FSharpResult<FSharpList<Event>, ExecutionError> result;
                  // The check's error takes precedence. If both steps fail, only the check's error
                  // is reported and the timestamp's error is dropped.
                  if (checkResult.IsError)
                  {
                    result = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(checkResult.ErrorValue);
                  }
                  else if (timestampResult.IsError)
                  {
                    result = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(timestampResult.ErrorValue);
                  }
                  else
                  {
                    // On success the list holds exactly one event, built from the timestamp value.
                    result = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
                      FSharpList<Event>.Cons(
                        eventConstructor(timestampResult.ResultValue),
                        FSharpList<Event>.Empty));
                  }
                  // The state after both steps is returned even when the result is an error. Any
                  // state changes made by ma or mb are therefore kept alongside a failed result.
                  return (result, afterTimestamp);
                }));
          }));

  /// <summary>
  /// The event gets command.PhoneNumber and the timestamp produced by mb; failures come from ma first,
  /// then mb.
  /// </summary>
  public static Reader<
      CommandExecutionEnvironment<T1>,
      MState<
        State,
        FSharpResult<FSharpList<Event>, ExecutionError>>>
    addPrivatePhoneNumber<
      State,
      T1
      >(
        AddPrivatePhoneNumberCommand command,
        Reader<
          CommandExecutionEnvironment<T1>,
          MState<State, FSharpResult<Unit, ExecutionError>>> ma,
        Reader<
          CommandExecutionEnvironment<T1>,
          MState<State, FSharpResult<DateTimeOffset, ExecutionError>>> mb) =>
    withTimestamp<State, T1>(
      ma,
      mb,
      timestamp => Event.NewPrivatePhoneNumberAdded(new PrivatePhoneNumberAddedEvent(
        command.PhoneNumber,
        timestamp)));

  /// <summary>
  /// This mirrors addPrivatePhoneNumber but builds a PrivatePhoneNumberRemoved event from
  /// command.PhoneNumber and the timestamp. Error precedence is the same, with ma's error ahead of
  /// mb's.
  /// </summary>
  public static Reader<
      CommandExecutionEnvironment<T1>,
      MState<
        State,
        FSharpResult<FSharpList<Event>, ExecutionError>>>
    removePrivatePhoneNumber<
      State,
      T1
      >(
        RemovePrivatePhoneNumberCommand command,
        Reader<
          CommandExecutionEnvironment<T1>,
          MState<State, FSharpResult<Unit, ExecutionError>>> ma,
        Reader<
          CommandExecutionEnvironment<T1>,
          MState<State, FSharpResult<DateTimeOffset, ExecutionError>>> mb) =>
    withTimestamp<State, T1>(
      ma,
      mb,
      timestamp => Event.NewPrivatePhoneNumberRemoved(new PrivatePhoneNumberRemovedEvent(
        command.PhoneNumber,
        timestamp)));
}
