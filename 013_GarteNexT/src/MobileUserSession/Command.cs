/*
 * Checks a verification command's code against a configured expected code and turns the outcome
 * into a list of events, or an error, for the shared command-execution pipeline. ExecuteAsync
 * hands the command and environment to CommandExecutionReaderT.ExecuteAsync together with a reader
 * from TheReaderT. That reader writes a start log entry, then compares the codes. Verified then
 * combines the comparison result with a timestamp read from the environment. Execution state is
 * passed from the check step to the time step and then returned.
 */
using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using Tuple = System.Tuple;

namespace GarteNex.T.MobileUserSession;

public static partial class Command
{
    /// <summary>
    /// The computation is only described here. It runs inside CommandExecutionReaderT.ExecuteAsync,
    /// which supplies the environment and execution state.
    /// </summary>
    public static Task<FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError>>
        ExecuteAsync<TCommand, TRandomService, TLogger>(
            VerifyCommand<TCommand> command,
            CommandExecutionEnvironment<Environment<TRandomService, TLogger>> environment) where TRandomService : IRandomGenerable<TRandomService> => 
        CommandExecutionReaderT.ExecuteAsync<VerifyCommand<TCommand>, TRandomService, TLogger>(
            command,
            TheReaderT<TCommand, Environment<TRandomService, TLogger>, TRandomService, TLogger>(command),
            environment);

    /// <summary>
    /// The continuation passed to Bind runs after the logInfo step, so the start entry is written
    /// before the code is compared.
    /// </summary>
    private static Reader<CommandExecutionEnvironment<TEnvironment>,
            MState<CommandExecutionState,
                FSharpResult<FSharpList<Event<TRendomService, TLogger>>, ExecutionError>>>
        TheReaderT<TCommand, TEnvironment, TRendomService, TLogger>(VerifyCommand<TCommand> command)
        where TRendomService : IRandomGenerable<TRendomService>
    {
        var b1 = new CommandExecution.Builder();

        return b1.Bind(
            CommandExecutionReaderT.logInfo<TEnvironment>("--> BEG Command.ExecuteAsync"),
            FSharpFunc<Microsoft.FSharp.Core.Unit, Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<TRendomService, TLogger>>, ExecutionError>>>>.FromConverter(_ =>
            {
                // The expected code is a static value read from the environment variables. It does
                // not come from the TEnvironment supplied at execution time.
                var expectedCode = Environment<TRendomService, TLogger>.EnvironmentVariables.CODE;

                // A null, empty or whitespace-only code always fails. Otherwise the match ignores
                // case, so "xyz" matches an expected "XYZ".
                var isVerificationSuccess =
                    !string.IsNullOrWhiteSpace(command.Code)
                    && command.Code.Equals(expectedCode, StringComparison.OrdinalIgnoreCase);

                // The time is read from the execution environment when the reader runs, not when
                // it is built.
                var now = new Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>(
                    FSharpFunc<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>.FromConverter(
                        commandExecutionEnvironment => commandExecutionEnvironment.Now));

                // The check does not depend on the environment. It wraps either Ok or
                // InvalidVerificationToken, so a wrong code is returned as a Result error rather
                // than thrown.
                return Verified<TEnvironment, TRendomService, TLogger>(
                    ignoreEnvironment<TEnvironment, Microsoft.FSharp.Core.Unit>(returnResult(isVerificationSuccess ? FSharpResult<Microsoft.FSharp.Core.Unit, ExecutionError>.NewOk(null) : FSharpResult<Microsoft.FSharp.Core.Unit, ExecutionError>.NewError(ExecutionError.InvalidVerificationToken))).CommandExecution,
                    CommandExecutionReaderT.FsLift<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset, CommandExecutionState, ExecutionError>(
                        now));
            }));
    }

    private static Reader<CommandExecutionEnvironment<TEnvironment>,
            MState<CommandExecutionState,
                FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError>>>
        Verified<TEnvironment, TRandomService, TLogger>(
            Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<Microsoft.FSharp.Core.Unit, ExecutionError>>> check,
            Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<DateTimeOffset, ExecutionError>>> now)
        where TRandomService : IRandomGenerable<TRandomService>
    {
        // Both inputs are invoked with the same environment. Their state functions then run in
        // order, check first.
        return new Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError>>>(
            FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError>>>.FromConverter(environment =>
            {
                // Invoking a reader here only yields a state function. Nothing is evaluated until
                // that function receives a state.
                var checkState = check.Reader.Invoke(environment);
                var nowState = now.Reader.Invoke(environment);

                return new MState<CommandExecutionState, FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError>>(
                    FSharpFunc<CommandExecutionState, ValueTuple<FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError>, CommandExecutionState>>.FromConverter(state =>
                    {
                        // The time step receives the state left by the check and runs even when
                        // the check failed, so its state changes always carry through.
                        var (checkResult, afterCheck) = checkState.State.Invoke(state);
                        var (nowResult, afterNow) = nowState.State.Invoke(afterCheck);

                        FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError> result;
                        // When both steps fail, the check error is reported and the time error is
                        // dropped.
                        if (checkResult.IsError)
                        {
                            result = FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError>.NewError(checkResult.ErrorValue);
                        }
                        else if (nowResult.IsError)
                        {
                            result = FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError>.NewError(nowResult.ErrorValue);
                        }
                        else
                        {
                            // On success the list holds exactly one Verified event, stamped with
                            // the time read from the environment.
                            var verificationEvent = Event<TRandomService, TLogger>.NewVerified(new VerifiedEvent(nowResult.ResultValue));
                            result = FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError>.NewOk(
                                FSharpList<Event<TRandomService, TLogger>>.Cons(verificationEvent, FSharpList<Event<TRandomService, TLogger>>.Empty));
                        }

                        // The returned state is the one after both steps, whichever result was
                        // chosen.
                        return new ValueTuple<FSharpResult<FSharpList<Event<TRandomService, TLogger>>, ExecutionError>, CommandExecutionState>(result, afterNow);
                    }));
            }));
    }
}
