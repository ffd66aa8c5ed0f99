using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the identity, messages and input readers in that order and puts their values together
    /// as the chat view; the first error ends it, and the outputs written so far are kept.
    /// </summary>
    internal sealed partial class ChatViewBuilder<TError1, TError2, TError3, TValue, TOutputValue, TOutput>
    {
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) =>
            Then(identityReader.Reader.Invoke(environment), identity =>
                Then(messagesReader.Reader.Invoke(environment), messages =>
                    Then(inputReader.Reader.Invoke(environment), input =>
                        new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                            FSharpResult<Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk(Actions.Chat.View.NewView(new Identified<AuthenticatedIdentity, Actions.Chat.ViewContent>(identity, new Actions.Chat.ViewContent(messages, input)))),
                            Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>>()))));
    }
}
