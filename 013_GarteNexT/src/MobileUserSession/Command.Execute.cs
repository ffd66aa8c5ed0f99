/*
 * Turns one session command and the current session state into a CommandExecution that yields
 * either the events the command produces or an ExecutionError. Each command case first maps the
 * state onto an Ok or Fail check. It then chains further steps onto that check with Bind: drawing
 * a verification token from the execution state's seeds, reading a timestamp, and wrapping the one
 * resulting event with Emit. Verify, RemoveToken and Close instead pass their check to helpers
 * defined elsewhere in the partial class. Ok, Fail and Emit all go through FromResult, which
 * ignores the environment and leaves the execution state as it is.
 */
using System;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession
{
    public static partial class Command
    {
        /// <summary>
        /// Returns a computation over an environment and an execution state rather than the events
        /// themselves. The state checks are switch expressions, and a null state matches only their
        /// discard arm.
        /// </summary>
        public static CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, FSharpList<Event<TVerificationToken, TToken>>> execute<TPhoneNumber, TToken, TServiceData, TVerificationToken>(
            State<TPhoneNumber, TToken> state,
            Command<TPhoneNumber, TToken> command)
            where TVerificationToken : IRandomGenerable<TVerificationToken>
        {
            // A command that matches none of the named cases, including a null command, falls
            // through to the default branch at the end.
            switch (command)
            {
                case Command<TPhoneNumber, TToken>.EnterPhoneNumber enterPhoneNumber:
                {
                    // Captured so the continuation below can build the event from it.
                    var phoneNumberCmd = enterPhoneNumber.Item;

                    // Only PhoneNumberEntry passes. For example, a session already in Verification
                    // gets PhoneNumberAlreadyEntered. Any state not named here fails with
                    // NoPhoneNumberEntered. Ok(null) is the C# form of the F# unit value.
                    var check = state switch
                    {
                        State<TPhoneNumber, TToken>.PhoneNumberEntry _ => Ok<TServiceData, Unit>(null),
                        State<TPhoneNumber, TToken>.Verification _ => Fail<TServiceData, Unit>(ExecutionError.PhoneNumberAlreadyEntered),
                        State<TPhoneNumber, TToken>.Active _ => Fail<TServiceData, Unit>(ExecutionError.PhoneNumberAlreadyEntered),
                        State<TPhoneNumber, TToken>.Closed _ => Fail<TServiceData, Unit>(ExecutionError.PhoneNumberAlreadyEntered),
                        _ => Fail<TServiceData, Unit>(ExecutionError.NoPhoneNumberEntered),
                    };

                    // The token is drawn before the timestamp is read. toPhoneNumberEntered
                    // combines the token, the command and the metadata into the event.
                    return Bind(check, _ =>
                        Bind(nextVerificationToken<CommandExecutionEnvironment<TServiceData>, ExecutionError, TVerificationToken>(), verificationToken =>
                            Bind(GetTimestamp<TServiceData>(), timestamp =>
                                Emit<TServiceData, Event<TVerificationToken, TToken>>(
                                    Event<TVerificationToken, TToken>.NewPhoneNumberEntered(
                                        EnterPhoneNumberCommand.toPhoneNumberEntered(verificationToken, phoneNumberCmd, new EventMetadata(timestamp)))))));
                }

                // Clearing the phone number is accepted only while a code is awaiting
                // verification.
                case Command<TPhoneNumber, TToken>.ClearPhoneNumber _:
                {
                    // The same guard is used by RefreshVerificationToken and by Verify:
                    // PhoneNumberEntry gives NoPhoneNumberEntered, Active gives AlreadyActive, and
                    // Closed gives AlreadyClosed.
                    var check = state switch
                    {
                        State<TPhoneNumber, TToken>.PhoneNumberEntry _ => Fail<TServiceData, Unit>(ExecutionError.NoPhoneNumberEntered),
                        State<TPhoneNumber, TToken>.Verification _ => Ok<TServiceData, Unit>(null),
                        State<TPhoneNumber, TToken>.Active _ => Fail<TServiceData, Unit>(ExecutionError.AlreadyActive),
                        State<TPhoneNumber, TToken>.Closed _ => Fail<TServiceData, Unit>(ExecutionError.AlreadyClosed),
                        _ => Fail<TServiceData, Unit>(ExecutionError.NoPhoneNumberEntered),
                    };

                    // No verification token is drawn here, so the emitted event carries only its
                    // metadata.
                    return Bind(check, _ =>
                        Bind(GetTimestamp<TServiceData>(), timestamp =>
                            Emit<TServiceData, Event<TVerificationToken, TToken>>(
                                Event<TVerificationToken, TToken>.NewPhoneNumberCleared(new EventMetadata(timestamp)))));
                }

                // Refreshing issues a new token for the phone number already entered.
                case Command<TPhoneNumber, TToken>.RefreshVerificationToken _:
                {
                    var check = state switch
                    {
                        State<TPhoneNumber, TToken>.PhoneNumberEntry _ => Fail<TServiceData, Unit>(ExecutionError.NoPhoneNumberEntered),
                        State<TPhoneNumber, TToken>.Verification _ => Ok<TServiceData, Unit>(null),
                        State<TPhoneNumber, TToken>.Active _ => Fail<TServiceData, Unit>(ExecutionError.AlreadyActive),
                        State<TPhoneNumber, TToken>.Closed _ => Fail<TServiceData, Unit>(ExecutionError.AlreadyClosed),
                        _ => Fail<TServiceData, Unit>(ExecutionError.NoPhoneNumberEntered),
                    };

                    // The token is drawn in the same way as for EnterPhoneNumber. This event
                    // carries the token with the raw timestamp in VerificationCodeRequestedData,
                    // not in an EventMetadata.
                    return Bind(check, _ =>
                        Bind(nextVerificationToken<CommandExecutionEnvironment<TServiceData>, ExecutionError, TVerificationToken>(), verificationToken =>
                            Bind(GetTimestamp<TServiceData>(), timestamp =>
                                Emit<TServiceData, Event<TVerificationToken, TToken>>(
                                    Event<TVerificationToken, TToken>.NewVerificationTokenRefreshed(
                                        new VerificationCodeRequestedData<TVerificationToken>(verificationToken, timestamp))))));
                }

                case Command<TPhoneNumber, TToken>.Verify verify:
                {
                    // The verify payload is passed whole to TheReaderT.
                    var cmd = verify.Item;

                    // A code is checked only while one awaits verification; the check of the code
                    // itself and the Verified event come from TheReaderT (Command.cs).
                    var phoneNumberCheck = state switch
                    {
                        State<TPhoneNumber, TToken>.PhoneNumberEntry _ => Fail<TServiceData, Unit>(ExecutionError.NoPhoneNumberEntered),
                        State<TPhoneNumber, TToken>.Verification _ => Ok<TServiceData, Unit>(null),
                        State<TPhoneNumber, TToken>.Active _ => Fail<TServiceData, Unit>(ExecutionError.AlreadyActive),
                        State<TPhoneNumber, TToken>.Closed _ => Fail<TServiceData, Unit>(ExecutionError.AlreadyClosed),
                        _ => Fail<TServiceData, Unit>(ExecutionError.NoPhoneNumberEntered),
                    };

                    // The check's unit value is discarded. The reader returned by TheReaderT is
                    // wrapped directly as the continuation's CommandExecution.
                    return Bind(phoneNumberCheck, _ =>
                        new CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, FSharpList<Event<TVerificationToken, TToken>>>(
                            TheReaderT<TPhoneNumber, TServiceData, TVerificationToken, TToken>(cmd)));
                }

                case Command<TPhoneNumber, TToken>.UpdateToken updateTokenCommand:
                {
                    // Captured for UpdateTokenCommand.toEvent in the continuation.
                    var cmd = updateTokenCommand.Item;

                    // UpdateToken and RemoveToken both require an Active session.
                    var activeCheck = state switch
                    {
                        State<TPhoneNumber, TToken>.PhoneNumberEntry _ => Fail<TServiceData, ActiveState<TPhoneNumber, TToken>>(ExecutionError.NoPhoneNumberEntered),
                        State<TPhoneNumber, TToken>.Verification _ => Fail<TServiceData, ActiveState<TPhoneNumber, TToken>>(ExecutionError.NoActiveSession),
                        State<TPhoneNumber, TToken>.Active active => Ok<TServiceData, ActiveState<TPhoneNumber, TToken>>(active.Item),
                        State<TPhoneNumber, TToken>.Closed _ => Fail<TServiceData, ActiveState<TPhoneNumber, TToken>>(ExecutionError.AlreadyClosed),
                        _ => Fail<TServiceData, ActiveState<TPhoneNumber, TToken>>(ExecutionError.NoPhoneNumberEntered),
                    };

                    // The check yields the ActiveState rather than unit. A Verification state
                    // fails here with NoActiveSession, not NoPhoneNumberEntered.
                    return Bind(activeCheck, updateToken =>
                        Bind(GetTimestamp<TServiceData>(), timestamp =>
                            Emit<TServiceData, Event<TVerificationToken, TToken>>(
                                Event<TVerificationToken, TToken>.NewTokenUpdated(
                                    UpdateTokenCommand.toEvent(cmd, new EventMetadata(timestamp))))));
                }

                case Command<TPhoneNumber, TToken>.RemoveToken _:
                {
                    // Same guard as UpdateToken. On success it carries the ActiveState into
                    // withActiveState.
                    var activeCheck = state switch
                    {
                        State<TPhoneNumber, TToken>.PhoneNumberEntry _ => Fail<TServiceData, ActiveState<TPhoneNumber, TToken>>(ExecutionError.NoPhoneNumberEntered),
                        State<TPhoneNumber, TToken>.Verification _ => Fail<TServiceData, ActiveState<TPhoneNumber, TToken>>(ExecutionError.NoActiveSession),
                        State<TPhoneNumber, TToken>.Active active => Ok<TServiceData, ActiveState<TPhoneNumber, TToken>>(active.Item),
                        State<TPhoneNumber, TToken>.Closed _ => Fail<TServiceData, ActiveState<TPhoneNumber, TToken>>(ExecutionError.AlreadyClosed),
                        _ => Fail<TServiceData, ActiveState<TPhoneNumber, TToken>>(ExecutionError.NoPhoneNumberEntered),
                    };

                    // withActiveState (Command.RemoveToken.cs) also requires a token to remove. The event
                    // carries nothing but its metadata.
                    return new CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, FSharpList<Event<TVerificationToken, TToken>>>(
                        withActiveState<TPhoneNumber, TServiceData, TVerificationToken, TToken>(activeCheck.CommandExecution));
                }

                // Close is accepted from any open state.
                case Command<TPhoneNumber, TToken>.Close _:
                {
                    // PhoneNumberEntry, Verification and Active all pass, and Closed fails with
                    // AlreadyClosed. Any other state, including null, fails with NotUsedYet.
                    var check = state switch
                    {
                        State<TPhoneNumber, TToken>.PhoneNumberEntry _ => Ok<TServiceData, Unit>(null),
                        State<TPhoneNumber, TToken>.Verification _ => Ok<TServiceData, Unit>(null),
                        State<TPhoneNumber, TToken>.Active _ => Ok<TServiceData, Unit>(null),
                        State<TPhoneNumber, TToken>.Closed _ => Fail<TServiceData, Unit>(ExecutionError.AlreadyClosed),
                        _ => Fail<TServiceData, Unit>(ExecutionError.NotUsedYet),
                    };

                    // assessEligiblity (Command.Close.cs) runs the check, then stamps the Closed event.
                    return new CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, FSharpList<Event<TVerificationToken, TToken>>>(
                        assessEligiblity<TServiceData, TVerificationToken, TToken>(check.CommandExecution));
                }

                // The guard is inverted here: every named state fails with
                // TermsAndConditionsAlreadyAgreedTo. Only a state matching the discard arm passes,
                // so agreeing to terms must happen before any of the named states exist.
                case Command<TPhoneNumber, TToken>.AgreeToTermsAndConditions _:
                // Because this branch is shared with default, any unmatched command is handled as
                // an agreement to the terms.
                default:
                {
                    // For example, a session in Active fails with
                    // TermsAndConditionsAlreadyAgreedTo, while a null state passes and leads to
                    // the TermsAndConditionsAgreed event.
                    var terms = state switch
                    {
                        State<TPhoneNumber, TToken>.PhoneNumberEntry _ => Fail<TServiceData, Unit>(ExecutionError.TermsAndConditionsAlreadyAgreedTo),
                        State<TPhoneNumber, TToken>.Verification _ => Fail<TServiceData, Unit>(ExecutionError.TermsAndConditionsAlreadyAgreedTo),
                        State<TPhoneNumber, TToken>.Active _ => Fail<TServiceData, Unit>(ExecutionError.TermsAndConditionsAlreadyAgreedTo),
                        State<TPhoneNumber, TToken>.Closed _ => Fail<TServiceData, Unit>(ExecutionError.TermsAndConditionsAlreadyAgreedTo),
                        _ => Ok<TServiceData, Unit>(null),
                    };

                    // Emits TermsAndConditionsAgreed stamped with the timestamp read after the
                    // check.
                    return Bind(terms, _ =>
                        Bind(GetTimestamp<TServiceData>(), timestamp =>
                            Emit<TServiceData, Event<TVerificationToken, TToken>>(
                                Event<TVerificationToken, TToken>.NewTermsAndConditionsAgreed(new EventMetadata(timestamp)))));
                }
            }
        }

        /// <summary>
        /// Adapts the F# commandExecution builder's Bind for C#. The continuation is converted into
        /// an F# function with FuncConvert.FromFunc.
        /// </summary>
        private static CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, TResult> Bind<TServiceData, T, TResult>(
            CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, T> execution,
            Func<T, CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, TResult>> continuation) =>
            CommandExecutionBuilder.commandExecution.Bind(execution, FuncConvert.FromFunc(continuation));

        /// <summary>
        /// Draws a verification token from the execution state's seeds, which it moves on, so a
        /// replay with the same seeds draws the same token.
        /// </summary>
        private static CommandExecution<TEnvironment, CommandExecutionState, TError, TVerificationToken> nextVerificationToken<TEnvironment, TError, TVerificationToken>()
            where TVerificationToken : IRandomGenerable<TVerificationToken> =>
            CommandExecution.map(CommandExecutionStateModule.NextGuid<TEnvironment, TError>(), guid => TVerificationToken.Generate(new Random(guid.GetHashCode())));

        /// <summary>
        /// Fixes the error type of the shared timestamp step to ExecutionError, so it chains with
        /// the other steps in this file.
        /// </summary>
        private static CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, DateTimeOffset> GetTimestamp<TServiceData>() =>
            CommandExecution.getTimestamp<TServiceData, ExecutionError>();

        /// <summary>
        /// Every case that ends in Emit yields a one-element F# list holding its event.
        /// </summary>
        private static CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, FSharpList<TEvent>> Emit<TServiceData, TEvent>(TEvent @event) =>
            Ok<TServiceData, FSharpList<TEvent>>(ListModule.Singleton(@event));

        /// <summary>
        /// Success with the given value; nothing is read from the environment or the execution
        /// state.
        /// </summary>
        private static CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, T> Ok<TServiceData, T>(T value) =>
            FromResult<TServiceData, T>(FSharpResult<T, ExecutionError>.NewOk(value));

        /// <summary>
        /// Failure with the given error; like Ok, it leaves the execution state untouched.
        /// </summary>
        private static CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, T> Fail<TServiceData, T>(ExecutionError error) =>
            FromResult<TServiceData, T>(FSharpResult<T, ExecutionError>.NewError(error));

        /// <summary>
        /// Lifts a finished result into the reader-over-state shape that CommandExecution expects.
        /// </summary>
        private static CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, T> FromResult<TServiceData, T>(FSharpResult<T, ExecutionError> result)
        {
            // Returns the fixed result paired with the incoming execution state, so seeds pass
            // through unchanged.
            var stateful = new MState<CommandExecutionState, FSharpResult<T, ExecutionError>>(
                FuncConvert.FromFunc<CommandExecutionState, ValueTuple<FSharpResult<T, ExecutionError>, CommandExecutionState>>(
                    executionState => (result, executionState)));

            // The reader ignores its environment and returns the same stateful step for every
            // environment.
            return new CommandExecution<CommandExecutionEnvironment<TServiceData>, CommandExecutionState, ExecutionError, T>(
                new Reader<CommandExecutionEnvironment<TServiceData>, MState<CommandExecutionState, FSharpResult<T, ExecutionError>>>(
                    FuncConvert.FromFunc<CommandExecutionEnvironment<TServiceData>, MState<CommandExecutionState, FSharpResult<T, ExecutionError>>>(
                        _ => stateful)));
        }
    }
}
