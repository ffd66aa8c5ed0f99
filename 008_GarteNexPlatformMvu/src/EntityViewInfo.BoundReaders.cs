/*
 * Threads reader steps over one environment and collects their output through a writer. Each
 * Invoke runs its inner reader on the environment and passes the resulting writer to Bound. Bound
 * either stops at an error or hands the value to the next step. That step is a resolver or handler
 * built from the same environment (also given expectedVersion for the versioned readers), or a
 * second reader for the pair types. The output of every step that ran is appended in the order the
 * steps ran, so an error still keeps whatever earlier steps wrote.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static partial class EntityViewInfo
{
    /// <summary>
    /// Runs the next step on the value of a step that succeeded and appends its output after the
    /// output already written. An error skips the next step and keeps the output written so far.
    /// </summary>
    private static Writer<TOutput, FSharpResult<TResult, TError>> Bound<TOutput, TError, TValue, TResult>(
        Writer<TOutput, FSharpResult<TValue, TError>> written,
        Func<TValue, Writer<TOutput, FSharpResult<TResult, TError>>> binder)
        where TOutput : IMonoid<TOutput>
    {
        // On an error the binder is never called, so no later step runs or writes output. Example:
        // a first step that wrote output A and failed with E yields Error E with output A.
        if (written.Value.IsError)
        {
            // The error is wrapped anew because the success type changes from TValue to TResult.
            // The error value itself is passed on unchanged.
            return new Writer<TOutput, FSharpResult<TResult, TError>>(FSharpResult<TResult, TError>.NewError(written.Value.ErrorValue), written.Output);
        }
        // The binder receives the unwrapped success value; this is the only path on which the next
        // step runs.
        var next = binder(written.Value.ResultValue);
        // The earlier output goes on the left of Append, so for an output that keeps order, A then
        // B gives A followed by B. The next step's value is taken as it is, whether success or
        // error.
        return new Writer<TOutput, FSharpResult<TResult, TError>>(next.Value, TOutput.Append(written.Output, next.Output));
    }

    internal sealed partial class ReaderWrapper<TEnvironment, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult>
    {
        /// <summary>
        /// Reads the entity info, then resolves it into its value or a view error.
        /// </summary>
        public override Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Invoke(TEnvironment environment) =>
            Bound(reader.Reader.Invoke(environment), entityInfo =>
                new StampedEntityResolver<TEnvironment, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult>(environment).Invoke(entityInfo));
    }

    internal sealed partial class ViewReaderWrapper<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult>
    {
        /// <summary>
        /// Same flow as ReaderWrapper, with ViewOutput as the output. The resolver is created on
        /// each call from this environment, so reading and resolving see the same environment.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Invoke(TEnvironment environment) =>
            Bound(reader.Reader.Invoke(environment), entityInfo =>
                new StampedViewResolver<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult>(environment).Invoke(entityInfo));
    }

    internal sealed partial class ReaderPair<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult>
    {
        /// <summary>
        /// Runs the first reader, then the second on the same environment; the value is the second
        /// one's and both outputs are kept.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Invoke(TEnvironment environment) =>
            Bound(FirstReader.Reader.Invoke(environment), _ => SecondReader.Reader.Invoke(environment));
    }

    internal sealed partial class VersionCheckReader<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue>
    {
        /// <summary>
        /// Reads the versioned value, then checks its version against expectedVersion.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment environment) =>
            Bound(reader.Reader.Invoke(environment), item =>
                new VersionCheckHandler<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue>(expectedVersion, output, environment).Invoke(item));
    }

    internal sealed partial class VersionedReaderPair<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue>
    {
        /// <summary>
        /// The first reader's value is dropped; only whether it succeeded and what it wrote matter.
        /// If it fails, SecondReader is never invoked, and the result is the first reader's error
        /// with its output.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment environment) =>
            Bound(FirstReader.Reader.Invoke(environment), _ => SecondReader.Reader.Invoke(environment));
    }

    internal sealed partial class UnitReaderPair<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected>
    {
        /// <summary>
        /// Works as the versioned pair does, but the result carries Unit. Both readers get the same
        /// environment, and the first always runs before the second.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment environment) =>
            Bound(FirstReader.Reader.Invoke(environment), _ => SecondReader.Reader.Invoke(environment));
    }

    internal sealed partial class VersionedEntityReader<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TEntityStatusId, TValue>
    {
        /// <summary>
        /// Reads the entity paired with its saved output, then resolves it against expectedVersion.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment environment) =>
            Bound(reader.Reader.Invoke(environment), entityAndOutput =>
                new VersionedStampResolver<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TEntityStatusId, TValue>(expectedVersion, environment).Invoke(entityAndOutput));
    }
}
