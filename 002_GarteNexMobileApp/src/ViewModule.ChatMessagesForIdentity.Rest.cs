/*
 * Renders the initiator's chat messages for the signed-in user, in an environment whose location
 * slot is Unit. InitiatorMessagesAtNow and InitiatorMessagesAt run a time reader and render the
 * messages screen's InitiatorMessagesViewAtTime for that time.
 * InitiatorMessagesForSignedInIdentity instead reads the identity first and continues with
 * InitiatorMessagesForIdentity. The type parameters run b (environment value), e, f, g (errors), c
 * (entity message) and d (output value).
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class InitiatorMessagesAtNow<b, e, f, g, c, d>
    {
        /// <summary>
        /// All the work is done in InitiatorMessagesAt below. This class's reader is passed as its
        /// time reader, so it must yield the DateTimeOffset the messages are rendered for.
        /// InitiatorMessagesViewAtTime then receives Unit as its location type and Actions.View as
        /// the panel type.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>> environment) =>
            InitiatorMessagesAt<b, e, f, g, c, d>(builder, initiator, reader, environment);
    }

    internal sealed partial class InitiatorMessagesForSignedInIdentity<b, e, f, g, c, d>
    {
        /// <summary>
        /// Reads the signed-in identity, then renders the messages for it (InitiatorMessagesForIdentity).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>> environment) =>
            Then(reader.Reader.Invoke(environment), identity => new InitiatorMessagesForIdentity<b, e, f, g, c, d>(builder, environment).Invoke(identity));
    }

    /// <summary>
    /// Reads the time, then renders the initiator's messages for it (the messages screen's InitiatorMessagesViewAtTime).
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> InitiatorMessagesAt<b, e, f, g, c, d>(ViewInfo.Builder builder, GarteNex.Shared.Initiator.Key initiator, Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>> now, ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>> environment) =>
        Then(now.Reader.Invoke(environment), time => new Actions.Chat.Messages.ViewModule.InitiatorMessagesViewAtTime<Unit, AppViewEnvironmentValue<b>, c, Actions.View, d, e, f, g>(builder, initiator, environment).Invoke(time));
}
