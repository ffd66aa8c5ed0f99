/*
 * Turns results inside the chat input view pipeline into a send-message command status, using F#
 * function objects so F# combinators can call them. MapToCommandStatus runs a wrapped reader with
 * the view environment. It then maps the Result in the produced writer through a
 * ConstantCommandStatus, so an Ok message state becomes Ok of the stored status while an Error
 * passes through unchanged and the writer output is kept. The ConstantWriter classes ignore the
 * environment and return a writer fixed at construction.
 */
using System;
using Microsoft.FSharp.Core;
using VersionedMessageState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>;
using SendMessageStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Chat.SendMessageCommandRequest, string>;
using UntypedViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

/// <summary>
/// Module View
/// </summary>
public static partial class ViewModule
{
    /// <summary>
    /// Ignores the loaded message state and yields a fixed command status.
    /// </summary>
    [Serializable]
    internal sealed class ConstantCommandStatus : FSharpFunc<VersionedMessageState, SendMessageStatus>
    {
        /// <summary>
        /// Public and not readonly, so it can be replaced after construction; Invoke reads whatever
        /// value the field holds at each call.
        /// </summary>
        public SendMessageStatus status;

        internal ConstantCommandStatus(SendMessageStatus status)
        {
            this.status = status;
        }

        /// <summary>
        /// The argument is never read, so null or any version of the message state gives the same
        /// status; under ResultModule.Map this runs only on the Ok branch.
        /// </summary>
        public override SendMessageStatus Invoke(VersionedMessageState _)
        {
            return status;
        }
    }

    /// <summary>
    /// Runs the reader and replaces a successful message state with a fixed command status.
    /// </summary>
    [Serializable]
    internal sealed class MapToCommandStatus<TView, TKey, TPath, TState, TPublisher>
        : FSharpFunc<
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath>,
            Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, UntypedViewError>>>
        where TPublisher : IMonoid<TPublisher>
    {
        /// <summary>
        /// Status placed into the Ok result; it is never combined with the loaded message state, so
        /// which message or version was read has no effect on it.
        /// </summary>
        public SendMessageStatus status;

        /// <summary>
        /// Source computation whose Result carries the versioned message state and whose output is
        /// passed on; it runs once per Invoke.
        /// </summary>
        public Reader<
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath>,
            Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<VersionedMessageState, UntypedViewError>>> reader;

        internal MapToCommandStatus(
            SendMessageStatus status,
            Reader<
                ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath>,
                Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<VersionedMessageState, UntypedViewError>>> reader)
        {
            this.status = status;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, UntypedViewError>> Invoke(
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath> environment)
        {
            // Runs the wrapped reader against the given environment; the returned writer pairs a
            // Result value with the output it accumulated.
            var written = reader.Reader.Invoke(environment);

            // For Ok(state) the new value is Ok(status); for Error(e) the same e is returned and
            // status is not used. The reader's own Output object is passed on, so nothing it wrote
            // is dropped or added here. A fresh ConstantCommandStatus is allocated on each call.
            return new Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, UntypedViewError>>(
                ResultModule.Map<VersionedMessageState, SendMessageStatus, UntypedViewError>(
                    new ConstantCommandStatus(status),
                    written.Value),
                written.Output);
        }
    }

    /// <summary>
    /// Yields the same writer whatever the environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriterA<TError3, TError4, TError5, TView, TKey, TPath, TState, TPublisher>
        : FSharpFunc<
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath>,
            Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>>>
        where TPublisher : IMonoid<TPublisher>
    {
        /// <summary>
        /// Both Value and Output of this writer are decided when the instance is built, so every
        /// Invoke yields this same writer reference.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> writer;

        internal ConstantWriterA(
            Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> Invoke(
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath> _)
        {
            // The environment is ignored, so the result does not depend on the identity, view, key
            // or path passed in.
            return writer;
        }
    }

    /// <summary>
    /// Yields the same writer whatever the environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriterB<TError3, TError4, TError5, TView, TKey, TPath, TState, TPublisher>
        : FSharpFunc<
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath>,
            Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>>>
        where TPublisher : IMonoid<TPublisher>
    {
        /// <summary>
        /// Same body as ConstantWriterA; both derive from the identical FSharpFunc type, so either
        /// can stand where that function type is expected.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> writer;

        internal ConstantWriterB(
            Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> Invoke(
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath> _)
        {
            // Returns the field as it is now, so reassigning the public writer after construction
            // changes what later calls yield.
            return writer;
        }
    }

    /// <summary>
    /// Yields the same writer whatever the environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriterC<TError3, TError4, TError5, TView, TKey, TPath, TState, TPublisher>
        : FSharpFunc<
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath>,
            Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>>>
        where TPublisher : IMonoid<TPublisher>
    {
        /// <summary>
        /// Writer chosen at construction and returned without inspecting the environment.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> writer;

        internal ConstantWriterC(
            Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> Invoke(
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath> _)
        {
            // No copy is made; callers receive the stored reference on each call.
            return writer;
        }
    }

    /// <summary>
    /// Yields the same writer whatever the environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriterD<TError3, TError4, TError5, TView, TKey, TPath, TState, TPublisher>
        : FSharpFunc<
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath>,
            Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>>>
        where TPublisher : IMonoid<TPublisher>
    {
        /// <summary>
        /// Its error side uses EntityStatusView of Unit and of string for the first two ViewError
        /// parameters, matching the other constant writers.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> writer;

        internal ConstantWriterD(
            Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, TState, TPublisher>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError3, TError4, TError5>>> Invoke(
            ViewEnvironment<State, TView, AuthenticatedIdentity, TKey, TPath> _)
        {
            // The argument is unread, so the same writer comes back for any environment, including
            // null.
            return writer;
        }
    }
}
