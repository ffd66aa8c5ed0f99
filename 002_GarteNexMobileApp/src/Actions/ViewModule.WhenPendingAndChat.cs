/*
 * Adapts reader-writer view computations so that their successful results fit wider result types,
 * while errors and the written output stay as they are. Each public function wraps the given
 * Reader in a new one that runs it against the same environment and rewrites only the Ok value,
 * using a static F# function built once. whenPending turns a pending messages view into an inner
 * error case, and chat lifts a chat view into the top-level View union.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using LoginStatus = GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>;
using MessagesErrorView = GarteNex.Mobile.App.Actions.Chat.MessagesErrorView;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;
using MessagesWhenPendingView = GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View;
using PrincipalStatus = GarteNex.Platform.Mvu.EntityStatusView<string>;

namespace GarteNex.Mobile.App.Actions;

public static partial class ViewModule {
    /// <summary>
    /// Maps a pending messages view to the inner result's Error branch, wrapped as WhenPending, so
    /// a consumer expecting a messages view gets a typed reason instead. It is stored as a static
    /// FSharpFunc so every call to whenPending reuses the same delegate.
    /// </summary>
    private static readonly FSharpFunc<MessagesWhenPendingView, FSharpResult<MessagesView, MessagesErrorView>> pendingAsError =
        FuncConvert.FromFunc<MessagesWhenPendingView, FSharpResult<MessagesView, MessagesErrorView>>(
            view => FSharpResult<MessagesView, MessagesErrorView>.NewError(
                MessagesErrorView.NewWhenPending(view)
            )
        );

    /// <summary>
    /// Wraps a chat view in the Chat case of View; it is cached in the same way as pendingAsError.
    /// </summary>
    private static readonly FSharpFunc<Chat.View, View> toChat =
        FuncConvert.FromFunc<Chat.View, View>(item => View.NewChat(item));

    /// <summary>
    /// The result is nested: an outer Error keeps the ViewError from the source reader, and an
    /// outer Ok always holds an inner Error(WhenPending ...), never an inner Ok, because
    /// pendingAsError only builds Error values.
    /// </summary>
    public static Reader<
        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
        Writer<
            ViewOutput<EntityTarget, TPayload, AppViewOutputValue<TFirstValue, TSecondValue>>,
            FSharpResult<
                FSharpResult<MessagesView, MessagesErrorView>,
                ViewError<LoginStatus, PrincipalStatus, TAccessKeyStatus, TChatStatus, TMessagesStatus>
            >
        >
    > whenPending<TEnvironment, TPayload, TFirstValue, TSecondValue, TAccessKeyStatus, TChatStatus, TMessagesStatus>(
        Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            Writer<
                ViewOutput<EntityTarget, TPayload, AppViewOutputValue<TFirstValue, TSecondValue>>,
                FSharpResult<
                    MessagesWhenPendingView,
                    ViewError<LoginStatus, PrincipalStatus, TAccessKeyStatus, TChatStatus, TMessagesStatus>
                >
            >
        > reader
    ) => new(
        FuncConvert.FromFunc<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            Writer<
                ViewOutput<EntityTarget, TPayload, AppViewOutputValue<TFirstValue, TSecondValue>>,
                FSharpResult<
                    FSharpResult<MessagesView, MessagesErrorView>,
                    ViewError<LoginStatus, PrincipalStatus, TAccessKeyStatus, TChatStatus, TMessagesStatus>
                >
            >
        >(environment => {
            // The environment is handed straight to the wrapped reader; nothing in this lambda
            // reads it.
            var writer = reader.Reader.Invoke(environment);
            // ResultModule.Map applies pendingAsError only to an Ok value, so an outer ViewError
            // passes through unmapped, and writer.Output is passed along so output written by the
            // source reader is not lost.
            return new(
                ResultModule.Map(pendingAsError, writer.Value),
                writer.Output
            );
        })
    );

    /// <summary>
    /// Same shape as whenPending, but a successful Chat.View becomes View.Chat, so chat-specific
    /// readers can be combined where a general View result is expected.
    /// </summary>
    public static Reader<
        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
        Writer<
            ViewOutput<EntityTarget, TPayload, AppViewOutputValue<TFirstValue, TSecondValue>>,
            FSharpResult<View, ViewError<LoginStatus, PrincipalStatus, TAccessKeyStatus, TChatStatus, TMessagesStatus>>
        >
    > chat<TEnvironment, TPayload, TFirstValue, TSecondValue, TAccessKeyStatus, TChatStatus, TMessagesStatus>(
        Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            Writer<
                ViewOutput<EntityTarget, TPayload, AppViewOutputValue<TFirstValue, TSecondValue>>,
                FSharpResult<Chat.View, ViewError<LoginStatus, PrincipalStatus, TAccessKeyStatus, TChatStatus, TMessagesStatus>>
            >
        > reader
    ) => new(
        FuncConvert.FromFunc<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
            Writer<
                ViewOutput<EntityTarget, TPayload, AppViewOutputValue<TFirstValue, TSecondValue>>,
                FSharpResult<View, ViewError<LoginStatus, PrincipalStatus, TAccessKeyStatus, TChatStatus, TMessagesStatus>>
            >
        >(environment => {
            var writer = reader.Reader.Invoke(environment);
            // As in whenPending, only an Ok value is mapped through toChat; a ViewError and the
            // source reader's output are returned unchanged.
            return new(
                ResultModule.Map(toChat, writer.Value),
                writer.Output
            );
        })
    );
}
