/*
 * Mirrors the chat screen's messages readers. ChatViewWithTime renders the messages at the time
 * its reader yields. ChatViewWithIdentity reads the identity and continues with
 * ChatViewForIdentity. ChatViewResult wraps a messages view as the Ok of the messages result.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Actions.Chat;
using Messages = GarteNex.Mobile.App.Actions.Chat.Messages;

public static partial class ViewModule {

    internal sealed partial class ChatViewWithTime<TError1, TError2, TError3, TValue, TViewValue, TOutput>
    {
        /// <summary>
        /// The names mislead here: TOutput is ViewOutput's entity-message slot and TViewValue is
        /// the output value, which is why InitiatorMessagesAt gets TOutput before TViewValue.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>, FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) =>
            InitiatorMessagesAt<TValue, TError1, TError2, TError3, TOutput, TViewValue>(builder, initiator, reader, environment);
    }

    internal sealed partial class ChatViewWithIdentity<TError1, TError2, TError3, TValue, TViewValue, TOutput>
    {
        /// <summary>
        /// ChatViewForIdentity is built per call, with the same builder and environment the
        /// identity was read from.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>, FSharpResult<Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) =>
            Then(reader.Reader.Invoke(environment), identity => new ChatViewForIdentity<TError1, TError2, TError3, TValue, TViewValue, TOutput>(builder, environment).Invoke(identity));
    }

    internal sealed partial class ChatViewResult<TError1, TError2, TError3, TValue, TViewValue, TOutput>
    {
        /// <summary>
        /// Through MessagesAsOk, an Ok view v becomes Ok (Ok v), while an error and the output pass
        /// through unchanged.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TViewValue>>, FSharpResult<FSharpResult<Messages.View, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) =>
            MessagesAsOk(viewReader.Reader.Invoke(environment));
    }
}
