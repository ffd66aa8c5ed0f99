/*
 * Builds the chat message view as a chain of function objects. Each one maps the shared view
 * environment to a Writer of view output wrapped around a Result that holds either a value or a
 * ViewError. ChatViewForIdentity keeps only the initiator from an authenticated identity and
 * builds a reader that gets the time from the environment. It hands the builder, the initiator and
 * that time reader to ChatViewWithTime, then runs the result against the environment it captured
 * when it was built. ChatViewWithIdentity and ChatViewResult hold readers whose success values are
 * the identity ChatViewForIdentity takes and the view it yields. MessagesViewAsOk lifts a finished
 * view into the inner Ok that ChatViewResult's nested Result type expects.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Actions.Chat;
using Messages = GarteNex.Mobile.App.Actions.Chat.Messages;

public static partial class ViewModule {

    [Serializable]
    internal sealed partial class ChatViewWithTime<TError1, TError2, TError3, TValue, TViewValue, TOutput>
        : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Builder handed on unchanged from ChatViewForIdentity.Invoke.
        /// </summary>
        public ViewInfo.Builder builder;
        /// <summary>
        /// Only the initiator is carried over from the authenticated identity. No other part of the
        /// identity reaches this object.
        /// </summary>
        public GarteNex.Shared.Initiator.Key initiator;
        /// <summary>
        /// Time step of the chain. Running it on an environment yields the time or a ViewError, and
        /// any view output is gathered in the Writer.
        /// </summary>
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;

        /// <summary>
        /// Only stores the three values. The time reader is not run here, so no time is read until
        /// this function is invoked on an environment.
        /// </summary>
        internal ChatViewWithTime(
            ViewInfo.Builder builder,
            GarteNex.Shared.Initiator.Key initiator,
            Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                    FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
        {
            this.builder = builder;
            this.initiator = initiator;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Maps an authenticated identity to the chat view result. It uses the environment fixed at
    /// construction rather than one supplied with each call, so the identity affects only the
    /// initiator passed on.
    /// </summary>
    [Serializable]
    internal sealed class ChatViewForIdentity<TError1, TError2, TError3, TValue, TViewValue, TOutput>
        : FSharpFunc<AuthenticatedIdentity,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        public ViewInfo.Builder builder;
        /// <summary>
        /// Invoke never replaces this environment, so every call reads the same state and time
        /// whatever identity it is given.
        /// </summary>
        public ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment;

        internal ChatViewForIdentity(
            ViewInfo.Builder builder,
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
        {
            this.builder = builder;
            this.environment = environment;
        }

        /// <summary>
        /// Builds a fresh reader chain on every call, so nothing is cached between identities. The
        /// chain runs only at the last step.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
            FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(AuthenticatedIdentity identity)
        {
            var initiator = identity.Initiator;

            // The result type is a bare DateTimeOffset, so this reader has no error case and no
            // output of its own.
            var timeReader = new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, DateTimeOffset>(
                Actions.Chat.Messages.ViewModule.NowSelector<Unit, AppViewEnvironmentValue<TValue>>.Instance);

            // NowReader wraps the bare time reader in the Writer-and-Result shape, so it can be
            // sequenced with steps that can fail.
            var timeInfo = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                DateTimeOffset>(
                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                    Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                        FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(
                    new Actions.Chat.Messages.ViewModule.NowReader<Unit, AppViewEnvironmentValue<TValue>, TOutput, Actions.View, TViewValue, TError1, TError2, TError3>(timeReader)));

            // ChatViewWithTime receives the wrapped time reader rather than a time value, so the
            // time is read only when this chain is run.
            var chatInfo = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                Messages.View>(
                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                    Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                        FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(
                    new ChatViewWithTime<TError1, TError2, TError3, TValue, TViewValue, TOutput>(builder, initiator, timeInfo.ViewInfo)));

            // Runs the whole chain against the captured environment. The Writer carries the
            // collected output together with either the Messages view or a ViewError.
            return chatInfo.ViewInfo.Reader.Invoke(environment);
        }
    }

    [Serializable]
    internal sealed partial class ChatViewWithIdentity<TError1, TError2, TError3, TValue, TViewValue, TOutput>
        : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        public ViewInfo.Builder builder;
        /// <summary>
        /// Its success value is an AuthenticatedIdentity, the type ChatViewForIdentity.Invoke
        /// takes. Its failure is a ViewError of the same shape as the final view's.
        /// </summary>
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;

        internal ChatViewWithIdentity(
            ViewInfo.Builder builder,
            Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                    FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Stateless function that lifts a finished view into Ok. It never produces a
    /// MessagesErrorView, so a Result built with it is always Ok.
    /// </summary>
    [Serializable]
    internal sealed class MessagesViewAsOk
        : FSharpFunc<Messages.View, FSharpResult<Messages.View, MessagesErrorView>>
    {
        internal MessagesViewAsOk()
        {
        }

        public override FSharpResult<Messages.View, MessagesErrorView> Invoke(Messages.View view)
        {
            return FSharpResult<Messages.View, MessagesErrorView>.NewOk(view);
        }

        /// <summary>
        /// The class has no fields, so this one shared instance serves every caller.
        /// </summary>
        internal static readonly MessagesViewAsOk Instance = new MessagesViewAsOk();
    }

    [Serializable]
    internal sealed partial class ChatViewResult<TError1, TError2, TError3, TValue, TViewValue, TOutput>
        : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                FSharpResult<FSharpResult<Messages.View, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Reader for the plain view. This class's own result nests that view inside a second
        /// Result whose error side is MessagesErrorView, the shape MessagesViewAsOk produces.
        /// </summary>
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> viewReader;

        internal ChatViewResult(
            Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>,
                    FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> viewReader)
        {
            this.viewReader = viewReader;
        }
    }
}
