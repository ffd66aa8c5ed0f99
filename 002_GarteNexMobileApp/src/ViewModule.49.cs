using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ug<d, e, f, a, b, c>
        : FSharpFunc<ActionsLocation, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ActionsLocation location)
        {
            ViewInfo<
                ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                Actions.View> info;

            // Each case only assembles a reader; nothing is rendered until the single call at the
            // end.
            switch (location.Tag)
            {
                case 1:
                    // Language and terms are built over the full ActionsLocation environment,
                    // while the screens in cases 2 to 7 read an environment whose location is
                    // Unit.
                    info = Actions.ViewModule.infoWhenLanguage<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, a,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;

                case 2:
                {
                    // The chat combines three readers: the identity, the checked message list and
                    // the input box. Each is built separately and joined in tm.
                    var identity = ToViewInfo(new rr<d, e, f, a, b, c>(
                        new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, AuthenticatedIdentity>(rq<a>.dbo)));
                    // Fetched before the message steps because te needs the builder together with
                    // the message identity.
                    ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
                    // The message list runs as a chain, each step wrapping the previous one's
                    // ViewInfo: identity, messages, result, checked. Reordering the steps changes
                    // what tm receives.
                    var messagesIdentity = ToViewInfo(new rt<d, e, f, a, b, c>(
                        new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, AuthenticatedIdentity>(rs<a>.dbp)));
                    var messages = ToViewInfo(new te<d, e, f, a, b, c>(builder, messagesIdentity.ViewInfo));
                    var messagesResult = ToViewInfo(new tg<d, e, f, a, b, c>(messages.ViewInfo));
                    var messagesChecked = ToViewInfo(new tl<d, e, f, a, b, c>(messagesResult.ViewInfo));
                    var input = Actions.Chat.Input.ViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<a>, b, AppViewOutputValue<Actions.View, c>, d, e, f>();
                    var chat = ToViewInfo(new tm<d, e, f, a, b, c>(identity.ViewInfo, messagesChecked.ViewInfo, input.ViewInfo));
                    var chatAsActions = ToViewInfo(new tp<d, e, f, a, b, c>(chat.ViewInfo));
                    info = ToViewInfo(new tq<d, e, f, a, b, c>(chatAsActions.ViewInfo));
                    break;
                }

                case 3:
                {
                    var instructions = Actions.Instructions.ViewModule.info<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    // The screen's ViewInfo is wrapped twice so that this branch yields the same
                    // ViewInfo type as info. The same pattern appears in cases 4 to 7.
                    var instructionsAsActions = ToViewInfo(new tv<d, e, f, a, b, c>(instructions.ViewInfo));
                    info = ToViewInfo(new tw<d, e, f, a, b, c>(instructionsAsActions.ViewInfo));
                    break;
                }

                case 4:
                {
                    var aboutUs = Actions.AboutUs.ViewModule.info<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    var aboutUsAsActions = ToViewInfo(new ts<d, e, f, a, b, c>(aboutUs.ViewInfo));
                    info = ToViewInfo(new tt<d, e, f, a, b, c>(aboutUsAsActions.ViewInfo));
                    break;
                }

                case 5:
                {
                    var contactUs = Actions.ContactUs.ViewModule.info<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    var contactUsAsActions = ToViewInfo(new ty<d, e, f, a, b, c>(contactUs.ViewInfo));
                    info = ToViewInfo(new tz<d, e, f, a, b, c>(contactUsAsActions.ViewInfo));
                    break;
                }

                case 6:
                {
                    var survey = Actions.Survey.ViewModule.info<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    var surveyAsActions = ToViewInfo(new ub<d, e, f, a, b, c>(survey.ViewInfo));
                    info = ToViewInfo(new uc<d, e, f, a, b, c>(surveyAsActions.ViewInfo));
                    break;
                }

                case 7:
                {
                    var settings = Actions.Settings.ViewModule.info<
                        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    var settingsAsActions = ToViewInfo(new ue<d, e, f, a, b, c>(settings.ViewInfo));
                    info = ToViewInfo(new uf<d, e, f, a, b, c>(settingsAsActions.ViewInfo));
                    break;
                }

                // Any tag outside 1 to 7, including 0, falls through to the terms and conditions
                // screen, so an unmatched location still renders something.
                default:
                    info = Actions.ViewModule.infoWhenTermsAndConditions<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>,
                        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;
            }

            // The one point where rendering happens, using the environment held by this closure,
            // so no case's screen is built unless its location is chosen.
            return info.ViewInfo.Reader.Invoke(environment);
        }

        /// <summary>
        /// Wraps a render function in a Reader and then a ViewInfo without invoking it, so the
        /// cases can chain wrappers lazily.
        /// </summary>
        private static ViewInfo<TEnv, TOut, TErr, TView> ToViewInfo<TEnv, TOut, TErr, TView>(
            FSharpFunc<TEnv, Writer<TOut, FSharpResult<TView, TErr>>> render)
        {
            return new ViewInfo<TEnv, TOut, TErr, TView>(new Reader<TEnv, Writer<TOut, FSharpResult<TView, TErr>>>(render));
        }
    }
}
