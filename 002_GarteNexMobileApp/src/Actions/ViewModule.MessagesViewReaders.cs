/*
 * Builds the chat messages view as a chain of F# function objects that all read one shared view
 * environment. MessagesViewForIdentity takes an authenticated identity and pulls out its
 * initiator. It lifts the environment's current time into the view pipeline, hands builder,
 * initiator and that time reader to MessagesViewFromNow, and runs the result against the
 * environment it captured. MessagesViewResult wraps a messages reader so a successful view becomes
 * a nested Ok, with errors and written output passed through unchanged. The view-level functions
 * return a Writer that pairs a result with output, so output from inner steps travels with the
 * result.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using InitiatorKey = GarteNex.Shared.Initiator.Key;
using MessagesErrorView = GarteNex.Mobile.App.Actions.Chat.MessagesErrorView;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App.Actions;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class MessagesViewFromNow<TEnvironment, TOutput, TOutputA, TOutputB, TErrorA, TErrorB, TErrorC>
        : FSharpFunc<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Builder passed down unchanged from MessagesViewForIdentity.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// Initiator read from the authenticated identity in MessagesViewForIdentity.Invoke, not
        /// from the environment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public InitiatorKey initiator;

        /// <summary>
        /// Reader for the current time, built from the environment by MessagesViewForIdentity and
        /// lifted by LiftMessagesNowReader. Its type lets it carry a view error and written output
        /// like any other view step, rather than a bare DateTimeOffset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> now;

        /// <summary>
        /// Only stores its arguments; no work happens until the function is invoked.
        /// </summary>
        [DebuggerNonUserCode]
        internal MessagesViewFromNow(
            ViewInfo.Builder builder,
            InitiatorKey initiator,
            Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> now)
        {
            this.builder = builder;
            this.initiator = initiator;
            this.now = now;
        }
    }

    /// <summary>
    /// Function from an authenticated identity to the messages view. It captures the builder and
    /// environment up front, so the identity can be supplied later by whatever produced it.
    /// </summary>
    [Serializable]
    internal sealed class MessagesViewForIdentity<TEnvironment, TOutput, TOutputA, TOutputB, TErrorA, TErrorB, TErrorC>
        : FSharpFunc<
            AuthenticatedIdentity,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// Environment captured at construction. Both the time lookup and the messages step run
        /// against this one value, so they see the same state and clock.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment;

        [DebuggerNonUserCode]
        internal MessagesViewForIdentity(
            ViewInfo.Builder builder,
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
        {
            this.builder = builder;
            this.environment = environment;
        }

        /// <summary>
        /// Builds a two-step reader chain (time, then messages) and runs it immediately on the
        /// captured environment.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(AuthenticatedIdentity identity)
        {
            // Only the initiator is taken from the identity; the rest of the identity is not
            // passed further down.
            var initiator = identity.Initiator;

            // Wraps MessagesNowOfEnvironment<TEnvironment>.dwi as a plain Reader over the
            // environment. By its type it yields a DateTimeOffset with no error case and no
            // output.
            var currentTime = new Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                DateTimeOffset>(MessagesNowOfEnvironment<TEnvironment>.dwi);

            // LiftMessagesNowReader reshapes the plain time reader into one returning a Writer
            // with a Result. This lets it be composed with the messages step, which expects that
            // error-and-output shape.
            var now = new ViewInfo<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                DateTimeOffset>(
                new Reader<
                    ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                    Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                    new LiftMessagesNowReader<TEnvironment, TOutput, TOutputA, TOutputB, TErrorA, TErrorB, TErrorC>(currentTime)));

            // The messages step receives the lifted time reader itself, not a time value already
            // read.
            var messages = new ViewInfo<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                MessagesView>(
                new Reader<
                    ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                    Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                    new MessagesViewFromNow<TEnvironment, TOutput, TOutputA, TOutputB, TErrorA, TErrorB, TErrorC>(builder, initiator, now.ViewInfo)));

            // Runs the composed reader on the captured environment. The returned Writer holds
            // either the messages view or a view error, plus any output written along the way.
            return messages.ViewInfo.Reader.Invoke(environment);
        }
    }

    [Serializable]
    internal sealed partial class MessagesViewFromIdentityReader<TEnvironment, TOutput, TOutputA, TOutputB, TErrorA, TErrorB, TErrorC>
        : FSharpFunc<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Builder kept alongside the identity reader for the messages view it leads to.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// Reader yielding the authenticated identity or a view error, with its own written output.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> identity;

        /// <summary>
        /// Only stores its arguments.
        /// </summary>
        [DebuggerNonUserCode]
        internal MessagesViewFromIdentityReader(
            ViewInfo.Builder builder,
            Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> identity)
        {
            this.builder = builder;
            this.identity = identity;
        }
    }

    /// <summary>
    /// Stateless function that puts a messages view into the Ok case of a result whose error type
    /// is MessagesErrorView. It never produces that error case.
    /// </summary>
    [Serializable]
    internal sealed class OkMessagesView : FSharpFunc<MessagesView, FSharpResult<MessagesView, MessagesErrorView>>
    {
        [DebuggerNonUserCode]
        internal OkMessagesView()
        {
        }

        public override FSharpResult<MessagesView, MessagesErrorView> Invoke(MessagesView view)
        {
            // Returns the same view object it was given, just tagged as Ok.
            return FSharpResult<MessagesView, MessagesErrorView>.NewOk(view);
        }

        /// <summary>
        /// One shared instance serves every call, since the class holds no state.
        /// </summary>
        internal static readonly OkMessagesView Instance = new OkMessagesView();
    }

    /// <summary>
    /// Reader that runs a messages reader and widens its success type to a result over
    /// MessagesErrorView. Callers expecting that nested result shape can then consume a view that
    /// cannot fail at that level.
    /// </summary>
    [Serializable]
    internal sealed class MessagesViewResult<TEnvironment, TOutput, TOutputA, TOutputB, TErrorA, TErrorB, TErrorC>
        : FSharpFunc<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Inner reader whose success value is a bare MessagesView.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> messagesView;

        /// <summary>
        /// Only stores the inner reader; nothing runs until Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal MessagesViewResult(
            Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> messagesView)
        {
            this.messagesView = messagesView;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
        {
            // Runs the inner reader once; written.Value holds the result and written.Output the
            // accumulated output.
            var written = messagesView.Reader.Invoke(environment);

            // ResultModule.Map applies OkMessagesView only to the Ok case. For example, Ok view
            // becomes Ok (Ok view), while Error e stays Error e with the same view error.
            var result = ResultModule.Map<MessagesView, FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(
                OkMessagesView.Instance,
                written.Value);

            // Output is copied from the inner Writer untouched, so nothing the messages step wrote
            // is lost by the result conversion.
            return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                result,
                written.Output);
        }
    }
}
