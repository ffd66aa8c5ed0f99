using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using SessionVersionedState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SessionStateReader<TError1, TError2, TError3, TEnvironment, TAction, TPosition>
    {
        /// <summary>
        /// The session entity's value, as SessionStateOfEntityInfoReader reads it.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<SessionVersionedState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
            new SessionStateOfEntityInfoReader<TError1, TError2, TError3, TEnvironment, TPosition, TAction>(reader).Invoke(environment);
    }

    internal sealed partial class SessionViewBuilder<TError1, TError2, TError3, TEnvironment, TAction, TPosition>
    {
        /// <summary>
        /// The session step of SessionNotificationTokenUpdate for the captured session.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(AppViewEnvironmentValue<TEnvironment> value) =>
            new SessionNotificationTokenUpdate<TError1, TError2, TError3, TEnvironment, TPosition, TAction>(session, sessionVersionedState, builder, environment).Invoke(value);
    }
}
