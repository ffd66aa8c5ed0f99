/*
 * Turns an UpdateAnyConversationStatusesAccessCommand into a one-event list inside the platform's
 * CommandExecution. That type is a reader over the CommandExecutionEnvironment whose result is a
 * state function over b, and the state function yields a value or an ExecutionError.
 * validateAccessCommand checks the command's aon span first. updateAnyConversationStatusesAccess
 * runs that check and, only on success, reads the environment's Now and pairs it with command.aon
 * in an AnyConversationStatusesAccessUpdatedEvent. The b state passes through both steps, and an
 * error from either step ends the chain and is returned with the state as it stands.
 */
namespace GarteNex.T.Access;
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class CommandModule {
  /// <summary>
  /// Refuses a span that ends before it begins with InvalidRange; otherwise passes, leaving the
  /// state as it is.
  /// </summary>
  internal static GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, ExecutionError, Unit> validateAccessCommand<a, b>(UpdateAnyConversationStatusesAccessCommand command) =>
    command.aon.To < command.aon.From
      ? GarteNex.Platform.Domain.CommandExecution.fail<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, ExecutionError, Unit>(ExecutionError.InvalidRange)
      : GarteNex.Platform.Domain.CommandExecution.ret<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, ExecutionError, Unit>(GarteNex.Platform.Domain.MState.ret<b, ExecutionError, Unit>(null));

  /// <summary>
  /// The composition is built by hand, so nothing runs until the returned reader gets an
  /// environment and its state function gets a starting state. The time is read from that same
  /// environment.
  /// </summary>
  public static GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, ExecutionError, 
        FSharpList<GarteNex.T.Access.Event>> updateAnyConversationStatusesAccess<a, b>(UpdateAnyConversationStatusesAccessCommand command) {
    // Pulls out the validation's raw reader so it can be applied to the environment the whole
    // execution later receives.
    GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, 
        GarteNex.Platform.Domain.MState<b, FSharpResult<Unit, ExecutionError>>> validation = 
          validateAccessCommand<a, b>(command).CommandExecution;
    return new GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, 
        ExecutionError, FSharpList<GarteNex.T.Access.Event>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, 
        GarteNex.Platform.Domain.MState<b, FSharpResult<FSharpList<GarteNex.T.Access.Event>, ExecutionError>>>(
        FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, 
          GarteNex.Platform.Domain.MState<b, FSharpResult<FSharpList<GarteNex.T.Access.Event>, ExecutionError>>>.FromConverter(environment => {
          // The event step takes the Unit from a successful validation. It is invoked only on the
          // success branch below, so Now is never read for a refused command.
          FSharpFunc<Unit, GarteNex.Platform.Domain.MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> updateEvents = 
            FSharpFunc<Unit, GarteNex.Platform.Domain.MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>.FromConverter(_ => {
              // The time comes from the environment rather than the system clock, so the event's
              // timestamp is whatever the caller's environment supplies.
              GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, DateTimeOffset> nowReader = 
                new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, DateTimeOffset>(
                  FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, DateTimeOffset>.FromConverter(commandExecutionEnvironment => 
                    commandExecutionEnvironment.Now));
              // Lifts the time reader into a command execution whose result is always Ok and whose
              // state function returns the incoming state unchanged.
              GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, ExecutionError, DateTimeOffset> nowExecution = 
                new GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, 
                  ExecutionError, 
                  DateTimeOffset>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, 
                  GarteNex.Platform.Domain.MState<b, FSharpResult<DateTimeOffset, ExecutionError>>>(
                  FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, 
                    GarteNex.Platform.Domain.MState<b, FSharpResult<DateTimeOffset, ExecutionError>>>.FromConverter(nowEnvironment => {
                      // Now is read once each time the environment is applied, before any state is
                      // supplied, and that value is reused for every state the function runs on.
                      FSharpResult<DateTimeOffset, ExecutionError> nowResult = 
                        FSharpResult<DateTimeOffset, ExecutionError>.NewOk(nowReader.Reader.Invoke(nowEnvironment));
                      return new GarteNex.Platform.Domain.MState<b, FSharpResult<DateTimeOffset, ExecutionError>>(
                        FSharpFunc<b, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b>>.FromConverter(s => 
                          new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b>(nowResult, s)));
                    })));
              GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<GarteNex.T.Access.Event>> eventsExecution = 
                new GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
                  new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, 
                  GarteNex.Platform.Domain.MState<b, FSharpResult<FSharpList<GarteNex.T.Access.Event>, ExecutionError>>>(
                  FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, 
                    GarteNex.Platform.Domain.MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>.FromConverter(eventsEnvironment => {
                      // Applies the time step to the event step's environment, which is the outer
                      // environment passed at the Invoke further down.
                      GarteNex.Platform.Domain.MState<b, FSharpResult<DateTimeOffset, ExecutionError>> nowState = 
                          nowExecution.CommandExecution.Reader.Invoke(eventsEnvironment);
                      return new GarteNex.Platform.Domain.MState<b, FSharpResult<FSharpList<GarteNex.T.Access.Event>, ExecutionError>>(
                        FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>>.FromConverter(s => {
                          // The time step's state function runs first, and the state it returns,
                          // not s, is the one handed on.
                          ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b> nowTuple = 
                              nowState.State.Invoke(s);
                          b nextState = nowTuple.Item2;
                          FSharpResult<DateTimeOffset, ExecutionError> timeResult = nowTuple.Item1;
                          FSharpResult<FSharpList<GarteNex.T.Access.Event>, 
                              ExecutionError> matchValue;
                          // An error from the time step is rewrapped into the list result type and
                          // returned with the threaded state, and no event is made.
                          if (timeResult.IsError) {
                            matchValue = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(timeResult.ErrorValue);
                          } else {
                            // The event carries command.aon as given, together with the time read
                            // from the environment, in a list of exactly one event.
                            AnyConversationStatusesAccessUpdatedEvent updateAnyConversationStatusesAccessUpdatedEvent = 
                                new AnyConversationStatusesAccessUpdatedEvent(command.aon, 
                                                                              timeResult.ResultValue);
                            matchValue = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
                                FSharpList<Event>.Cons(
                                    Event.NewAnyConversationStatusesAccessUpdated(
                                        updateAnyConversationStatusesAccessUpdatedEvent), 
                                    FSharpList<Event>.Empty));
                          }
                          return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>(matchValue, nextState);
                        }));
                    })));
              // Runs the event execution against the outer environment, giving the state function
              // that the success branch continues with.
              return eventsExecution.CommandExecution.Reader.Invoke(environment);
            });
          // Validation is applied to the environment as soon as the outer reader runs, but its
          // state function waits for a state.
          GarteNex.Platform.Domain.MState<b, 
              FSharpResult<Unit, ExecutionError>> mState = validation.Reader.Invoke(environment);
          return new GarteNex.Platform.Domain.MState<b, FSharpResult<FSharpList<GarteNex.T.Access.Event>, ExecutionError>>(
            FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>>.FromConverter(s => {
              // Validation's state function runs first, and its output state is what the next step
              // receives.
              ValueTuple<FSharpResult<Unit, ExecutionError>, b> validationTuple = 
                  mState.State.Invoke(s);
              b validatedState = validationTuple.Item2;
              FSharpResult<Unit, ExecutionError> validationResult = validationTuple.Item1;
              GarteNex.Platform.Domain.MState<b, 
                  FSharpResult<FSharpList<GarteNex.T.Access.Event>, ExecutionError>> next;
              // Example: an aon with To earlier than From fails here with InvalidRange, and the
              // event step never runs. To equal to From passes, because only a strictly smaller To
              // is refused.
              if (validationResult.IsError) {
                FSharpResult<FSharpList<Event>, ExecutionError> error = 
                    FSharpResult<FSharpList<Event>, ExecutionError>.NewError(validationResult.ErrorValue);
                // The failure step returns the error paired with whatever state it is given, which
                // is the state left by validation.
                next = new GarteNex.Platform.Domain.MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(
                  FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>>.FromConverter(errorState => 
                    new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>(error, errorState)));
              } else {
                next = updateEvents.Invoke(validationResult.ResultValue);
              }
              // Runs the chosen step on the state left by validation and returns its result
              // together with the final state.
              return next.State.Invoke(validatedState);
            }));
        })));
  }
}
