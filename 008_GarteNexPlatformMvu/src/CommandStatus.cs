/*
 * Turns an optional command state into a view reporting whether the command is awaiting input or
 * has been submitted. With no state, or when the latest outcome is an error, the result is a
 * constant Input status, the error case carrying the request and error as the failed attempt. When
 * the latest outcome is a success, the caller's selector builds a view from the success value; its
 * reader runs per inquiry, keeping its accumulator output and replacing its value with a plain
 * Input status. A state with no outcome yet yields a Submit status holding the request.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// Provides functions for deriving command statuses in the MVU architecture.
/// </summary>
public static partial class CommandStatus
{
    /// <summary>
    /// Creates a command status view from an optional command state option.
    /// </summary>
    /// <param name="viewInfoSelector">Function to create view information from an input value.</param>
    /// <param name="commandStateOption">Optional command state containing command execution state.</param>
    /// <returns>View information containing command status with appropriate input/submit state.</returns>
    public static ViewInfo<TViewInquiry, TViewAccumulator, TViewError, CommandStatus<TSubmitDataAccumulator, TSubmitDataError>> OfStateOption<
        TInputValue,
        TViewInquiry,
        TViewAccumulator,
        TSelectedViewError,
        TSelectedViewValue,
        TSubmitDataAccumulator,
        TSubmitDataError,
        TViewError>(
        [InlineIfLambda] FSharpFunc<TInputValue, ViewInfo<TViewInquiry, TViewAccumulator, TSelectedViewError, TSelectedViewValue>> viewInfoSelector,
        FSharpValueOption<CommandState<TSubmitDataAccumulator, TSubmitDataError, TInputValue>> commandStateOption)
        where TViewAccumulator : IMonoid<TViewAccumulator>
    {
        // No state means nothing has been submitted, so the view offers a fresh input with no
        // previous attempt.
        if (commandStateOption.IsNone)
        {
            var commandStatus =
                CommandStatus<TSubmitDataAccumulator, TSubmitDataError>.NewInput(
                    new InputCommandStatus<TSubmitDataAccumulator, TSubmitDataError>(FSharpValueOption<InputCommandStatusAttempt<TSubmitDataAccumulator, TSubmitDataError>>.ValueNone));

            // The writer is built once and returned for every inquiry: the inquiry is ignored and
            // the accumulator output is the monoid's empty value, so this view adds nothing to the
            // accumulated output.
            var env = new Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>(
                FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>.NewOk(commandStatus),
                Monoid.Empty<TViewAccumulator>());

            return new ViewInfo<TViewInquiry, TViewAccumulator, TViewError, CommandStatus<TSubmitDataAccumulator, TSubmitDataError>>(
                new Reader<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>>(
                    FSharpFunc<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>>.FromConverter(_ => env)));
        }
        else
        {
            var commandState = commandStateOption.Value;
            var entityInfo = commandState.EntityInfo;

            // Picks the most recent outcome from the two stamps. When both exist the later time
            // wins and ties go to LastOk, because the error is chosen only when LastOk's time is
            // strictly earlier; e.g. LastOk at 5 and LastError at 7 gives Error, both at 7 gives
            // Ok. Neither stamp gives ValueNone, which is what a submission leaves until a
            // completion or crash arrives.
            FSharpValueOption<Stamp<FSharpResult<TInputValue, TSubmitDataError>>> maybeResult =
                (entityInfo.LastOk.IsSome, entityInfo.LastError.IsSome) switch
                {
                    (true, true) =>
                        FSharpValueOption<Stamp<FSharpResult<TInputValue, TSubmitDataError>>>.NewValueSome(
                            new Stamp<FSharpResult<TInputValue, TSubmitDataError>>(
                                entityInfo.LastOk.Value.Time.CompareTo(entityInfo.LastError.Value.Time) < 0 ? entityInfo.LastError.Value.Time : entityInfo.LastOk.Value.Time,
                                entityInfo.LastOk.Value.Time.CompareTo(entityInfo.LastError.Value.Time) < 0
                                    ? FSharpResult<TInputValue, TSubmitDataError>.NewError(entityInfo.LastError.Value.Item)
                                    : FSharpResult<TInputValue, TSubmitDataError>.NewOk(entityInfo.LastOk.Value.Item)
                            )),
                    (true, false) =>
                        FSharpValueOption<Stamp<FSharpResult<TInputValue, TSubmitDataError>>>.NewValueSome(
                            new Stamp<FSharpResult<TInputValue, TSubmitDataError>>(entityInfo.LastOk.Value.Time, FSharpResult<TInputValue, TSubmitDataError>.NewOk(entityInfo.LastOk.Value.Item))),
                    (false, true) =>
                        FSharpValueOption<Stamp<FSharpResult<TInputValue, TSubmitDataError>>>.NewValueSome(
                            new Stamp<FSharpResult<TInputValue, TSubmitDataError>>(
                                entityInfo.LastError.Value.Time,
                                FSharpResult<TInputValue, TSubmitDataError>.NewError(entityInfo.LastError.Value.Item)
                            )),
                    _ => FSharpValueOption<Stamp<FSharpResult<TInputValue, TSubmitDataError>>>.ValueNone
                };
            // A latest outcome means the command finished, so the status returns to Input; no
            // outcome means it is still in flight and is reported as Submit.
            switch (maybeResult)
            {
                case { IsSome: true }:
                    if (maybeResult.Value.Item.IsOk)
                    {
                        // The selector runs once, here, on the success value; only the reader it
                        // returns is run later, once per inquiry.
                        var viewInfo = viewInfoSelector.Invoke(maybeResult.Value.Item.ResultValue);
                        var commandStatus = CommandStatus<TSubmitDataAccumulator, TSubmitDataError>.NewInput(
                            new InputCommandStatus<TSubmitDataAccumulator, TSubmitDataError>(FSharpValueOption<InputCommandStatusAttempt<TSubmitDataAccumulator, TSubmitDataError>>.ValueNone));

                        var reader = viewInfo.ViewInfo;
                        // Adapts the selector's view to report the command status instead of the
                        // selected value, keeping the selector's error type TSelectedViewError and
                        // its accumulator output.
                        var statusViewInfo =
                            new ViewInfo<TViewInquiry, TViewAccumulator, TSelectedViewError, CommandStatus<TSubmitDataAccumulator, TSubmitDataError>>(
                                new Reader<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TSelectedViewError>>>(
                                    FSharpFunc<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TSelectedViewError>>>.FromConverter(
                                        viewEnv =>
                                        {
                                            // Each inquiry runs the selector's reader; Map
                                            // replaces only an Ok value with the Input status, so
                                            // an error from that reader passes through unchanged.
                                            var env = reader.Reader.Invoke(viewEnv);
                                            return new Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TSelectedViewError>>(
                                                ResultModule.Map(FSharpFunc<TSelectedViewValue, CommandStatus<TSubmitDataAccumulator, TSubmitDataError>>.FromConverter(_ => commandStatus), env.Value),
                                                env.Output);
                                        })));

                        // The returned view's function is a ReaderWithState, which receives both
                        // the command state and the adapted reader, whose results are typed with
                        // TSelectedViewError rather than the TViewError this method returns.
                        var returnValueWithViewEnv =
                            new ViewInfo<TViewInquiry, TViewAccumulator, TViewError, CommandStatus<TSubmitDataAccumulator, TSubmitDataError>>(
                                new Reader<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>>(
                                    new ReaderWithState<TInputValue, TViewInquiry, TViewAccumulator, TSelectedViewError, TSubmitDataAccumulator, TSubmitDataError, TViewError>(
                                        commandState,
                                        statusViewInfo.ViewInfo)));

                        return returnValueWithViewEnv;
                    }
                    else
                    {
                        // A latest outcome that is an error puts the command back into Input,
                        // recording the original request together with the error as the last
                        // attempt.
                        var errorPart = maybeResult.Value.Item.ErrorValue;
                        var statusError = new InputCommandStatusAttempt<TSubmitDataAccumulator, TSubmitDataError>(commandState.Request, errorPart);
                        var commandStatus = CommandStatus<TSubmitDataAccumulator, TSubmitDataError>.NewInput(new InputCommandStatus<TSubmitDataAccumulator, TSubmitDataError>(FSharpValueOption<InputCommandStatusAttempt<TSubmitDataAccumulator, TSubmitDataError>>.NewValueSome(statusError)));

                        // As in the no-state case, one constant writer with an empty accumulator
                        // serves every inquiry.
                        var env =
                            new Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>(
                                FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>.NewOk(commandStatus),
                                Monoid.Empty<TViewAccumulator>());

                        return new ViewInfo<TViewInquiry, TViewAccumulator, TViewError, CommandStatus<TSubmitDataAccumulator, TSubmitDataError>>(
                            new
                                Reader<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>>(
                                    FSharpFunc<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>>.FromConverter(_ => env)));
                    }

                default:
                    // Reaching here means a state exists but carries neither stamp, so the command
                    // is reported as submitted with its request.
                    var submittedCommandStatus = CommandStatus<TSubmitDataAccumulator, TSubmitDataError>.NewSubmit(new SubmitCommandStatus<TSubmitDataAccumulator>(commandState.Request));

                    var env2 =
                        new Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>(
                            FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>.NewOk(submittedCommandStatus),
                            Monoid.Empty<TViewAccumulator>());

                    return new ViewInfo<TViewInquiry, TViewAccumulator, TViewError, CommandStatus<TSubmitDataAccumulator, TSubmitDataError>>(
                        new Reader<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>>(
                            FSharpFunc<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>>.FromConverter(_ => env2)));
            }
        }
    }

    internal sealed partial class ReaderWithState<TInputValue, TViewInquiry, TViewAccumulator, TSelectedViewError, TSubmitDataAccumulator, TSubmitDataError, TViewError>
        : FSharpFunc<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>>
        where TViewAccumulator : IMonoid<TViewAccumulator>
    {
        /// <summary>
        /// Stored beside the reader so one function object carries both the state and the status
        /// reader into the returned view.
        /// </summary>
        public CommandState<TSubmitDataAccumulator, TSubmitDataError, TInputValue> commandState;

        /// <summary>
        /// Reader adapted from the selector's view; its results carry TSelectedViewError, not the
        /// TViewError of the writers this function returns.
        /// </summary>
        public Reader<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TSelectedViewError>>> reader;

        internal ReaderWithState(
            CommandState<TSubmitDataAccumulator, TSubmitDataError, TInputValue> commandState,
            Reader<TViewInquiry, Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TSelectedViewError>>> reader)
        {
            this.commandState = commandState;
            this.reader = reader;
        }
    }
}
