/*
 * Readers of the chat's messages view and its wrapped result. ChatMessagesViewReader renders the
 * messages at the time changeTimeReader yields. ChatMessagesAuthenticatedReader reads the identity
 * and continues with ChatMessagesIdentityStep. MessagesResultReader runs a messages reader and
 * wraps its view as an Ok through MessagesAsOk.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ActionsView = GarteNex.Mobile.App.Actions.View;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;
using MessagesErrorView = GarteNex.Mobile.App.Actions.Chat.MessagesErrorView;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  internal sealed partial class ChatMessagesViewReader<TError1, TError2, TError3, TEnvironment, TOutput, TOutputValue>
  {
    /// <summary>
    /// InitiatorMessagesAt reads the time from changeTimeReader, then renders the initiator's
    /// messages for that time with the builder.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
      InitiatorMessagesAt<TEnvironment, TError1, TError2, TError3, TOutput, TOutputValue>(builder, initiator, changeTimeReader, environment);
  }

  internal sealed partial class ChatMessagesAuthenticatedReader<TError1, TError2, TError3, TEnvironment, TOutput, TOutputValue>
  {
    /// <summary>
    /// The step is built per call, after the identity is read, with the same environment.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
      Then(identityReader.Reader.Invoke(environment), identity => new ChatMessagesIdentityStep<TError1, TError2, TError3, TEnvironment, TOutput, TOutputValue>(builder, environment).Invoke(identity));
  }

  internal sealed partial class MessagesResultReader<TError1, TError2, TError3, TEnvironment, TOutput, TOutputValue>
  {
    /// <summary>
    /// MessagesAsOk maps only the Ok case. An Ok view v becomes Ok (Ok v), an error e stays Error
    /// e, and the output written by viewReader passes through as it is, so the messages view
    /// appears as the inner Ok.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
      MessagesAsOk(viewReader.Reader.Invoke(environment));
  }

  /// <summary>
  /// Wraps the messages view as the Ok of the chat's messages result; an error and the output pass through.
  /// </summary>
  internal static Writer<TOutput, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, TError>> MessagesAsOk<TOutput, TError>(Writer<TOutput, FSharpResult<MessagesView, TError>> written) =>
    new(ResultModule.Map<MessagesView, FSharpResult<MessagesView, MessagesErrorView>, TError>(ChatMessagesViewAsOk.Instance, written.Value), written.Output);
}
