using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using SessionVersionedState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SessionStateReader
    {
        /// <summary>
        /// The session entity's value, as SessionStateOfEntityInfoReader reads it.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<SessionVersionedState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            new SessionStateOfEntityInfoReader<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(reader).Invoke(environment);
    }

    internal sealed partial class SessionViewBuilder
    {
        /// <summary>
        /// The session step of SessionNotificationTokenUpdate for the captured session.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(AppViewEnvironmentValue<Unit> value) =>
            new SessionNotificationTokenUpdate<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(session, sessionVersionedState, builder, environment).Invoke(value);
    }
}
