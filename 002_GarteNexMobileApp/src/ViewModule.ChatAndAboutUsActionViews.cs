/*
 * Lifts the chat and about-us section readers into readers that produce the app-wide Actions.View,
 * and adapts a location-free reader to run on an environment that carries an ActionsLocation. Each
 * reader is an F# function from a view environment to a Writer that pairs the accumulated view
 * output with a Result of either a view or a ViewError. The mapping classes run their inner reader
 * and rewrap a successful section view through a shared singleton converter into the matching
 * Actions.View case. They pass the error case and the written output through unchanged.
 * WithoutLocationReader rebuilds the environment without its location before delegating.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

/// <summary>A container for the GarteNex Mobile View.</summary>
public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class ChatViewBuilder<TError1, TError2, TError3, TValue, TOutputValue, TOutput>
        : FSharpFunc<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Reader that resolves the authenticated identity; a failure here comes back as a
        /// ViewError in the outer Result.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> identityReader;

        /// <summary>
        /// The result here is a nested Result. An inner Error carrying a MessagesErrorView is still
        /// an outer Ok, so it does not turn into a ViewError; only the outer Error does.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> messagesReader;

        /// <summary>
        /// Reader for the chat input area, sharing the same environment and output types as the
        /// other two readers, so their Writer outputs can be combined.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Actions.Chat.Input.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> inputReader;

        internal ChatViewBuilder(
            Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> identityReader,
            Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> messagesReader,
            Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Actions.Chat.Input.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> inputReader)
        {
            // The builder only stores the three readers it is given; the constructor does not
            // check them or invoke them.
            this.identityReader = identityReader;
            this.messagesReader = messagesReader;
            this.inputReader = inputReader;
        }
    }

    /// <summary>
    /// F# function value that tags a chat section view as the Chat case of the app-wide
    /// Actions.View union. It carries no state, so the single shared Instance is enough.
    /// </summary>
    [Serializable]
    internal sealed class ToChatView : FSharpFunc<Actions.Chat.View, Actions.View>
    {
        internal static readonly ToChatView Instance = new ToChatView();

        internal ToChatView()
        {
        }

        public override Actions.View Invoke(Actions.Chat.View item)
        {
            // This does no copying or validation; the returned union case holds the same chat view
            // object that was passed in.
            return Actions.View.NewChat(item);
        }
    }

    /// <summary>
    /// Converts a reader that yields Actions.Chat.View into one that yields Actions.View, which
    /// lets chat sit alongside other sections under a single view type.
    /// </summary>
    [Serializable]
    internal sealed class MapChatViewReader<TError1, TError2, TError3, TValue, TOutputValue, TOutput>
        : FSharpFunc<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// The inner reader is invoked once per Invoke, with the caller's environment passed
        /// through as is.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> chatReader;

        internal MapChatViewReader(
            Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> chatReader)
        {
            this.chatReader = chatReader;
        }

        public override Writer<
            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
        {
            // The wrapped F# function sits in the Reader property. Calling it runs the chat reader
            // and yields both its Result and the output it wrote.
            var written = chatReader.Reader.Invoke(environment);
            // ResultModule.Map touches only the Ok case. For example, Ok chatView with output o
            // becomes Ok (Chat chatView) with the same o, while Error e with output o stays Error
            // e with o. The first argument is the value and the second is the output.
            return new Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                ResultModule.Map(ToChatView.Instance, written.Value),
                written.Output);
        }
    }

    /// <summary>
    /// Adapts a reader that expects a Unit location so that it accepts an environment whose
    /// location is an ActionsLocation. The location is simply dropped, so the inner reader cannot
    /// see which location was requested.
    /// </summary>
    [Serializable]
    internal sealed class WithoutLocationReader<TError1, TError2, TError3, TValue, TOutputValue, TOutput>
        : FSharpFunc<
            ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Its output type matches what MapChatViewReader and MapAboutUsViewReader produce, so
        /// either of them can be wrapped here.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;

        internal WithoutLocationReader(
            Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
        {
            this.reader = reader;
        }

        public override Writer<
            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
        {
            // The new environment copies State, Identity, Now and Value in constructor order. It
            // puts null in the location slot, because that is how the F# unit value is
            // represented. The Writer from the inner reader is returned untouched.
            return reader.Reader.Invoke(
                new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>(
                    environment.State,
                    null,
                    environment.Identity,
                    environment.Now,
                    environment.Value));
        }
    }

    /// <summary>
    /// Stateless F# function value that tags an about-us section view as the AboutUs case of
    /// Actions.View. It is used through its shared Instance.
    /// </summary>
    [Serializable]
    internal sealed class ToAboutUsView : FSharpFunc<Actions.AboutUs.View, Actions.View>
    {
        internal static readonly ToAboutUsView Instance = new ToAboutUsView();

        internal ToAboutUsView()
        {
        }

        public override Actions.View Invoke(Actions.AboutUs.View item)
        {
            // Like the chat converter, this wraps the given about-us view into the union case and
            // does nothing else.
            return Actions.View.NewAboutUs(item);
        }
    }

    /// <summary>
    /// Converts a reader that yields Actions.AboutUs.View into one that yields Actions.View, using
    /// the same steps as MapChatViewReader.
    /// </summary>
    [Serializable]
    internal sealed class MapAboutUsViewReader<TError1, TError2, TError3, TValue, TOutputValue, TOutput>
        : FSharpFunc<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Inner reader for the about-us section; it receives the environment exactly as this
        /// reader's caller provides it.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Actions.AboutUs.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> aboutUsReader;

        internal MapAboutUsViewReader(
            Reader<
                ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Actions.AboutUs.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> aboutUsReader)
        {
            this.aboutUsReader = aboutUsReader;
        }

        public override Writer<
            ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
            ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
        {
            // Runs the about-us reader once and keeps both the Result it returns and the view
            // output it wrote.
            var written = aboutUsReader.Reader.Invoke(environment);
            // An Ok about-us view becomes Ok of the AboutUs case, and an Error passes through
            // unchanged. The written output is kept as it is, so nothing logged by the inner
            // reader is lost.
            return new Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                ResultModule.Map(ToAboutUsView.Instance, written.Value),
                written.Output);
        }
    }
}
