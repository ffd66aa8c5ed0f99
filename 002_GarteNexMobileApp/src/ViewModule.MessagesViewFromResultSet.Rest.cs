/*
 * This is the concrete counterpart of the generic messages steps. The ChatWriter alias fixes the
 * types: Location output message, MVOption<Never> output value, and an error of entity status
 * views with two Unit slots. MessagesViewReaderFromResultSet reads the keys and hands them to
 * MessagesViewFromResultSet, which calls MessagesOfKeys. InitiatorMessagesView calls
 * InitiatorMessagesViewAtTime directly.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Key = GarteNex.Shared.OnlineMessage.Key;

namespace GarteNex.Mobile.App;

using ChatWriter = Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>;

public static partial class ViewModule
{
    internal sealed partial class MessagesViewFromResultSet
    {
        /// <summary>
        /// The MessagesOfKeys arguments in order d, e, f, a, c, b are: errors
        /// EntityStatusView&lt;string&gt;, Unit and Unit; environment value Unit; output value
        /// MVOption&lt;Never&gt;; output message Location. The held viewInfo serves as the builder.
        /// </summary>
        public override ChatWriter Invoke(Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<Key>> keys) =>
            MessagesOfKeys<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(viewInfo, keys, environment);
    }

    internal sealed partial class MessagesViewReaderFromResultSet
    {
        /// <summary>
        /// The keys come from the held reader, and the same environment is stored in the
        /// MessagesViewFromResultSet built for rendering them.
        /// </summary>
        public override ChatWriter Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            Then(reader.Reader.Invoke(environment), keys => new MessagesViewFromResultSet(viewInfo, environment).Invoke(keys));
    }

    internal sealed partial class InitiatorMessagesView
    {
        /// <summary>
        /// Each call builds InitiatorMessagesViewAtTime from viewInfo, initiator and the held
        /// environment, then runs it for the given time.
        /// </summary>
        public override ChatWriter Invoke(DateTimeOffset now) =>
            new Actions.Chat.Messages.ViewModule.InitiatorMessagesViewAtTime<Unit, AppViewEnvironmentValue<Unit>, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(viewInfo, initiator, environment).Invoke(now);
    }
}
