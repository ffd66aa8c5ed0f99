/*
 * Picks and runs the view for an actions-screen location. Invoke switches on the location's tag
 * and builds a ViewInfo for that screen. Most screens build their own ViewInfo over a
 * Unit-location environment. A mapping wrapper and then an outer wrapper turn it into a ViewInfo
 * over the ActionsLocation environment, with Actions.View as its view. Once a branch has set info,
 * its reader is invoked once with environment, and that writer of outputs plus a view-or-error
 * result is returned.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ActionsScreenByLocationTag<d, e, f, a, b, c>
        : FSharpFunc<ActionsLocation, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The location only chooses the branch through its tag. The reader at the end is given
        /// environment, not location, so any data the screen needs must come from there.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ActionsLocation location)
        {
            // Left unassigned on purpose: every branch, the default included, assigns it, and the
            // compiler's definite-assignment check fails if a new case forgets to.
            ViewInfo<
                ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                Actions.View> info;

            switch (location.Tag)
            {
                case ActionsLocation.Tags.Language:
                    // Language needs no adapter chain, because this call already returns a
                    // ViewInfo typed over the ActionsLocation environment and Actions.View.
                    info = Actions.ViewModule.infoWhenLanguage<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, a,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;

                case ActionsLocation.Tags.Chat:
                {
                    // The chat combines three readers: the identity, the checked message list and
                    // the input box. Each is built separately and joined in ChatViewReader.
                    var identity = ToViewInfo(new Actions.ViewModule.LiftChatIdentityReader<a, b, Actions.View, c, d, e, f>(
                        new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, AuthenticatedIdentity>(Actions.ViewModule.ChatIdentityOfEnvironment<a>.dwg)));
                    // Fetched before the message steps because MessagesViewFromIdentityReader needs the builder together with
                    // the message identity.
                    ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
                    // The message list runs as a chain, each step wrapping the previous one's
                    // ViewInfo: identity, messages, result, checked. Reordering the steps changes
                    // what ChatViewReader receives.
                    var messagesIdentity = ToViewInfo(new Actions.ViewModule.LiftMessagesIdentityReader<a, b, Actions.View, c, d, e, f>(
                        new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, AuthenticatedIdentity>(Actions.ViewModule.MessagesIdentityOfEnvironment<a>.dwh)));
                    // The reader built here wraps messagesIdentity.ViewInfo, and the next two
                    // steps each wrap the ViewInfo made just before them. So only messagesChecked,
                    // the last one, is handed on to the chat.
                    var messages = ToViewInfo(new Actions.ViewModule.MessagesViewFromIdentityReader<a, b, Actions.View, c, d, e, f>(builder, messagesIdentity.ViewInfo));
                    var messagesResult = ToViewInfo(new Actions.ViewModule.MessagesViewResult<a, b, Actions.View, c, d, e, f>(messages.ViewInfo));
                    var messagesChecked = ToViewInfo(new Actions.ViewModule.MessagesOrErrorReader<a, b, Actions.View, c, d, e, f>(messagesResult.ViewInfo));
                    // Unlike the other parts, the input comes straight from its module's info and
                    // is not wrapped with ToViewInfo; only its ViewInfo is passed on.
                    var input = Actions.Chat.Input.ViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<a>, b, AppViewOutputValue<Actions.View, c>, d, e, f>();
                    // The three parts are passed in the order identity, checked messages, input.
                    // Swapping them breaks the generic types or, where the types match, gives each
                    // part the wrong role.
                    var chat = ToViewInfo(new Actions.ViewModule.ChatViewReader<a, b, Actions.View, c, d, e, f>(identity.ViewInfo, messagesChecked.ViewInfo, input.ViewInfo));
                    // Same two-step finish as the other screens: map the chat into the actions
                    // view, then wrap it so it runs under the ActionsLocation environment that
                    // info needs.
                    var chatAsActions = ToViewInfo(new Actions.ViewModule.ChatViewMapping<a, b, Actions.View, c, d, e, f>(chat.ViewInfo));
                    info = ToViewInfo(new Actions.ViewModule.ChatAtLocation<a, b, Actions.View, c, d, e, f>(chatAsActions.ViewInfo));
                    break;
                }

                case ActionsLocation.Tags.Instructions:
                {
                    // Built over a Unit location, so it cannot be assigned to info directly; the
                    // two wrappers below change the view and environment types to the ones info
                    // declares.
                    var instructions = Actions.Instructions.ViewModule.info<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    var instructionsAsActions = ToViewInfo(new Actions.ViewModule.InstructionsViewMapping<a, b, Actions.View, c, d, e, f>(instructions.ViewInfo));
                    // The outer wrapper is what gives the result the ActionsLocation environment
                    // type. Without it, the assignment to info does not compile.
                    info = ToViewInfo(new Actions.ViewModule.DropLocationForInstructions<a, b, Actions.View, c, d, e, f>(instructionsAsActions.ViewInfo));
                    break;
                }

                case ActionsLocation.Tags.AboutUs:
                {
                    // Built the same way as Instructions: a module-level info over a Unit
                    // location, then a mapper and an outer wrapper.
                    var aboutUs = Actions.AboutUs.ViewModule.info<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    var aboutUsAsActions = ToViewInfo(new Actions.ViewModule.AboutUsViewMapping<a, b, Actions.View, c, d, e, f>(aboutUs.ViewInfo));
                    info = ToViewInfo(new Actions.ViewModule.DropLocationForAboutUs<a, b, Actions.View, c, d, e, f>(aboutUsAsActions.ViewInfo));
                    break;
                }

                case ActionsLocation.Tags.ContactUs:
                {
                    var contactUs = Actions.ContactUs.ViewModule.info<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    // Built the same way as the screens above, even though the wrapper names
                    // differ; the outer wrapper is still the one whose type matches info.
                    var contactUsAsActions = ToViewInfo(new Actions.ViewModule.ContactUsViewMapper<a, b, Actions.View, c, d, e, f>(contactUs.ViewInfo));
                    info = ToViewInfo(new Actions.ViewModule.ContactUsEnvironmentAdapter<a, b, Actions.View, c, d, e, f>(contactUsAsActions.ViewInfo));
                    break;
                }

                case ActionsLocation.Tags.Survey:
                {
                    var survey = Actions.Survey.ViewModule.info<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    // Survey follows the same two-wrapper pattern; the outer SurveyAtLocation is
                    // the one whose reader type matches info.
                    var surveyAsActions = ToViewInfo(new Actions.ViewModule.SurveyViewMapper<a, b, Actions.View, c, d, e, f>(survey.ViewInfo));
                    info = ToViewInfo(new Actions.ViewModule.SurveyAtLocation<a, b, Actions.View, c, d, e, f>(surveyAsActions.ViewInfo));
                    break;
                }

                case ActionsLocation.Tags.Settings:
                {
                    var settings = Actions.Settings.ViewModule.info<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    // Settings also uses a view-mapping step followed by a location wrapper.
                    var settingsAsActions = ToViewInfo(new Actions.ViewModule.SettingsAsView<a, b, Actions.View, c, d, e, f>(settings.ViewInfo));
                    info = ToViewInfo(new Actions.ViewModule.SettingsAtLocation<a, b, Actions.View, c, d, e, f>(settingsAsActions.ViewInfo));
                    break;
                }

                // Any tag not matched above lands here, so a new ActionsLocation tag with no case
                // of its own silently shows the terms-and-conditions view.
                default:
                    info = Actions.ViewModule.infoWhenTermsAndConditions<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;
            }

            // Only here is the chosen reader actually run. Everything before this line just builds
            // readers, so no screen does work until this call.
            return info.ViewInfo.Reader.Invoke(environment);
        }

        /// <summary>
        /// Wraps an F# function in a Reader and then a ViewInfo. The type arguments are inferred
        /// from the FSharpFunc subclass passed in, so each wrapper's Invoke signature alone decides
        /// the ViewInfo type that comes out.
        /// </summary>
        private static ViewInfo<TEnv, TOut, TErr, TView> ToViewInfo<TEnv, TOut, TErr, TView>(
            FSharpFunc<TEnv, Writer<TOut, FSharpResult<TView, TErr>>> render)
        {
            return new ViewInfo<TEnv, TOut, TErr, TView>(new Reader<TEnv, Writer<TOut, FSharpResult<TView, TErr>>>(render));
        }
    }
}
