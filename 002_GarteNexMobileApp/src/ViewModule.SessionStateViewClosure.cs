/*
 * Turns one mobile user session's versioned state into a view result by chaining three view steps
 * and running them against a view environment captured earlier. Each step is a Reader from the
 * view environment to a Writer that collects view output and carries a nested F# Result.
 * SessionStateViewClosure.Invoke chains the steps in order: it reads the environment value, passes
 * the session key and state to the notification-token step, and then gives that step's reader to a
 * ViewResultClosure. ViewResultClosure and SessionViewClosure are FSharpFunc subclasses that hold
 * their captured values in fields.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using SessionKey = global::GarteNex.Shared.MobileUserSession.Key;
using SessionVersionedState = global::GarteNex.Platform.Domain.Versioned<global::GarteNex.Platform.Domain.Int64Version, global::GarteNex.T.MobileUserSession.State<global::Microsoft.FSharp.Core.Unit, global::GarteNex.Shared.MobileUserSession.Token>>;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class ViewResultClosure<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>>
    {
        /// <summary>
        /// Captured builder. SessionStateViewClosure fills this from its own builder field, not
        /// from the static ViewInfoBuilder.viewInfo.
        /// </summary>
        public ViewInfo.Builder builder;
        /// <summary>
        /// The session state that was passed to SessionStateViewClosure.Invoke, stored as it was
        /// given.
        /// </summary>
        public SessionVersionedState sessionVersionedState;
        /// <summary>
        /// Reader of the notification-token step. Its success value is only Unit, so a success here
        /// carries no data beyond the output it writes.
        /// </summary>
        public Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>> reader;

        /// <summary>
        /// Stores the three captured values without checking them, so a null reader is only noticed
        /// by whatever later invokes it.
        /// </summary>
        internal ViewResultClosure(
            ViewInfo.Builder builder,
            SessionVersionedState sessionVersionedState,
            Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>> reader)
        {
            this.builder = builder;
            this.sessionVersionedState = sessionVersionedState;
            this.reader = reader;
        }
    }

    /// <summary>
    /// F# function from a session's versioned state to the final view Writer. It lets a state value
    /// be bound into the view pipeline after the session key and environment have already been
    /// captured.
    /// </summary>
    [Serializable]
    internal sealed class SessionStateViewClosure<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>
        : FSharpFunc<SessionVersionedState, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>>
    {
        /// <summary>
        /// Builder handed on to ViewResultClosure.
        /// </summary>
        public ViewInfo.Builder builder;
        /// <summary>
        /// Key of the session whose state Invoke receives. It goes only to the notification-token
        /// step.
        /// </summary>
        public SessionKey session;
        /// <summary>
        /// Environment used once at the end of Invoke to run the whole chain. Every nested reader
        /// is applied to this same instance.
        /// </summary>
        public ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment;

        /// <summary>
        /// Only stores the captured values. Nothing runs until Invoke is called with a state.
        /// </summary>
        internal SessionStateViewClosure(
            ViewInfo.Builder builder,
            SessionKey session,
            ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            this.builder = builder;
            this.session = session;
            this.environment = environment;
        }

        /// <summary>
        /// Wraps each step in ViewInfo so the next step can take the previous step's ViewInfo.
        /// Building these objects runs no step; all the work happens in the single reader call at
        /// the end.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>> Invoke(SessionVersionedState sessionVersionedState)
        {
            // A static builder, separate from the builder field. This one goes to the
            // notification-token step, while the field goes to ViewResultClosure.
            ViewInfo.Builder viewInfo = ViewInfoBuilder.viewInfo;

            // Plain Reader that pulls the app environment value out of the root environment. It
            // has no error channel and writes no output yet.
            var environmentValue = new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, AppViewEnvironmentValue<TEnvironmentValue>>(
                EnvironmentValueOfRootEnvironment<TEnvironmentValue>.dah);

            // Lifts the plain environment-value reader into a view step whose Writer yields Result
            // of the environment value or a ViewError, so it can sit in the same chain as the
            // other steps.
            var environmentValueStep = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>, AppViewEnvironmentValue<TEnvironmentValue>>(
                new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<AppViewEnvironmentValue<TEnvironmentValue>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>>(
                    new EnvironmentValueReaderAsViewStep<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>(environmentValue)));

            // Notification-token step. It receives the session key, the state from Invoke, the
            // static builder and the environment-value step's ViewInfo, and it yields Unit on
            // success.
            var sessionStep = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>, Unit>(
                new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>>(
                    new NotificationTokenStepAfterEnvironmentValue<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>(session, sessionVersionedState, viewInfo, environmentValueStep.ViewInfo)));

            // Final step. It closes over the field builder, the same state and the token step's
            // reader, and it widens the Unit success into Result of an identified ok view or an
            // error view.
            var resultStep = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>>(
                    new ViewResultClosure<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>(builder, sessionVersionedState, sessionStep.ViewInfo)));

            // Running the outermost reader with the captured environment runs the whole chain.
            // Output written by every step goes into the returned Writer.
            return resultStep.ViewInfo.Reader.Invoke(environment);
        }
    }

    [Serializable]
    internal sealed partial class SessionViewClosure<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>
        : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>>
    {
        /// <summary>
        /// Builder captured together with the session key and the reader below.
        /// </summary>
        public ViewInfo.Builder builder;
        /// <summary>
        /// Session key kept beside the reader. It has the same type that SessionStateViewClosure
        /// takes in its constructor.
        /// </summary>
        public SessionKey session;
        /// <summary>
        /// Reader whose success value is the session's versioned state. This is exactly the input
        /// type that SessionStateViewClosure.Invoke takes.
        /// </summary>
        public Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<SessionVersionedState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>> reader;
    }
}
