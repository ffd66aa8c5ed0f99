/*
 * Generic forms of the session-screen chain. One closure runs a reader and then defers to the
 * screen for a session state it already holds. The other reads the session state and then builds
 * the per-state view closure with the same builder, session key and environment. The six type
 * parameters are passed through unchanged, so both work for whatever instantiation their callers
 * use.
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
    /// <summary>
    /// Runs the session step, then the screen for the session state (DeferredScreenForSessionState).
    /// </summary>
    internal sealed partial class ViewResultClosure<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>
    {
        /// <summary>
        /// The reader's value is discarded, and DeferredScreenForSessionState is invoked with null,
        /// the runtime value of F# unit. Its builder and session state come from this closure's
        /// fields, and its environment comes from this call.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>> Invoke(ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            Then(reader.Reader.Invoke(environment), _ => new DeferredScreenForSessionState<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>(builder, sessionVersionedState, environment).Invoke(null));
    }

    internal sealed partial class SessionViewClosure<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>
    {
        /// <summary>
        /// TSessionEntityState, TSessionEntityCreation and TSessionEvent fill the last three slots
        /// of ViewError, and TEnvironmentValue is the environment's value type. TOutputSource and
        /// TOutputValue are the output's location and value slots. The arguments are stored without
        /// checks.
        /// </summary>
        internal SessionViewClosure(ViewInfo.Builder builder, SessionKey session, Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<SessionVersionedState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>>> reader)
        {
            this.builder = builder;
            this.session = session;
            this.reader = reader;
        }

        /// <summary>
        /// Loads the session state, then runs the view for it (SessionStateViewClosure).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputSource, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TSessionEntityState, TSessionEntityCreation, TSessionEvent>>> Invoke(ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            Then(reader.Reader.Invoke(environment), state => new SessionStateViewClosure<TSessionEntityState, TSessionEntityCreation, TSessionEvent, TEnvironmentValue, TOutputSource, TOutputValue>(builder, session, environment).Invoke(state));
    }
}
