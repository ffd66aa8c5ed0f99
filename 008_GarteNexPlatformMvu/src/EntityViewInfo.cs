/*
 * Turns views that yield an entity's stamped history into views that yield a plain value or a
 * typed view error. A view here is a reader over an environment that returns a writer: a monoid
 * output paired with an F# Result. StampedEntityResolver and StampedViewResolver decide between
 * the last success and the last error by comparing their time stamps, and they return Absent when
 * neither exists. atLeastVersion chains ResultOutputPairer, OutputReader and
 * VersionedEntityReader, so the output written by the inner view travels inside the Ok value and
 * is written again only where VersionedStampResolver or VersionCheckHandler reject. Most of the
 * small nested classes are FSharpFunc subclasses that ignore their argument and return one writer
 * built in advance.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static partial class EntityViewInfo
{
    /// <summary>
    /// Changes a view whose Ok value is an EntityInfo into one whose Ok value is the entity's
    /// result type. The environment, the output monoid and the error type stay the same. Nothing
    /// runs here: it only builds a new ViewInfo around a ReaderWrapper that holds the original
    /// reader, so the inner view runs only when the returned view's reader is invoked.
    /// </summary>
    public static ViewInfo<TEnvironment, TMonoidOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>, TResult> success<TEnvironment,TMonoidOutput,TEntityStatusId,TMetadata,TValue,TSystemEvent, TResult>(ViewInfo<TEnvironment, TMonoidOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>, EntityInfo<TEntityStatusId,TResult>> entityViewInfo)
        where TMonoidOutput:IMonoid<TMonoidOutput>
    {
        // Only the inner reader is kept; the ViewInfo shell around it is dropped, and the wrapper
        // stores the reader itself.
        Reader<TEnvironment, Writer<TMonoidOutput, FSharpResult<EntityInfo<TEntityStatusId, TResult>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>> reader = entityViewInfo.it;
        // The Ok type narrows from EntityInfo<TEntityStatusId,TResult> to TResult while the error
        // type is unchanged. Whatever runs inside the wrapper must therefore reduce an entity
        // history to either a bare value or one of the ViewError cases over EntityStatusView.
        return new ViewInfo<TEnvironment, TMonoidOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>, TResult>(
            new Reader<TEnvironment, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>(
                new ReaderWrapper<TEnvironment, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult>(reader)));
    }
    
    
    /// <summary>
    /// Same shape as success, but the written output is fixed to ViewOutput, and the monoid
    /// constraint moves to its metadata parameter. The output's TSystemEvent and the error's
    /// TErrorSystemEvent are separate type parameters, so the events written to the output and the
    /// event type inside an error may differ.
    /// </summary>
    public static ViewInfo<TEnvironment, ViewOutput<TSessionId,TSystemEvent, TMonoidMetadata>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>, TResult> anySuccess<TEnvironment,TSessionId,TSystemEvent, TMonoidMetadata,TEntityStatusId,TMetadata,TValue,TErrorSystemEvent, TResult>(ViewInfo<TEnvironment,ViewOutput< TSessionId,TSystemEvent,TMonoidMetadata>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>, EntityInfo<TEntityStatusId,TResult>> entityViewInfo)
        where TMonoidMetadata:IMonoid<TMonoidMetadata>
    {
        // As in success, the ViewInfo is unwrapped and only its reader goes into the wrapper.
        Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<EntityInfo<TEntityStatusId, TResult>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>> reader = entityViewInfo.it;
        // Wraps the reader in ViewReaderWrapper, which is the ViewOutput-typed counterpart of
        // ReaderWrapper and keeps the same narrowing of the Ok type from EntityInfo to TResult.
        return new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>, TResult>(
            new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>(
                new ViewReaderWrapper<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult>(reader)));
    }
    
    
    /// <summary>
    /// Builds a view whose Ok value is the entity's latest Versioned value, checked against
    /// expectedVersion. The three layers below are composed here and run only when the returned
    /// reader is invoked. The error type's last slot is Unit, and the rejecting paths in this file
    /// produce NotSupported carrying the unit value.
    /// </summary>
    public static ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Versioned<TVersion, TValue>> atLeastVersion<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TEntityStatusId, TValue>
        (TVersion expectedVersion, ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>> entityViewInfo)
        where TMonoidMetadata:IMonoid<TMonoidMetadata>
    {
        // The input view's reader; its Ok value is an EntityInfo whose stamped results are
        // Versioned values.
        Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> reader = entityViewInfo.it;
        // First step: ResultOutputPairer runs the inner view and, on Ok, puts the output it wrote
        // next to the EntityInfo in a tuple. The writer's own output passes through unchanged, so
        // on success the same output exists twice until the next step clears one copy.
        var listened = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, (EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>)>(
            new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                new ResultOutputPairer<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TEntityStatusId, TValue>(reader)));
        // Second step: on success the output is cleared from the writer, so the copy carried in the
        // value is now the only one. The later steps re-emit it just on the rejecting branches.
        var silenced = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, (EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>)>(
            new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                new OutputReader<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TEntityStatusId, TValue>(listened.it)));
        // Third step: VersionedEntityReader stores expectedVersion together with the silenced
        // reader. The outer Ok type narrows from the (EntityInfo, ViewOutput) tuple to
        // Versioned<TVersion,TValue>, so that reader must reduce the pair to a single version
        // value or to an error.
        return new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Versioned<TVersion, TValue>>(
            new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                new VersionedEntityReader<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TEntityStatusId, TValue>(expectedVersion, silenced.it)));
    }


    /// <summary>
    /// Function that ignores its argument and returns a writer built in advance.
    /// StampedEntityResolver uses it when the last success is strictly newer than the last error.
    /// The stored writer then carries Ok with the success value and an empty output.
    /// </summary>
    internal sealed class OkWriter<TInput, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult> : FSharpFunc<TInput, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>
        where TMonoidOutput : IMonoid<TMonoidOutput>
    {
        /// <summary>
        /// Writer returned by Invoke. It is a public field, so Invoke returns whatever it holds at
        /// call time.
        /// </summary>
        public Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Writer;

        /// <summary>
        /// Stores the prebuilt writer; no work happens until Invoke.
        /// </summary>
        internal OkWriter(Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// The input is discarded. At every use in this file TInput is the environment type, so the
        /// result does not depend on the environment.
        /// </summary>
        public override Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Invoke(TInput _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Same constant-writer shape as OkWriter. StampedEntityResolver uses it when both stamps exist
    /// and the error is not older than the success. The stored writer then holds Error(Failed)
    /// built from the error stamp, with an empty output.
    /// </summary>
    internal sealed class StaleFailureWriter<TInput, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult> : FSharpFunc<TInput, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>
        where TMonoidOutput : IMonoid<TMonoidOutput>
    {
        /// <summary>
        /// Prebuilt failure writer handed back on each Invoke.
        /// </summary>
        public Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke will return.
        /// </summary>
        internal StaleFailureWriter(Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Ignores the environment and returns the stored failure writer.
        /// </summary>
        public override Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Invoke(TInput _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Constant writer that StampedEntityResolver uses when a success exists and no error was ever
    /// stamped. It holds the same Ok writer as OkWriter, because no time comparison is needed in
    /// that case.
    /// </summary>
    internal sealed class FreshOkWriter<TInput, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult> : FSharpFunc<TInput, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>
        where TMonoidOutput : IMonoid<TMonoidOutput>
    {
        /// <summary>
        /// Prebuilt Ok writer with an empty output.
        /// </summary>
        public Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal FreshOkWriter(Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Returns the stored writer and ignores the argument.
        /// </summary>
        public override Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Invoke(TInput _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Constant writer for the case where only an error stamp exists. It holds Error(Failed)
    /// carrying the entity status and the error's status id, with an empty output.
    /// </summary>
    internal sealed class FailureWriter<TInput, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult> : FSharpFunc<TInput, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>
        where TMonoidOutput : IMonoid<TMonoidOutput>
    {
        /// <summary>
        /// Prebuilt failure writer returned by Invoke.
        /// </summary>
        public Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal FailureWriter(Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// The environment argument is unused.
        /// </summary>
        public override Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Invoke(TInput _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Constant writer for an entity that has neither a success nor an error stamp. It holds
    /// Error(Absent) built from the entity status, with an empty output.
    /// </summary>
    internal sealed class AbsentWriter<TInput, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult> : FSharpFunc<TInput, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>
        where TMonoidOutput : IMonoid<TMonoidOutput>
    {
        /// <summary>
        /// Prebuilt Absent writer returned by Invoke.
        /// </summary>
        public Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal AbsentWriter(Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Returns the stored Absent writer whatever the argument is.
        /// </summary>
        public override Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Invoke(TInput _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Reduces one EntityInfo to a Result by comparing the stamps of LastOk and LastError. If a
    /// success is strictly newer than the error, or no error exists, the result is Ok. If an error
    /// exists and is not older than the success, or only an error exists, the result is Failed. If
    /// neither exists, the result is Absent. Every branch writes the monoid's empty output, so this
    /// step adds nothing to the log.
    /// </summary>
    internal sealed class StampedEntityResolver<TEnvironment, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult> : FSharpFunc<EntityInfo<TEntityStatusId, TResult>, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>
        where TMonoidOutput : IMonoid<TMonoidOutput>
    {
        /// <summary>
        /// Environment captured at construction. It is handed to the chosen view's reader at the
        /// end of Invoke; the writer classes chosen here ignore it.
        /// </summary>
        public TEnvironment environment;

        /// <summary>
        /// Stores the environment that Invoke uses once at the end.
        /// </summary>
        internal StampedEntityResolver(TEnvironment environment)
        {
            this.environment = environment;
        }

        /// <summary>
        /// Picks one constant view for the entity, then runs it at once, so the caller receives a
        /// finished writer rather than a view.
        /// </summary>
        public override Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>> Invoke(EntityInfo<TEntityStatusId, TResult> entityInfo)
        {
            // Latest success with its time stamp, as a value option that may be empty.
            FSharpValueOption<Stamp<TResult>> result = entityInfo.LastOk;
            // Latest error with its time stamp, as a value option; the stamp's item is a status
            // id.
            FSharpValueOption<Stamp<TEntityStatusId>> status = entityInfo.LastError;
            // Assigned on exactly one of the four branches below and run once at the end.
            ViewInfo<TEnvironment, TMonoidOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>, TResult> view;
            // A success exists, so the result is Ok unless an error stamp is at the same time or
            // later.
            if (result.IsSome)
            {
                // The stamp holds both the time used for the comparison and the value returned on
                // Ok.
                Stamp<TResult> resultStamp = result.Item;
                // The Ok writer is built before the error check because both the strictly-newer
                // branch and the no-error branch return it.
                var ok = new Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>(
                    FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>.NewOk(resultStamp.Item), Monoid.Empty<TMonoidOutput>());
                // Both stamps exist, so their times decide the result.
                if (status.IsSome)
                {
                    // The error stamp supplies both the time compared below and the status id
                    // placed in Failed.
                    Stamp<TEntityStatusId> statusStamp = status.Item;
                    // Strict comparison: equal times resolve to failure. For example, a success
                    // stamped 11 and an error stamped 10 give Ok; a success and an error both
                    // stamped 10 give Failed with the error's status id.
                    if (resultStamp.Time > statusStamp.Time)
                    {
                        // The success is newer, so the stored Ok value is returned and the older
                        // error is ignored.
                        view = new ViewInfo<TEnvironment, TMonoidOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>, TResult>(
                            new Reader<TEnvironment, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>(
                                new OkWriter<TEnvironment, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult>(ok)));
                    }
                    else
                    {
                        // Failed pairs the entity's overall Status with the status id from the
                        // error stamp; the stamp's time is not carried into the error.
                        var error = ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>.NewFailed(new EntityStatusView<TEntityStatusId>(entityInfo.Status, statusStamp.Item));
                        // The error result is written with an empty output, the same as the Ok
                        // branches.
                        var failed = new Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>(
                            FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>.NewError(error), Monoid.Empty<TMonoidOutput>());
                        // Wraps the failure in StaleFailureWriter, which returns it whatever the
                        // environment.
                        view = new ViewInfo<TEnvironment, TMonoidOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>, TResult>(
                            new Reader<TEnvironment, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>(
                                new StaleFailureWriter<TEnvironment, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult>(failed)));
                    }
                }
                else
                {
                    // No error was ever stamped, so the success is returned without any time
                    // comparison.
                    view = new ViewInfo<TEnvironment, TMonoidOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>, TResult>(
                        new Reader<TEnvironment, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>(
                            new FreshOkWriter<TEnvironment, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult>(ok)));
                }
            }
            else if (status.IsSome)
            {
                // Only an error exists: the result is the same Failed shape as the stale case.
                // status.Item.Item is the status id inside the error stamp.
                var error = ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>.NewFailed(new EntityStatusView<TEntityStatusId>(entityInfo.Status, status.Item.Item));
                // Failure writer with an empty output.
                var failed = new Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>(
                    FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>.NewError(error), Monoid.Empty<TMonoidOutput>());
                // Wraps the failure in FailureWriter, which returns it for any environment.
                view = new ViewInfo<TEnvironment, TMonoidOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>, TResult>(
                    new Reader<TEnvironment, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>(
                        new FailureWriter<TEnvironment, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult>(failed)));
            }
            else
            {
                // Neither stamp exists, so Absent is returned with the entity Status. The second
                // slot is typed Unit, and null is the .NET form of the F# unit value.
                var error = ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>.NewAbsent(new EntityStatusView<Unit>(entityInfo.Status, null));
                // Absent is carried as Error with an empty output.
                var absent = new Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>(
                    FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>.NewError(error), Monoid.Empty<TMonoidOutput>());
                // Wraps the Absent writer in AbsentWriter.
                view = new ViewInfo<TEnvironment, TMonoidOutput, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>, TResult>(
                    new Reader<TEnvironment, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>(
                        new AbsentWriter<TEnvironment, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult>(absent)));
            }
            // Runs the chosen view with the captured environment and returns its writer directly.
            return view.it.Reader.Invoke(environment);
        }
    }

    internal sealed partial class ReaderWrapper<TEnvironment, TMonoidOutput, TEntityStatusId, TMetadata, TValue, TSystemEvent, TResult> : FSharpFunc<TEnvironment, Writer<TMonoidOutput, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>>
        where TMonoidOutput : IMonoid<TMonoidOutput>
    {
        /// <summary>
        /// Reader of the view passed to success. Its Ok value is still the unreduced EntityInfo.
        /// </summary>
        public Reader<TEnvironment, Writer<TMonoidOutput, FSharpResult<EntityInfo<TEntityStatusId, TResult>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>> reader;

        /// <summary>
        /// Stores the inner reader; nothing runs at construction.
        /// </summary>
        internal ReaderWrapper(Reader<TEnvironment, Writer<TMonoidOutput, FSharpResult<EntityInfo<TEntityStatusId, TResult>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TSystemEvent>>>> reader)
        {
            this.reader = reader;
        }
    }

    /// <summary>
    /// Constant writer in the ViewOutput world. StampedViewResolver uses it for the Ok view when
    /// both stamps exist. That view is the whole result when the success is newer, and the second
    /// half of a ReaderPair otherwise.
    /// </summary>
    internal sealed class ViewOutputWriter<TInput, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult> : FSharpFunc<TInput, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Prebuilt Ok writer with an empty ViewOutput.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal ViewOutputWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Ignores the argument and returns the stored writer.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Invoke(TInput _)
        {
            // The same writer is returned to every caller.
            return Writer;
        }
    }

    /// <summary>
    /// Constant writer whose Ok type is Unit. StampedViewResolver uses it for the step that writes
    /// the flagged ViewOutput before the Ok view.
    /// </summary>
    internal sealed class UnitResultWriter<TInput, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent> : FSharpFunc<TInput, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Holds Ok with the unit value, plus the flagged output that the step contributes.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal UnitResultWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Discards the environment and returns the flag-writing writer.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Invoke(TInput _)
        {
            return Writer;
        }
    }

    internal sealed partial class ReaderPair<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Unit-result step held first. In StampedViewResolver this is the reader that writes the
        /// flagged output.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>> FirstReader;
        /// <summary>
        /// Step held second, whose TResult is the pair's own Ok type. In StampedViewResolver this
        /// is the Ok view built from the last success.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>> SecondReader;

        /// <summary>
        /// Stores both readers in the order given; nothing runs at construction.
        /// </summary>
        internal ReaderPair(Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>> firstReader, Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>> secondReader)
        {
            FirstReader = firstReader;
            SecondReader = secondReader;
        }
    }

    /// <summary>
    /// Constant writer that StampedViewResolver uses when a success exists and no error was
    /// stamped. It holds Ok with the value and an empty ViewOutput.
    /// </summary>
    internal sealed class ViewOkWriter<TInput, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult> : FSharpFunc<TInput, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Prebuilt Ok writer returned by Invoke.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal ViewOkWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Returns the stored writer for any argument.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Invoke(TInput _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Constant writer for the case where only an error stamp exists in the ViewOutput resolver. It
    /// holds Error(Failed) with an empty ViewOutput.
    /// </summary>
    internal sealed class ViewErrorWriter<TInput, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult> : FSharpFunc<TInput, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Prebuilt failure writer returned by Invoke.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal ViewErrorWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// The argument is unused; the stored failure is returned.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Invoke(TInput _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Constant writer that StampedViewResolver uses when neither stamp exists. It holds
    /// Error(Absent) with an empty ViewOutput.
    /// </summary>
    internal sealed class ViewAbsentWriter<TInput, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult> : FSharpFunc<TInput, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Prebuilt Absent writer returned by Invoke.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal ViewAbsentWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Returns the stored Absent writer whatever the argument is.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Invoke(TInput _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// ViewOutput counterpart of StampedEntityResolver. The four cases are split the same way, but
    /// the case where both stamps exist and the error is not older does not fail. There, the Ok
    /// value from the last success is kept and paired after a step that writes a ViewOutput flagged
    /// true. The other branches match the first resolver, each with an empty ViewOutput.
    /// </summary>
    internal sealed class StampedViewResolver<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult> : FSharpFunc<EntityInfo<TEntityStatusId, TResult>, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Captured environment; it is passed to the chosen view's reader once, at the end of
        /// Invoke.
        /// </summary>
        public TEnvironment environment;

        /// <summary>
        /// Stores the environment used by Invoke.
        /// </summary>
        internal StampedViewResolver(TEnvironment environment)
        {
            this.environment = environment;
        }

        /// <summary>
        /// Chooses one view for the entity and runs it immediately with the captured environment.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>> Invoke(EntityInfo<TEntityStatusId, TResult> entityInfo)
        {
            // Latest success with its time stamp, possibly empty.
            FSharpValueOption<Stamp<TResult>> result = entityInfo.LastOk;
            // Latest error with its time stamp, possibly empty.
            FSharpValueOption<Stamp<TEntityStatusId>> status = entityInfo.LastError;
            // Set by exactly one branch and run once at the end.
            ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>, TResult> view;
            // A success exists, so every result in this branch carries its value as Ok.
            if (result.IsSome)
            {
                // Supplies the value for Ok and the time for the comparison.
                Stamp<TResult> resultStamp = result.Item;
                // Ok writer with an empty ViewOutput, shared by all three success outcomes.
                var ok = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>(
                    FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>.NewOk(resultStamp.Item), Monoid.Empty<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>>());
                // Both stamps exist; the time comparison below only decides whether the flag step
                // is added.
                if (status.IsSome)
                {
                    // Only the error stamp's time is used here; its status id does not appear in
                    // any result on this branch.
                    Stamp<TEntityStatusId> statusStamp = status.Item;
                    // The Ok view is built before the comparison because both outcomes below use
                    // it.
                    var okView = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>, TResult>(
                        new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>(
                            new ViewOutputWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult>(ok)));
                    // Strict comparison, as in the first resolver. For example, success 11 and
                    // error 10 give the plain Ok view; success 10 and error 10 give the ReaderPair
                    // with the flag step.
                    if (resultStamp.Time > statusStamp.Time)
                    {
                        // The success is newer, so nothing extra is written.
                        view = okView;
                    }
                    else
                    {
                        // The flag is the only field set here. The expiration, targets, redirect and
                        // value are taken from the empty output, so only the OrBool value of true
                        // is added.
                        ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata> empty = Monoid.Empty<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>>();
                        // Copies every other field from the empty output, so that field alone
                        // differs from empty.
                        var flagged = new ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>(empty.Expiration, empty.EntityTargets, OrBool.NewOrBool(true), empty.RedirectLocation, empty.Value);
                        // Writer with the unit value, represented as null, and the flagged output
                        // as its log.
                        var told = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, Unit>(null, flagged);
                        // Lifts the plain writer into the Result-carrying shape as Ok(unit),
                        // keeping the flagged output, so it matches the ReaderPair's first slot.
                        var tellResult = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>(
                            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>.NewOk(told.Value), told.Output);
                        // Wraps the flag step as a view through UnitResultWriter, which ignores
                        // the environment.
                        var tell = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>, Unit>(
                            new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>(
                                new UnitResultWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent>(tellResult)));
                        // Holds the flag step first and the Ok view second. The pair's Ok type is
                        // TResult, taken from the second view.
                        view = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>, TResult>(
                            new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>(
                                new ReaderPair<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult>(tell.it, okView.it)));
                    }
                }
                else
                {
                    // No error was ever stamped: the success is returned with no flag.
                    view = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>, TResult>(
                        new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>(
                            new ViewOkWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult>(ok)));
                }
            }
            else if (status.IsSome)
            {
                // Only an error exists: Failed carries the entity Status and the status id from
                // the error stamp.
                var error = ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>.NewFailed(new EntityStatusView<TEntityStatusId>(entityInfo.Status, status.Item.Item));
                // Failure writer with an empty ViewOutput.
                var failed = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>(
                    FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>.NewError(error), Monoid.Empty<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>>());
                // Wraps the failure in ViewErrorWriter.
                view = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>, TResult>(
                    new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>(
                        new ViewErrorWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult>(failed)));
            }
            else
            {
                // Neither stamp exists: Absent with the entity Status; the Unit slot gets null,
                // the .NET form of the F# unit value.
                var error = ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>.NewAbsent(new EntityStatusView<Unit>(entityInfo.Status, null));
                // Absent carried as Error with an empty ViewOutput.
                var absent = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>(
                    FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>.NewError(error), Monoid.Empty<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>>());
                // Wraps the Absent writer in ViewAbsentWriter.
                view = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>, TResult>(
                    new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>(
                        new ViewAbsentWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult>(absent)));
            }
            // Runs the chosen view with the captured environment and returns its writer.
            return view.it.Reader.Invoke(environment);
        }
    }

    internal sealed partial class ViewReaderWrapper<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatusId, TMetadata, TValue, TErrorSystemEvent, TResult> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<TResult, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Reader of the view passed to anySuccess; its Ok value is still the EntityInfo.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<EntityInfo<TEntityStatusId, TResult>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>> reader;

        /// <summary>
        /// Stores the inner reader; nothing runs at construction.
        /// </summary>
        internal ViewReaderWrapper(Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<EntityInfo<TEntityStatusId, TResult>, ViewError<EntityStatusView<Unit>, EntityStatusView<TEntityStatusId>, TMetadata, TValue, TErrorSystemEvent>>>> reader)
        {
            this.reader = reader;
        }
    }

    /// <summary>
    /// First layer of atLeastVersion. It runs the inner view and copies the output that view wrote
    /// into the Ok value, next to the EntityInfo. Errors pass through unpaired, and in both cases
    /// the writer's output is the inner output unchanged.
    /// </summary>
    internal sealed class ResultOutputPairer<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TEntityStatusId, TValue> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Reader of the view given to atLeastVersion.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> InnerReader;

        /// <summary>
        /// Stores the inner reader; Invoke runs it.
        /// </summary>
        internal ResultOutputPairer(Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> innerReader)
        {
            InnerReader = innerReader;
        }

        /// <summary>
        /// For example, if the inner view returns Ok(e) with output O, the result is Ok((e, O))
        /// with output O. If it returns Error(x) with output O, the result is Error(x) with output
        /// O.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment environment)
        {
            // Runs the inner view once; both the value and the output below come from this one
            // call.
            var written = InnerReader.Reader.Invoke(environment);
            // Output written by the inner view.
            ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata> output = written.Output;
            // Mirrors a listen: the value becomes the pair of the inner result and the output, and
            // the output stays in the writer.
            var listened = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, (FSharpResult<EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>)>(
                (written.Value, output), output);
            // The inner Result, taken back out of the listened pair.
            var value = listened.Value.Item1;
            // Reassigns the same output that was read above, now taken from the pair.
            output = listened.Value.Item2;
            // Assigned on one of the two branches below.
            FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>> paired;
            // An error is re-wrapped only to change the Ok type; the output is not attached to it.
            if (value.IsError)
            {
                // Keeps the inner error value as it is.
                paired = FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>.NewError(value.ErrorValue);
            }
            else
            {
                // On success the EntityInfo and the output are tupled, so later steps can still
                // reach this output after OutputReader clears it from the writer.
                paired = FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>.NewOk((value.ResultValue, output));
            }
            // The writer's output is the listened output, which is the inner output in both
            // branches.
            return new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>(paired, listened.Output);
        }
    }

    /// <summary>
    /// Keeps the inner value and, on Ok, swaps the written output for the empty one. This works
    /// only because ResultOutputPairer has already copied the output into the Ok value; an error
    /// keeps its written output.
    /// </summary>
    internal sealed class OutputReader<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TEntityStatusId, TValue> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Reader whose Ok value already carries the output as a tuple; in atLeastVersion this is
        /// the ResultOutputPairer layer.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> InnerReader;

        /// <summary>
        /// Stores the inner reader; Invoke runs it.
        /// </summary>
        internal OutputReader(Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> innerReader)
        {
            InnerReader = innerReader;
        }

        /// <summary>
        /// For example, Ok((e, O)) written with O comes back as Ok((e, O)) written with empty
        /// output. Error(x) written with O comes back unchanged.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment environment)
        {
            // Runs the inner layer once per call.
            var written = InnerReader.Reader.Invoke(environment);
            // The value passes through untouched; only the output is chosen by IsError.
            return new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>(
                written.Value, written.Value.IsError ? written.Output : Monoid.Empty<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>>());
        }
    }

    /// <summary>
    /// Constant writer that VersionedStampResolver uses when LastOk has a value. It holds Ok with
    /// that Versioned value and an empty ViewOutput.
    /// </summary>
    internal sealed class VersionedOkWriter<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Prebuilt Ok writer returned by Invoke.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal VersionedOkWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Ignores the environment and returns the stored writer.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Constant writer with a Unit result. In VersionedStampResolver it holds Ok(unit) with the
    /// captured output, and it forms the first half of the pair used when no success exists.
    /// </summary>
    internal sealed class UnitErrorWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Holds Ok(unit) together with the output that is to be written again.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal UnitErrorWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Returns the stored writer for any argument.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Constant writer that VersionedStampResolver uses when no success exists. It holds
    /// Error(NotSupported) with an empty ViewOutput.
    /// </summary>
    internal sealed class VersionedErrorWriter<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Prebuilt NotSupported writer returned by Invoke.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal VersionedErrorWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// The environment is unused; the stored error is returned.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment _)
        {
            return Writer;
        }
    }

    internal sealed partial class VersionedReaderPair<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Unit-result step held first. In VersionedStampResolver it writes the captured output
        /// again.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> FirstReader;
        /// <summary>
        /// Step held second, typed with the Versioned Ok value. In VersionedStampResolver it is the
        /// NotSupported failure.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> SecondReader;

        /// <summary>
        /// Stores both readers in the order given; nothing runs at construction.
        /// </summary>
        internal VersionedReaderPair(Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> firstReader, Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> secondReader)
        {
            FirstReader = firstReader;
            SecondReader = secondReader;
        }
    }

    /// <summary>
    /// Constant writer that VersionCheckHandler uses when the version passes. It holds Ok(unit)
    /// with an empty ViewOutput, so a passing check writes nothing.
    /// </summary>
    internal sealed class UnitOkWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Prebuilt Ok(unit) writer returned by Invoke.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal UnitOkWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Returns the stored writer regardless of the environment.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Constant writer that VersionCheckHandler uses when the version is too low. It holds Ok(unit)
    /// with the output captured in the handler, so that output is written again before the
    /// rejection.
    /// </summary>
    internal sealed class OkReplayWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Holds Ok(unit) and the captured output.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal OkReplayWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Returns the stored replay writer for any argument.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment _)
        {
            return Writer;
        }
    }

    /// <summary>
    /// Constant writer for the failed version check. It holds Error(NotSupported) with an empty
    /// ViewOutput.
    /// </summary>
    internal sealed class NotSupportedWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Prebuilt NotSupported writer returned by Invoke.
        /// </summary>
        public Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Writer;

        /// <summary>
        /// Stores the writer that Invoke returns.
        /// </summary>
        internal NotSupportedWriter(Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Ignores the environment and returns the stored error.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment _)
        {
            return Writer;
        }
    }

    internal sealed partial class UnitReaderPair<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// First Unit step. In VersionCheckHandler this is the replay of the captured output.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> FirstReader;
        /// <summary>
        /// Second Unit step. In VersionCheckHandler this is the NotSupported failure.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> SecondReader;

        /// <summary>
        /// Stores both readers in the order given; nothing runs at construction.
        /// </summary>
        internal UnitReaderPair(Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> firstReader, Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> secondReader)
        {
            FirstReader = firstReader;
            SecondReader = secondReader;
        }
    }

    /// <summary>
    /// F# function from unit to a fixed Versioned value. VersionedMapper passes it to
    /// ResultModule.Map, so an Ok(unit) result becomes Ok of this value.
    /// </summary>
    internal sealed class VersionedConstant<TVersion, TValue> : FSharpFunc<Unit, Versioned<TVersion, TValue>>
    {
        /// <summary>
        /// Value returned by every Invoke.
        /// </summary>
        public Versioned<TVersion, TValue> item;

        /// <summary>
        /// Stores the value that Invoke returns.
        /// </summary>
        internal VersionedConstant(Versioned<TVersion, TValue> item)
        {
            this.item = item;
        }

        /// <summary>
        /// The unit argument is ignored.
        /// </summary>
        public override Versioned<TVersion, TValue> Invoke(Unit _)
        {
            return item;
        }
    }

    /// <summary>
    /// Runs a Unit-result reader and swaps its Ok(unit) for a fixed Versioned item. Errors and the
    /// written output pass through unchanged, which lets a version check that carries no value
    /// still produce the entity value.
    /// </summary>
    internal sealed class VersionedMapper<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Item placed in the Ok result when the inner step succeeds.
        /// </summary>
        public Versioned<TVersion, TValue> item;
        /// <summary>
        /// Unit-result step to run; in VersionCheckHandler this is the version check.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> InnerReader;

        /// <summary>
        /// Stores the item and the inner reader; nothing runs until Invoke.
        /// </summary>
        internal VersionedMapper(Versioned<TVersion, TValue> item, Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> innerReader)
        {
            this.item = item;
            InnerReader = innerReader;
        }

        /// <summary>
        /// Example: an inner Ok(unit) with empty output gives Ok(item) with empty output. An inner
        /// Error(NotSupported) keeps that error, and item is dropped.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(TEnvironment environment)
        {
            // Runs the inner step once per call.
            var written = InnerReader.Reader.Invoke(environment);
            // Result.map applies VersionedConstant only on Ok; an Error keeps its error value, and
            // the output is copied from the inner writer as it is.
            return new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>(
                ResultModule.Map<Unit, Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>(new VersionedConstant<TVersion, TValue>(item), written.Value),
                written.Output);
        }
    }

    /// <summary>
    /// Checks one Versioned value against the minimum version. If the value's version is at least
    /// expectedVersion, the view yields Ok(item) and writes nothing. Otherwise it writes the
    /// captured output and yields Error(NotSupported). The check result is then mapped back to the
    /// item, so both outcomes share the Versioned Ok type.
    /// </summary>
    internal sealed class VersionCheckHandler<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue> : FSharpFunc<Versioned<TVersion, TValue>, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Lowest version that passes; equal versions pass.
        /// </summary>
        public TVersion expectedVersion;
        /// <summary>
        /// Output written only when the check fails.
        /// </summary>
        public ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata> output;
        /// <summary>
        /// Environment used to run the assembled view at the end of Invoke.
        /// </summary>
        public TEnvironment environment;

        /// <summary>
        /// Stores the three values Invoke needs; nothing runs at construction.
        /// </summary>
        internal VersionCheckHandler(TVersion expectedVersion, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata> output, TEnvironment environment)
        {
            this.expectedVersion = expectedVersion;
            this.output = output;
            this.environment = environment;
        }

        /// <summary>
        /// Builds the check view for this item, maps it to the item, and runs it immediately.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke(Versioned<TVersion, TValue> item)
        {
            // Version compared against expectedVersion.
            TVersion version = item.Version;
            // Unit-result check view, set by one of the two branches below.
            ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Unit> check;
            // Uses F# generic comparison. For example, with expectedVersion 3, versions 3 and 4
            // pass and version 2 fails.
            if (LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<TVersion>(expectedVersion, version))
            {
                // A passing check writes the empty output, so the output captured earlier stays
                // out of the log.
                var ok = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>(
                    FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>.NewOk(null), Monoid.Empty<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>>());
                // Wraps the passing result in UnitOkWriter.
                check = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Unit>(
                    new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                        new UnitOkWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected>(ok)));
            }
            else
            {
                // Failure path: a tell of the captured output, with the unit value as null.
                var told = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, Unit>(null, output);
                // Lifts the tell into the Result shape as Ok(unit), keeping the captured output.
                var replayed = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>(
                    FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>.NewOk(told.Value), told.Output);
                // Replay step that will come first in the pair below.
                var replay = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Unit>(
                    new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                        new OkReplayWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected>(replayed)));
                // NotSupported carries the unit value, written as null.
                var error = ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>.NewNotSupported(null);
                // The error itself writes an empty output; on this path the replay step is the
                // only one that carries the captured output.
                var rejected = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>(
                    FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>.NewError(error), Monoid.Empty<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>>());
                // Failure step that will come second in the pair.
                var notSupported = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Unit>(
                    new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                        new NotSupportedWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected>(rejected)));
                // Holds the replay first and the rejection second.
                check = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Unit>(
                    new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                        new UnitReaderPair<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected>(replay.it, notSupported.it)));
            }
            // Maps the check's Unit result to this item, so a passing check yields Ok(item) and a
            // failing one keeps its error.
            var mapped = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Versioned<TVersion, TValue>>(
                new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                    new VersionedMapper<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue>(item, check.it)));
            // Runs the mapped view with the stored environment and returns its writer.
            return mapped.it.Reader.Invoke(environment);
        }
    }

    internal sealed partial class VersionCheckReader<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Minimum version held for the check.
        /// </summary>
        public TVersion expectedVersion;
        /// <summary>
        /// Output captured from the inner view, held here alongside the reader.
        /// </summary>
        public ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata> output;
        /// <summary>
        /// Reader built by VersionedStampResolver: the Ok view, or the pair of a tell step and
        /// NotSupported.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> reader;

        /// <summary>
        /// Stores the three parts; nothing runs at construction.
        /// </summary>
        internal VersionCheckReader(TVersion expectedVersion, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata> output, Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> reader)
        {
            this.expectedVersion = expectedVersion;
            this.output = output;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Reduces the (EntityInfo, output) tuple, the shape ResultOutputPairer produces, to the latest
    /// Versioned value. Only LastOk is read: LastError and Status play no part, so any entity
    /// without a stamped success gets NotSupported. The result is then wrapped with expectedVersion
    /// and the output in a VersionCheckReader.
    /// </summary>
    internal sealed class VersionedStampResolver<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TEntityStatusId, TValue> : FSharpFunc<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Minimum version passed on to VersionCheckReader; it is not compared here.
        /// </summary>
        public TVersion expectedVersion;
        /// <summary>
        /// Environment used to run the final view.
        /// </summary>
        public TEnvironment environment;

        /// <summary>
        /// Stores the version and the environment; Invoke does the work.
        /// </summary>
        internal VersionedStampResolver(TVersion expectedVersion, TEnvironment environment)
        {
            this.expectedVersion = expectedVersion;
            this.environment = environment;
        }

        /// <summary>
        /// Takes the pair whose output was cleared from the writer, so the copy in the tuple is the
        /// one used on the rejecting path.
        /// </summary>
        public override Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>> Invoke((EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>) entityAndOutput)
        {
            // Output that the inner view wrote, carried through the Ok value.
            ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata> output = entityAndOutput.Item2;
            // Entity history; only its last success is read.
            EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>> entityInfo = entityAndOutput.Item1;
            // Latest success with its stamp; the stamp time is not used in this resolver.
            FSharpValueOption<Stamp<Versioned<TVersion, TValue>>> result = entityInfo.LastOk;
            // Set by one of the two branches, then wrapped in the version check.
            ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Versioned<TVersion, TValue>> view;
            // A success exists, so its value goes on to the version check.
            if (result.IsSome)
            {
                // Ok with the stamped Versioned value and an empty output; the captured output is
                // not written on this path.
                var ok = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>(
                    FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>.NewOk(result.Item.Item), Monoid.Empty<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>>());
                // Wraps the Ok writer in VersionedOkWriter.
                view = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Versioned<TVersion, TValue>>(
                    new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                        new VersionedOkWriter<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue>(ok)));
            }
            else
            {
                // No success: a tell of the captured output, so the inner view's log is written
                // again before the failure.
                var told = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, Unit>(null, output);
                // Lifts the tell into the Result shape as Ok(unit), keeping the captured output.
                var tellResult = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>(
                    FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>.NewOk(told.Value), told.Output);
                // Wraps the tell in UnitErrorWriter, whose stored result is Ok here despite its
                // name.
                var tell = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Unit>(
                    new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Unit, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                        new UnitErrorWriter<TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected>(tellResult)));
                // The missing success is reported as NotSupported with the unit payload as null.
                var error = ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>.NewNotSupported(null);
                // The rejection itself writes an empty output.
                var rejected = new Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>(
                    FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>.NewError(error), Monoid.Empty<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>>());
                // Failure view typed with the Versioned Ok value so it can fill the pair's second
                // slot.
                var failure = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Versioned<TVersion, TValue>>(
                    new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                        new VersionedErrorWriter<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue>(rejected)));
                // Holds the tell first and the failure second.
                view = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Versioned<TVersion, TValue>>(
                    new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                        new VersionedReaderPair<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue>(tell.it, failure.it)));
            }
            // Combines the chosen view with expectedVersion and the captured output;
            // VersionCheckReader holds all three.
            var checkedView = new ViewInfo<TEnvironment, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>, Versioned<TVersion, TValue>>(
                new Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>(
                    new VersionCheckReader<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TValue>(expectedVersion, output, view.it)));
            // Runs the combined view with the stored environment and returns its writer.
            return checkedView.it.Reader.Invoke(environment);
        }
    }

    internal sealed partial class VersionedEntityReader<TVersion, TEnvironment, TSessionId, TSystemEvent, TMonoidMetadata, TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, TEntityStatusId, TValue> : FSharpFunc<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<Versioned<TVersion, TValue>, ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>>
        where TMonoidMetadata : IMonoid<TMonoidMetadata>
    {
        /// <summary>
        /// Minimum version given to atLeastVersion.
        /// </summary>
        public TVersion expectedVersion;
        /// <summary>
        /// Silenced reader from atLeastVersion: on Ok it carries the entity and the output in the
        /// value, with an empty output in the writer.
        /// </summary>
        public Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> reader;

        /// <summary>
        /// Stores the expected version and the silenced reader; nothing runs at construction.
        /// </summary>
        internal VersionedEntityReader(TVersion expectedVersion, Reader<TEnvironment, Writer<ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>, FSharpResult<(EntityInfo<TEntityStatusId, Versioned<TVersion, TValue>>, ViewOutput<TSessionId, TSystemEvent, TMonoidMetadata>), ViewError<TEntityStatuIdTypeX, TStampStatusIdTypeX, TStampStatusIdPreventedX, TStampStatusIdNotExpected, Unit>>>> reader)
        {
            this.expectedVersion = expectedVersion;
            this.reader = reader;
        }
    }
}
