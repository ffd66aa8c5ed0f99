/*
 * Selects and runs the view for one Actions screen, chosen by an ActionsLocation value.
 * ActionsScreenForLocation is an F# function object. Its Invoke tests the location case by case
 * and builds a ViewInfo. That ViewInfo's Reader reads an environment whose location type is
 * ActionsLocation and yields a Writer of ViewOutput paired with an FSharpResult of Actions.View or
 * ViewError. Terms and conditions and language arrive ready-made. Chat, about us, instructions,
 * contact us, survey and settings are built over an environment whose location is Unit, mapped to
 * Actions.View and then adapted to the ActionsLocation environment. The chosen reader is invoked
 * once with environment, and its Writer is returned as it is.
 */
namespace GarteNex.Mobile.App;

using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

/// <summary>
/// Module: View
/// </summary>
public static partial class ViewModule
{
    internal sealed partial class ActionsScreenForLocation<TAppViewEnvironmentValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload, TEntityTarget, TAppViewOutputValue>
        : FSharpFunc<ActionsLocation, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>
    {
        /// <summary>
        /// Gets its result in two steps. The if-chain only assembles a ViewInfo for the matching
        /// case and runs nothing. The single Invoke on that ViewInfo's Reader at the end does the
        /// actual reading. Every object created with new in this method is made again on each call,
        /// so no reader chain is kept from one call to the next. The returned Writer is exactly
        /// what that reader produced; this method adds no output of its own and maps no error.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>> Invoke(ActionsLocation a)
        {
            // Declared without a value and assigned in every branch, including the final else, so
            // the compiler's definite-assignment check is met. A branch that left it unassigned
            // would stop the build rather than return a default. Its environment type fixes
            // ActionsLocation as the location type. That is why every branch built over a
            // Unit-location environment needs an adapter as its last step before it can be stored
            // here.
            ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View> viewInfo;
            // Cases are tested in this fixed order and the first true test wins. Any value for
            // which none of the six tests holds falls to the else branch and gets the settings
            // screen. A location case with no test of its own here will therefore show settings
            // instead of failing.
            if (a.IsTermsAndConditions)
            {
                // The terms and conditions info is already typed for the ActionsLocation
                // environment with an Actions.View result. It is assigned directly, without the
                // view mapping and location adapter that the later branches need.
                viewInfo = Actions.ViewModule.infoWhenTermsAndConditions<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>();
            }
            else if (a.IsLanguage)
            {
                // Assigned directly, like the terms branch. Its fifth type argument is
                // TAppViewEnvironmentValue itself, where the terms branch passes
                // AppViewEnvironmentValue<TAppViewEnvironmentValue>.
                viewInfo = Actions.ViewModule.infoWhenLanguage<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, TAppViewEnvironmentValue, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>();
            }
            else if (a.IsChat)
            {
                // builder is used only by MessagesViewFromIdentityReader below; the other chat parts do not
                // receive it.
                var builder = ViewInfoBuilder.viewInfo;
                // The identity given to ChatViewReader has its own reader, separate from the one the
                // messages use. Changing one does not change what the other reads.
                var identity = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, AuthenticatedIdentity>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.LiftChatIdentityReader<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(
                            new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, AuthenticatedIdentity>(Actions.ViewModule.ChatIdentityOfEnvironment<TAppViewEnvironmentValue>.dwg))));
                // This must be built before messages, because MessagesViewFromIdentityReader takes its ViewInfo.
                // The C# declaration order follows the dependency order of the chat parts.
                var messagesIdentity = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, AuthenticatedIdentity>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.LiftMessagesIdentityReader<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(
                            new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, AuthenticatedIdentity>(Actions.ViewModule.MessagesIdentityOfEnvironment<TAppViewEnvironmentValue>.dwh))));
                // Messages are read through messagesIdentity, not identity, and receive builder as
                // well. The resulting ViewInfo yields Actions.Chat.Messages.View, and its failure
                // type is the same ViewError the whole screen uses.
                var messages = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.Chat.Messages.View>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.MessagesViewFromIdentityReader<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(builder, messagesIdentity.ViewInfo)));
                // Wraps messages so that the view value becomes
                // FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>. The
                // outer FSharpResult still carries ViewError, so a result here has two levels. The
                // outer level holds the screen's ViewError. The inner level holds either a
                // messages view or a MessagesErrorView. Which inner case appears is decided inside
                // MessagesViewResult.
                var messagesResult = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.MessagesViewResult<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(messages.ViewInfo)));
                // This has the same types as messagesResult, but it is this ViewInfo, not
                // messagesResult, that ChatViewReader receives. Passing messagesResult directly would
                // skip MessagesOrErrorReader.
                var messagesOrError = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.MessagesOrErrorReader<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(messagesResult.ViewInfo)));
                // The input part comes from Actions.Chat.Input.ViewModule.info. Its type arguments
                // start at the location type Unit, not at a full ViewEnvironment as in the other
                // info calls. It takes no reader built earlier in this branch, so it depends on
                // neither identity nor the messages chain.
                var input = Actions.Chat.Input.ViewModule.info<Unit, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>();
                // ChatViewReader takes identity, messagesOrError and input in that order, and its
                // constructor fixes the order. All three parts read the same Unit-location
                // environment and write to the same output type.
                var chat = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.Chat.View>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.ChatViewReader<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(identity.ViewInfo, messagesOrError.ViewInfo, input.ViewInfo)));
                // ChatViewMapping turns the Actions.Chat.View produced by chat into Actions.View,
                // the value type every branch has to end with. The environment is still the
                // Unit-location one at this point, so chatView cannot yet be stored in viewInfo.
                var chatView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.ChatViewMapping<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(chat.ViewInfo)));
                // ChatAtLocation is the last step of the chat branch and the only chat reader
                // whose environment carries ActionsLocation. The readers inside it can only be run
                // with a Unit-location environment, so the location type changes at this point.
                // Without this wrapper, the chat chain would not match the type of viewInfo.
                viewInfo = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.ChatAtLocation<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(chatView.ViewInfo)));
            }
            else if (a.IsAboutUs)
            {
                // About us is requested with the full Unit-location environment as its first type
                // argument, so this part reads no ActionsLocation. The same three-step shape
                // repeats in the instructions, contact us, survey and settings branches: an info
                // call, a mapping to Actions.View, then a location adapter.
                var aboutUs = Actions.AboutUs.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>();
                // AboutUsViewMapping changes only the view value type, to Actions.View. The
                // environment, ViewOutput and ViewError types are identical on both sides of the
                // wrapper. It receives aboutUs.ViewInfo, so aboutUs must be obtained first.
                var aboutUsView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.AboutUsViewMapping<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(aboutUs.ViewInfo)));
                // DropLocationForAboutUs moves the reader from the Unit-location environment to
                // the ActionsLocation environment that viewInfo needs. The view value stays
                // Actions.View, so this wrapper changes only what the reader is given.
                viewInfo = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.DropLocationForAboutUs<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(aboutUsView.ViewInfo)));
            }
            else if (a.IsInstructions)
            {
                // Instructions follow the about us shape step for step. Only the info source and
                // the two wrapper classes differ, so a change to the shape of one of these
                // branches has the same counterpart in each of the others.
                var instructions = Actions.Instructions.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>();
                // InstructionsViewMapping lifts the instructions result to Actions.View while
                // keeping the Unit-location environment. That is why instructionsView still needs
                // the adapter below before it fits viewInfo.
                var instructionsView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.InstructionsViewMapping<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(instructions.ViewInfo)));
                // DropLocationForInstructions is this branch's location adapter. Like the about us
                // adapter, it takes the already mapped view, so the mapping has to be built first
                // and its ViewInfo passed in.
                viewInfo = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.DropLocationForInstructions<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(instructionsView.ViewInfo)));
            }
            else if (a.IsContactUs)
            {
                // Contact us uses wrapper classes with different name endings from the other
                // branches, but their types give them the same roles. ContactUsViewMapper produces
                // Actions.View, and ContactUsEnvironmentAdapter moves the reader to the
                // ActionsLocation environment.
                var contactUs = Actions.ContactUs.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>();
                var contactUsView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.ContactUsViewMapper<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(contactUs.ViewInfo)));
                // The adapter takes contactUsView, not contactUs. Passing the unmapped info would
                // give a ViewInfo whose value type is not Actions.View, which does not match the
                // type of viewInfo.
                viewInfo = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.ContactUsEnvironmentAdapter<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(contactUsView.ViewInfo)));
            }
            else if (a.IsSurvey)
            {
                // The survey branch has the same three steps: info over the Unit-location
                // environment, then SurveyViewMapper, then SurveyAtLocation.
                var survey = Actions.Survey.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>();
                var surveyView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.SurveyViewMapper<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(survey.ViewInfo)));
                // SurveyAtLocation plays the same role here that ChatAtLocation plays in the chat
                // branch. Its reader takes the ActionsLocation environment, while the surveyView
                // it wraps reads the Unit-location one.
                viewInfo = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.SurveyAtLocation<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(surveyView.ViewInfo)));
            }
            else
            {
                // Settings is the fallback for every location not matched above, so this branch
                // also runs for any case without its own test. It is built the same way as the
                // other Unit-location screens.
                var settings = Actions.Settings.ViewModule.info<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>();
                // SettingsAsView maps the settings result to Actions.View; environment, output and
                // error types stay as they were.
                var settingsView = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.SettingsAsView<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(settings.ViewInfo)));
                // SettingsAtLocation moves the settings reader to the ActionsLocation environment,
                // which completes the last branch that can assign viewInfo.
                viewInfo = new ViewInfo<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>, Actions.View>(
                    new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<TAppViewEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TEntityTarget, AppViewOutputValue<Actions.View, TAppViewOutputValue>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>>>>(
                        new Actions.ViewModule.SettingsAtLocation<TAppViewEnvironmentValue, TEntityTarget, Actions.View, TAppViewOutputValue, TEntityStatusViewPayload1, TEntityStatusViewPayload2, TViewErrorPayload>(settingsView.ViewInfo)));
            }

            // Runs the chosen reader once with environment. Only the branch taken above builds
            // anything. The parts for other screens, such as the several chat readers, are never
            // created on a call that shows a different screen.
            return viewInfo.ViewInfo.Reader.Invoke(environment);
        }
    }
}
