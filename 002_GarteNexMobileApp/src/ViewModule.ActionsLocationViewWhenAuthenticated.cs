/*
 * Turns an authenticated user's current actions location into a runnable view pipeline and runs
 * it. The switch on the location tag picks or assembles a ViewInfo for that screen. Most screens
 * follow the same two steps: first, build the screen's own info over UnitEnvironment, whose second
 * type argument is Unit instead of ActionsLocation. Second, map its view type to ActionsView, then
 * adapt the result to ActionsEnvironment. Chat adds a deeper chain of identity, messages and input
 * readers. The result is an Output writer paired with an F# Result of ActionsView or Error.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Unit = Microsoft.FSharp.Core.Unit;
using ActionsView = GarteNex.Mobile.App.Actions.View;
using ChatView = GarteNex.Mobile.App.Actions.Chat.View;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;
using MessagesErrorView = GarteNex.Mobile.App.Actions.Chat.MessagesErrorView;
using InputView = GarteNex.Mobile.App.Actions.Chat.Input.View;
using AboutUsView = GarteNex.Mobile.App.Actions.AboutUs.View;
using InstructionsView = GarteNex.Mobile.App.Actions.Instructions.View;
using ContactUsView = GarteNex.Mobile.App.Actions.ContactUs.View;
using SurveyView = GarteNex.Mobile.App.Actions.Survey.View;
using SettingsView = GarteNex.Mobile.App.Actions.Settings.View;

namespace GarteNex.Mobile.App
{
    using UnitEnvironment = ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
    using ActionsEnvironment = ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
    using Output = ViewOutput<EntityTarget, Location, AppViewOutputValue<ActionsView, MVOption<Never>>>;
    using Error = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>;

    public static partial class ViewModule
    {
        internal sealed partial class ActionsLocationView : FSharpFunc<ActionsLocation, Writer<Output, FSharpResult<ActionsView, Error>>>
        {
            /// <summary>
            /// Each call only composes reader objects for the given location. No view work happens
            /// until the final line runs the chosen reader, so the whole chain is rebuilt on every
            /// call.
            /// </summary>
            public override Writer<Output, FSharpResult<ActionsView, Error>> Invoke(ActionsLocation location)
            {
                // Every arm, the default included, assigns this before leaving the switch. That is
                // what lets the final line read it without a null check.
                ViewInfo<ActionsEnvironment, Output, Error, ActionsView> info;
                // Tags not listed below, whatever they are, go to the default arm and get the
                // terms-and-conditions view.
                switch (location.Tag)
                {
                    case ActionsLocation.Tags.Language:
                        // Language needs no mapping or adapter here because this helper is generic
                        // over State and ActionsLocation directly. It returns info already typed
                        // over ActionsEnvironment.
                        info = Actions.ViewModule.infoWhenLanguage<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, Unit, Output, Error>();
                        break;

                    case ActionsLocation.Tags.Chat:
                    {
                        // Chat starts by reading the AuthenticatedIdentity out of the Unit-located
                        // environment. The lift wraps that plain reader so it yields a Writer of
                        // Output with an Ok result, fitting the ViewInfo shape its siblings use.
                        var identityReader = new Reader<UnitEnvironment, AuthenticatedIdentity>(Actions.ViewModule.ChatIdentityOfEnvironment<Unit>.dwg);
                        var identityInfo = new ViewInfo<UnitEnvironment, Output, Error, AuthenticatedIdentity>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<AuthenticatedIdentity, Error>>>(
                                new Actions.ViewModule.LiftChatIdentityReader<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(identityReader)));

                        // The shared ViewInfo builder is handed to the messages reader below,
                        // which uses it to compose its identity input into a MessagesView.
                        var builder = ViewInfoBuilder.viewInfo;
                        // The messages branch gets its own identity reader and lift. These
                        // parallel the chat identity pair but are separate instances, each fed to
                        // a different consumer.
                        var messagesIdentityReader = new Reader<UnitEnvironment, AuthenticatedIdentity>(Actions.ViewModule.MessagesIdentityOfEnvironment<Unit>.dwh);
                        var messagesIdentityInfo = new ViewInfo<UnitEnvironment, Output, Error, AuthenticatedIdentity>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<AuthenticatedIdentity, Error>>>(
                                new Actions.ViewModule.LiftMessagesIdentityReader<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(messagesIdentityReader)));

                        // The messages view is derived from the messages identity info only, not
                        // from the chat identity built earlier.
                        var messagesInfo = new ViewInfo<UnitEnvironment, Output, Error, MessagesView>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<MessagesView, Error>>>(
                                new Actions.ViewModule.MessagesViewFromIdentityReader<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(builder, messagesIdentityInfo.ViewInfo)));
                        // The value type changes from MessagesView to a Result of MessagesView or
                        // MessagesErrorView. This lets the chat carry a messages failure as an
                        // ordinary value, while the outer Error channel still exists beside it.
                        var messagesResultInfo = new ViewInfo<UnitEnvironment, Output, Error, FSharpResult<MessagesView, MessagesErrorView>>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, Error>>>(
                                new Actions.ViewModule.MessagesViewResult<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(messagesInfo.ViewInfo)));
                        // The value type is unchanged across this step. This reader wraps the
                        // result-typed messages info once more before the chat view consumes it.
                        var messagesOrErrorInfo = new ViewInfo<UnitEnvironment, Output, Error, FSharpResult<MessagesView, MessagesErrorView>>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<FSharpResult<MessagesView, MessagesErrorView>, Error>>>(
                                new Actions.ViewModule.MessagesOrErrorReader<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(messagesResultInfo.ViewInfo)));

                        // The input box is built over the same environment, output and error types
                        // as its siblings. ChatViewReader needs all three parts to agree on these
                        // types.
                        ViewInfo<UnitEnvironment, Output, Error, InputView> inputInfo =
                            Actions.Chat.Input.ViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<Unit>, Location, AppViewOutputValue<ActionsView, MVOption<Never>>, EntityStatusView<string>, Unit, Unit>();

                        // ChatViewReader takes its three parts in a fixed order: identity,
                        // messages-or-error, then input. All three share UnitEnvironment, Output
                        // and Error, so their writers and errors can be combined.
                        var chatInfo = new ViewInfo<UnitEnvironment, Output, Error, ChatView>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<ChatView, Error>>>(
                                new Actions.ViewModule.ChatViewReader<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(identityInfo.ViewInfo, messagesOrErrorInfo.ViewInfo, inputInfo.ViewInfo)));
                        // The chat-specific view type is mapped to the common ActionsView, so
                        // every arm ends with the same value type.
                        var chatActionsInfo = new ViewInfo<UnitEnvironment, Output, Error, ActionsView>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.ChatViewMapping<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(chatInfo.ViewInfo)));
                        // Only this outermost adapter accepts ActionsEnvironment. It feeds the
                        // inner chain the Unit-located environment that everything built above
                        // expects.
                        info = new ViewInfo<ActionsEnvironment, Output, Error, ActionsView>(
                            new Reader<ActionsEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.ChatAtLocation<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(chatActionsInfo.ViewInfo)));
                        break;
                    }

                    // Instructions follows the common two-step pattern. Its own info is built over
                    // UnitEnvironment, mapped to ActionsView, then adapted to ActionsEnvironment.
                    case ActionsLocation.Tags.Instructions:
                    {
                        ViewInfo<UnitEnvironment, Output, Error, InstructionsView> instructionsInfo =
                            Actions.Instructions.ViewModule.info<UnitEnvironment, Output, Error>();
                        // The mapping changes only the value type, InstructionsView to
                        // ActionsView. Environment, output and error types stay as they are.
                        var instructionsActionsInfo = new ViewInfo<UnitEnvironment, Output, Error, ActionsView>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.InstructionsViewMapping<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(instructionsInfo.ViewInfo)));
                        // This adapter is what lets the Unit-located instructions info run where
                        // the caller supplies ActionsEnvironment.
                        info = new ViewInfo<ActionsEnvironment, Output, Error, ActionsView>(
                            new Reader<ActionsEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.DropLocationForInstructions<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(instructionsActionsInfo.ViewInfo)));
                        break;
                    }

                    // About-us uses the same pattern as instructions, with its own mapping and
                    // adapter classes.
                    case ActionsLocation.Tags.AboutUs:
                    {
                        ViewInfo<UnitEnvironment, Output, Error, AboutUsView> aboutUsInfo =
                            Actions.AboutUs.ViewModule.info<UnitEnvironment, Output, Error>();
                        var aboutUsActionsInfo = new ViewInfo<UnitEnvironment, Output, Error, ActionsView>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.AboutUsViewMapping<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(aboutUsInfo.ViewInfo)));
                        info = new ViewInfo<ActionsEnvironment, Output, Error, ActionsView>(
                            new Reader<ActionsEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.DropLocationForAboutUs<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(aboutUsActionsInfo.ViewInfo)));
                        break;
                    }

                    // Contact-us uses the same pattern, through a mapper and an environment
                    // adapter.
                    case ActionsLocation.Tags.ContactUs:
                    {
                        ViewInfo<UnitEnvironment, Output, Error, ContactUsView> contactUsInfo =
                            Actions.ContactUs.ViewModule.info<UnitEnvironment, Output, Error>();
                        var contactUsActionsInfo = new ViewInfo<UnitEnvironment, Output, Error, ActionsView>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.ContactUsViewMapper<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(contactUsInfo.ViewInfo)));
                        info = new ViewInfo<ActionsEnvironment, Output, Error, ActionsView>(
                            new Reader<ActionsEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.ContactUsEnvironmentAdapter<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(contactUsActionsInfo.ViewInfo)));
                        break;
                    }

                    // The survey screen uses the same pattern, through a mapper and a location
                    // adapter.
                    case ActionsLocation.Tags.Survey:
                    {
                        ViewInfo<UnitEnvironment, Output, Error, SurveyView> surveyInfo =
                            Actions.Survey.ViewModule.info<UnitEnvironment, Output, Error>();
                        var surveyActionsInfo = new ViewInfo<UnitEnvironment, Output, Error, ActionsView>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.SurveyViewMapper<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(surveyInfo.ViewInfo)));
                        info = new ViewInfo<ActionsEnvironment, Output, Error, ActionsView>(
                            new Reader<ActionsEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.SurveyAtLocation<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(surveyActionsInfo.ViewInfo)));
                        break;
                    }

                    // Settings uses the same pattern. SettingsAsView maps to ActionsView, and
                    // SettingsAtLocation adapts the environment.
                    case ActionsLocation.Tags.Settings:
                    {
                        ViewInfo<UnitEnvironment, Output, Error, SettingsView> settingsInfo =
                            Actions.Settings.ViewModule.info<UnitEnvironment, Output, Error>();
                        var settingsActionsInfo = new ViewInfo<UnitEnvironment, Output, Error, ActionsView>(
                            new Reader<UnitEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.SettingsAsView<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(settingsInfo.ViewInfo)));
                        info = new ViewInfo<ActionsEnvironment, Output, Error, ActionsView>(
                            new Reader<ActionsEnvironment, Writer<Output, FSharpResult<ActionsView, Error>>>(
                                new Actions.ViewModule.SettingsAtLocation<Unit, Location, ActionsView, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(settingsActionsInfo.ViewInfo)));
                        break;
                    }

                    default:
                        // Unlike the language helper, this one takes AppViewEnvironmentValue<Unit>
                        // as its fifth type argument instead of Unit. It also already yields info
                        // over ActionsEnvironment, so no adapter is needed.
                        info = Actions.ViewModule.infoWhenTermsAndConditions<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>, Output, Error>();
                        break;
                }

                // This line runs the selected pipeline against the environment this instance
                // holds. The writer output and the Ok or Error result come back to the caller
                // unchanged.
                return info.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
