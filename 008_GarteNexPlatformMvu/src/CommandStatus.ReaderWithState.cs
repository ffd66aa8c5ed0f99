using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static partial class CommandStatus
{
    internal sealed partial class ReaderWithState<TInputValue, TViewInquiry, TViewAccumulator, TSelectedViewError, TSubmitDataAccumulator, TSubmitDataError, TViewError>
    {
        /// <summary>
        /// Runs the view selected from the completed value. While that view cannot be shown yet,
        /// for example because the entity has not caught up with the command, its error is not
        /// passed on: the command still counts as submitted with its request. The output of the
        /// selected view is kept either way.
        /// </summary>
        public override Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>> Invoke(TViewInquiry viewInquiry)
        {
            var written = reader.Reader.Invoke(viewInquiry);
            var commandStatus = written.Value.IsOk
                ? written.Value.ResultValue
                : CommandStatus<TSubmitDataAccumulator, TSubmitDataError>.NewSubmit(new SubmitCommandStatus<TSubmitDataAccumulator>(commandState.Request));
            return new Writer<TViewAccumulator, FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>>(
                FSharpResult<CommandStatus<TSubmitDataAccumulator, TSubmitDataError>, TViewError>.NewOk(commandStatus),
                written.Output);
        }
    }
}
