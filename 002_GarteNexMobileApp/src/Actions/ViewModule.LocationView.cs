/*
 * Turns an ActionsLocation into the screen for that location and returns a Writer that carries
 * view output together with either a View or a ViewError. LocationView is an F# function value.
 * Its Invoke switches on the location's tag, picks or builds a ViewInfo for that screen, and then
 * runs that ViewInfo's reader against `environment`. Most screens start from a child module's info
 * that reads an environment with Unit in the location slot. That info is mapped to the shared View
 * type and then adapted back to an environment that carries ActionsLocation. The Chat screen is
 * the largest composition: it chains identity, messages, input and chat readers in the order their
 * dependencies require.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App.Actions
{
    public static partial class ViewModule
    {
        internal sealed partial class LocationView<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>
          : FSharpFunc<ActionsLocation, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// Every branch produces a ViewInfo of one closed type, keyed on the ActionsLocation
            /// environment and yielding View, so the single call at the end can serve every tag.
            /// The branches only decide which reader chain sits inside that ViewInfo. A tag with no
            /// case of its own goes to the default branch.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ActionsLocation location)
            {
                // This is left unassigned on purpose. Every case, including default, assigns it
                // before its break, so C# definite assignment holds. A new case that forgets to
                // assign info will not compile.
                ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View> info;
                // Only the union tag is read. Any data carried inside location is never used in
                // this method, so two locations with the same tag get the same reader chain.
                switch (location.Tag)
                {
                    case ActionsLocation.Tags.TermsAndConditions:
                    // default shares the TermsAndConditions body. Any tag not listed below
                    // therefore renders the terms and conditions screen instead of raising an
                    // error.
                    default:
                        // This info comes straight from ViewModule, already keyed on the
                        // ActionsLocation environment and already producing View. For that reason
                        // no view mapping or location adapter is layered on top, unlike the
                        // branches further down.
                        info = ViewModule.infoWhenTermsAndConditions<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>();
                        break;
                    case ActionsLocation.Tags.Language:
                        // This follows the terms branch pattern. The difference is that the
                        // environment-value type argument passed here is TEnvValue itself, not
                        // AppViewEnvironmentValue<TEnvValue>.
                        info = ViewModule.infoWhenLanguage<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, TEnvValue, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>();
                        break;
                    case ActionsLocation.Tags.Chat:
                        {
                            // Every intermediate reader in the Chat branch uses an environment
                            // with Unit in the location slot, so the chat sub-views never see
                            // ActionsLocation. This first reader pulls an AuthenticatedIdentity
                            // out of that environment through
                            // ChatIdentityOfEnvironment<TEnvValue>.dwg.
                            var identityReader = new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, AuthenticatedIdentity>(
                                ChatIdentityOfEnvironment<TEnvValue>.dwg);
                            // LiftChatIdentityReader turns the plain identity reader into one that
                            // returns a Writer around an FSharpResult. That gives it the same
                            // shape as the other ViewInfos, so it can be combined with them. This
                            // is the identity that ChatViewReader receives further down.
                            var identity = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, AuthenticatedIdentity>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new LiftChatIdentityReader<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(identityReader)));

                            // The shared ViewInfo builder is used only by
                            // MessagesViewFromIdentityReader below.
                            var builder = global::GarteNex.Platform.Mvu.ViewInfoBuilder.viewInfo;
                            // This is a second, separate identity reader, built from
                            // MessagesIdentityOfEnvironment<TEnvValue>.dwh. The messages view is
                            // fed from this reader, not from the chat identity above, so the two
                            // identity sources can be changed independently.
                            var messagesIdentityReader = new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, AuthenticatedIdentity>(
                                MessagesIdentityOfEnvironment<TEnvValue>.dwh);
                            // This is lifted the same way as the chat identity, but through
                            // LiftMessagesIdentityReader. It produces a ViewInfo that emits the
                            // shared ViewOutput and ViewError types, which the messages step can
                            // consume.
                            var messagesIdentity = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, AuthenticatedIdentity>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new LiftMessagesIdentityReader<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(messagesIdentityReader)));
                            // The builder and the lifted messages identity combine here into a
                            // reader for Chat.Messages.View. This must be constructed after
                            // messagesIdentity, because it captures messagesIdentity.ViewInfo.
                            var messages = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Chat.Messages.View>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new MessagesViewFromIdentityReader<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(builder, messagesIdentity.ViewInfo)));
                            // The messages view is wrapped in an inner FSharpResult whose error
                            // type is Chat.MessagesErrorView. That inner result is kept apart from
                            // the outer ViewError, so the reader's success value is itself a
                            // result. The outer ViewError stays the channel every branch shares.
                            var messagesResult = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, FSharpResult<Chat.Messages.View, Chat.MessagesErrorView>>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<FSharpResult<Chat.Messages.View, Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new MessagesViewResult<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(messages.ViewInfo)));
                            // MessagesOrErrorReader takes messagesResult.ViewInfo and keeps the
                            // nested result type exactly as it is. Its ViewInfo is the messages
                            // part handed to ChatViewReader, so the chat view receives either a
                            // messages view or a messages error as an ordinary value.
                            var messagesOrError = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, FSharpResult<Chat.Messages.View, Chat.MessagesErrorView>>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<FSharpResult<Chat.Messages.View, Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new MessagesOrErrorReader<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(messagesResult.ViewInfo)));

                            // The input part comes from the Chat.Input module for a Unit location.
                            // Its type arguments match the chat environment value, the output
                            // values and the three error parameters, which lets its ViewInfo be
                            // combined with the other parts.
                            var input = Chat.Input.ViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>, TErrorA, TErrorB, TErrorC>();
                            // ChatViewReader joins three parts into one Chat.View reader: the chat
                            // identity, the messages-or-error result and the input. All three read
                            // the same Unit-location environment and emit the same output and
                            // error types. A mismatch in any of them would stop the composition
                            // from type-checking.
                            var chat = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Chat.View>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new ChatViewReader<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(identity.ViewInfo, messagesOrError.ViewInfo, input.ViewInfo)));
                            // ChatViewMapping turns Chat.View into the shared View type that every
                            // branch must end with. Without this step, the adapter below could not
                            // produce the type that info requires.
                            var chatView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new ChatViewMapping<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(chat.ViewInfo)));
                            // ChatAtLocation adapts the Unit-location chat reader to the
                            // ActionsLocation-keyed environment stored in info. Only the location
                            // slot changes. State, identity, DateTimeOffset and the environment
                            // value pass through with the same types.
                            info = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new ChatAtLocation<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(chatView.ViewInfo)));
                            break;
                        }
                    // The five branches from Instructions onward share one three-step shape.
                    // First, get the child module's info for a Unit-location environment. Second,
                    // map its result to View. Third, adapt the environment so the final ViewInfo
                    // is keyed on ActionsLocation.
                    case ActionsLocation.Tags.Instructions:
                        {
                            // The child info is requested with the full environment, output and
                            // error types spelled out, so its result type already lines up with
                            // the mapper on the next line.
                            var instructions = Instructions.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>();
                            // InstructionsViewMapping converts the instructions result into the
                            // shared View, still reading the Unit-location environment.
                            var instructionsView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new InstructionsViewMapping<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(instructions.ViewInfo)));
                            // DropLocationForInstructions changes only the location slot of the
                            // environment, from Unit to ActionsLocation, so the instructions
                            // reader fits into info.
                            info = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new DropLocationForInstructions<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(instructionsView.ViewInfo)));
                            break;
                        }
                    case ActionsLocation.Tags.AboutUs:
                        {
                            // The AboutUs branch follows the same three steps as Instructions,
                            // starting from AboutUs.ViewModule.info.
                            var aboutUs = AboutUs.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>();
                            // AboutUsViewMapping maps the child result to View before the location
                            // is adapted. The adapter below expects a reader that already yields
                            // View.
                            var aboutUsView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new AboutUsViewMapping<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(aboutUs.ViewInfo)));
                            // DropLocationForAboutUs performs the same Unit-to-ActionsLocation
                            // environment adaptation as the Instructions branch.
                            info = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new DropLocationForAboutUs<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(aboutUsView.ViewInfo)));
                            break;
                        }
                    case ActionsLocation.Tags.ContactUs:
                        {
                            // The ContactUs branch starts from ContactUs.ViewModule.info, with the
                            // same Unit-location environment and error types as its siblings.
                            var contactUs = ContactUs.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>();
                            // ContactUsViewMapper maps the contact-us result to the shared View.
                            var contactUsView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new ContactUsViewMapper<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(contactUs.ViewInfo)));
                            // ContactUsEnvironmentAdapter does the same adaptation job as the
                            // DropLocationFor types: it turns the Unit-location reader into one
                            // keyed on ActionsLocation.
                            info = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new ContactUsEnvironmentAdapter<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(contactUsView.ViewInfo)));
                            break;
                        }
                    case ActionsLocation.Tags.Survey:
                        {
                            // The Survey branch follows the same pattern, starting from
                            // Survey.ViewModule.info for a Unit-location environment.
                            var survey = Survey.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>();
                            // SurveyViewMapper maps the survey result to View so the location
                            // adapter can wrap it.
                            var surveyView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new SurveyViewMapper<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(survey.ViewInfo)));
                            // SurveyAtLocation lifts the survey reader to the
                            // ActionsLocation-keyed environment required by info.
                            info = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new SurveyAtLocation<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(surveyView.ViewInfo)));
                            break;
                        }
                    case ActionsLocation.Tags.Settings:
                        {
                            // The Settings branch, the last explicit case, starts from
                            // Settings.ViewModule.info with the same generic arguments as the
                            // other child screens.
                            var settings = Settings.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>();
                            // SettingsAsView maps the settings result to the shared View.
                            var settingsView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new SettingsAsView<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(settings.ViewInfo)));
                            // SettingsAtLocation adapts the settings reader to the ActionsLocation
                            // environment. This completes the last branch that assigns info.
                            info = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
                                new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutValueA, TOutValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                                    new SettingsAtLocation<TEnvValue, TOutput, TOutValueA, TOutValueB, TErrorA, TErrorB, TErrorC>(settingsView.ViewInfo)));
                            break;
                        }
                }
                // Runs the selected reader against `environment` and returns its Writer directly.
                // That Writer holds whatever ViewOutput the chain emitted, plus either the View or
                // the first ViewError produced along that chain.
                return info.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
