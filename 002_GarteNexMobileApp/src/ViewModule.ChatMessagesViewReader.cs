/*
 * Builds the chat messages view as a chain of F# function objects over one shared view
 * environment, each returning a Writer that carries view output alongside a Result holding either
 * the value or a ViewError. ChatMessagesIdentityStep takes an authenticated identity and uses its
 * ctu key as the initiator. It also derives a change-time reader from the environment's current
 * time, hands the builder, initiator and that reader to a ChatMessagesViewReader, and runs it at
 * once against the environment it captured. ChatMessagesAuthenticatedReader carries an identity
 * reader whose success type matches the identity step's input. ChatMessagesViewAsOk lifts a
 * finished view into an Ok result, and MessagesResultReader carries a view reader for a nested
 * Result that adds MessagesErrorView as an inner error case.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Key = GarteNex.Shared.Initiator.Key;
using ActionsView = GarteNex.Mobile.App.Actions.View;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;
using MessagesErrorView = GarteNex.Mobile.App.Actions.Chat.MessagesErrorView;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  [Serializable]
  internal sealed partial class ChatMessagesViewReader<TError1, TError2, TError3, TEnvironment, TOutput, TOutputValue>
    : FSharpFunc<
        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
        Writer<
          ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
          FSharpResult<
            MessagesView,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
          >
        >
      >
  {
    /// <summary>
    /// In the construction shown in this file, this is the identity step's own builder, passed
    /// through unchanged.
    /// </summary>
    public ViewInfo.Builder builder;

    /// <summary>
    /// Initiator key taken from the authenticated identity's ctu field when
    /// ChatMessagesIdentityStep builds this reader.
    /// </summary>
    public Key initiator;

    /// <summary>
    /// Reader for the change time; it shares this class's environment, Writer output and ViewError
    /// types, so its output and failures fit the same Writer and Result this reader returns.
    /// </summary>
    public Reader<
        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
        Writer<
          ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
          FSharpResult<
            DateTimeOffset,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
          >
        >
      > changeTimeReader;

    /// <summary>
    /// Stores the three values exactly as given; nothing here checks them for null.
    /// </summary>
    internal ChatMessagesViewReader(
      ViewInfo.Builder builder,
      Key initiator,
      Reader<
          ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
          Writer<
            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
            FSharpResult<
              DateTimeOffset,
              ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
            >
          >
        > changeTimeReader) {
      this.builder = builder;
      this.initiator = initiator;
      this.changeTimeReader = changeTimeReader;
    }
  }

  /// <summary>
  /// Continuation that runs once an AuthenticatedIdentity is known, turning it into the messages
  /// view for the environment captured at construction.
  /// </summary>
  [Serializable]
  internal sealed class ChatMessagesIdentityStep<TError1, TError2, TError3, TEnvironment, TOutput, TOutputValue>
    : FSharpFunc<
        AuthenticatedIdentity,
        Writer<
          ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
          FSharpResult<
            MessagesView,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
          >
        >
      >
  {
    /// <summary>
    /// Forwarded unchanged into the ChatMessagesViewReader built on each Invoke.
    /// </summary>
    public ViewInfo.Builder builder;

    /// <summary>
    /// Environment captured when the step is created; Invoke feeds it to the assembled reader,
    /// because the function's only parameter is the identity.
    /// </summary>
    public ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment;

    internal ChatMessagesIdentityStep(
      ViewInfo.Builder builder,
      ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) {
      this.builder = builder;
      this.environment = environment;
    }

    /// <summary>
    /// Each call builds a fresh reader chain, so nothing is kept between calls; the identity
    /// supplies the initiator and the captured environment supplies everything read later.
    /// </summary>
    public override Writer<
        ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
        FSharpResult<
          MessagesView,
          ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
        >
      > Invoke(AuthenticatedIdentity identity) {
      // The identity's ctu key becomes the initiator handed to the view reader.
      Key initiator = identity.ctu;

      // Selects the current time from the environment through a shared selector instance; at this
      // point it is a bare Reader with no output or error channel.
      var changeTime =
        new Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            DateTimeOffset
          >(Actions.Chat.Messages.ViewModule.NowSelector<Unit, AppViewEnvironmentValue<TEnvironment>>.Instance);

      // Wraps the change-time read so it yields a Writer of a Result, the shape ChatMessagesViewReader
      // expects; a plain Reader of DateTimeOffset could not carry view errors or output.
      var changeTimeInfo =
        new ViewInfo<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
            DateTimeOffset
          >(
            new Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                Writer<
                  ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
                  FSharpResult<
                    DateTimeOffset,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                  >
                >
              >(new Actions.Chat.Messages.ViewModule.NowReader<Unit, AppViewEnvironmentValue<TEnvironment>, TOutput, ActionsView, TOutputValue, TError1, TError2, TError3>(changeTime))
          );

      // Wraps the view reader in a ViewInfo so it is reached through the same ViewInfo.Reader
      // accessor as the change time, keeping both steps in one shape.
      var viewInfo =
        new ViewInfo<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
            MessagesView
          >(
            new Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
                Writer<
                  ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
                  FSharpResult<
                    MessagesView,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
                  >
                >
              >(
                new ChatMessagesViewReader<TError1, TError2, TError3, TEnvironment, TOutput, TOutputValue>(
                  builder,
                  initiator,
                  changeTimeInfo.ViewInfo
                )
              )
          );

      // Runs the assembled reader against the captured environment, so the result carries the
      // output the chain wrote plus either the MessagesView or a ViewError.
      return viewInfo.ViewInfo.Reader.Invoke(environment);
    }
  }

  [Serializable]
  internal sealed partial class ChatMessagesAuthenticatedReader<TError1, TError2, TError3, TEnvironment, TOutput, TOutputValue>
    : FSharpFunc<
        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
        Writer<
          ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
          FSharpResult<
            MessagesView,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
          >
        >
      >
  {
    /// <summary>
    /// Builder of the same type that ChatMessagesIdentityStep takes.
    /// </summary>
    public ViewInfo.Builder builder;

    /// <summary>
    /// Its success type, AuthenticatedIdentity, is exactly the input ChatMessagesIdentityStep
    /// expects. Its output and error types match those of the messages view, so both stages can
    /// share one Writer and Result shape.
    /// </summary>
    public Reader<
        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
        Writer<
          ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
          FSharpResult<
            AuthenticatedIdentity,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
          >
        >
      > identityReader;

    /// <summary>
    /// Captures the builder and identity reader as given, with no checks.
    /// </summary>
    internal ChatMessagesAuthenticatedReader(
      ViewInfo.Builder builder,
      Reader<
          ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
          Writer<
            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
            FSharpResult<
              AuthenticatedIdentity,
              ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
            >
          >
        > identityReader) {
      this.builder = builder;
      this.identityReader = identityReader;
    }
  }

  /// <summary>
  /// Stateless adapter that lifts a finished MessagesView into the Ok case of a Result whose error
  /// case is MessagesErrorView.
  /// </summary>
  [Serializable]
  internal sealed class ChatMessagesViewAsOk
    : FSharpFunc<MessagesView, FSharpResult<MessagesView, MessagesErrorView>>
  {
    internal ChatMessagesViewAsOk() {
    }

    /// <summary>
    /// Never produces Error: any input, null included, comes back unchanged inside Ok.
    /// </summary>
    public override FSharpResult<MessagesView, MessagesErrorView> Invoke(MessagesView ResultValue) =>
      FSharpResult<MessagesView, MessagesErrorView>.NewOk(ResultValue);

    /// <summary>
    /// Single shared instance; the class holds no fields, so one object can serve every caller.
    /// </summary>
    internal static readonly ChatMessagesViewAsOk Instance = new ChatMessagesViewAsOk();
  }

  [Serializable]
  internal sealed partial class MessagesResultReader<TError1, TError2, TError3, TEnvironment, TOutput, TOutputValue>
    : FSharpFunc<
        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
        Writer<
          ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
          FSharpResult<
            FSharpResult<MessagesView, MessagesErrorView>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
          >
        >
      >
  {
    /// <summary>
    /// Reader whose success value is the plain MessagesView. The result type of this class nests it
    /// one level deeper: the outer Result keeps ViewError, while the inner Result separates
    /// MessagesView from MessagesErrorView.
    /// </summary>
    public Reader<
        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
        Writer<
          ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
          FSharpResult<
            MessagesView,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
          >
        >
      > viewReader;

    /// <summary>
    /// Stores the view reader as given, with no checks.
    /// </summary>
    internal MessagesResultReader(
      Reader<
          ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
          Writer<
            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionsView, TOutputValue>>,
            FSharpResult<
              MessagesView,
              ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>
            >
          >
        > viewReader) {
      this.viewReader = viewReader;
    }
  }
}
