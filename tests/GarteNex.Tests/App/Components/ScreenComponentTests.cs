/*
 * Renders single screen components with bUnit, enters input, submits forms and clicks buttons,
 * then checks both the markup and the commands handed to OnCommand. A generic Render helper sets
 * Arg, View and OnCommand for any PureComponentBase and lets a test add parameters, such as a
 * cascading value. Input builds a command status with no attempt yet, the starting state for each
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Tests.App.Components.Screens;

using Authentication = GarteNex.Mobile.App.Shared.Authentication;
using Language = GarteNex.Mobile.App.Shared.Language;
using SendMessageCommandRequest = GarteNex.Mobile.App.Shared.Chat.SendMessageCommandRequest;
using SendCurrentLocationCommandRequest = GarteNex.Mobile.App.Shared.Chat.SendCurrentLocationCommandRequest;
using PhoneNumberEntry = GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry;
using VerificationCodeEntry = GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;
using Actions = GarteNex.Mobile.App.Actions;
using Call = GarteNex.Mobile.App.Actions.Call;
using Sos = GarteNex.Mobile.App.Actions.Sos;
using LanguagePanel = GarteNex.Mobile.App.Actions.Language;
using ChatInput = GarteNex.Mobile.App.Actions.Chat.Input;
using Profile = GarteNex.Mobile.App.Pages.Profile;
using MU = GarteNex.P.MobileUser;
using User = GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>;
using Request = GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest;
using InitiatorKey = GarteNex.Shared.Initiator.Key;

public class ScreenComponentTests : BunitContext
{
    /// <summary>
    /// A command status in its input state with no attempt recorded.
    /// </summary>
    static CommandStatus<TRequest, string> Input<TRequest>() =>
        CommandStatus<TRequest, string>.NewInput(new InputCommandStatus<TRequest, string>(FSharpValueOption<InputCommandStatusAttempt<TRequest, string>>.ValueNone));

    /// <summary>
    /// more runs after the three base parameters, so a test can add cascading values or other
    /// parameters.
    /// </summary>
    IRenderedComponent<TComponent> Render<TComponent, TView, TCommand>(TView view, List<TCommand> sent, Action<ComponentParameterCollectionBuilder<TComponent>> more = null)
        where TComponent : PureComponentBase<object, TView, TCommand> =>
        Render<TComponent>(parameters =>
        {
            parameters.Add(c => c.Arg, new object()).Add(c => c.View, view).Add(c => c.OnCommand, (_, command) => sent.Add(command));
            more?.Invoke(parameters);
        });

    [Fact]
    public void ThePhoneNumberFormSubmitsOnlyNineDigits()
    {
        var sent = new List<PhoneNumberEntry.Command>();
        var cut = Render<PhoneNumberEntry.PhoneNumberEntry<object>, PhoneNumberEntry.View, PhoneNumberEntry.Command>(
            new PhoneNumberEntry.View(Input<Authentication.EnterPhoneNumberCommand.Request>()), sent);
        // The submit button starts disabled while the field is empty.
        Assert.True(cut.Find("button.submit-btn").HasAttribute("disabled"));

        // Eight digits are not enough; submitting sends nothing.
        cut.Find("input").Input("55512345");
        cut.Find("form").Submit();
        Assert.Empty(sent);

        // With nine digits the button is enabled, and the raw digits are sent without the country
        // code.
        cut.Find("input").Input("555123456");
        Assert.False(cut.Find("button.submit-btn").HasAttribute("disabled"));
        cut.Find("form").Submit();
        Assert.Equal([PhoneNumberEntry.Command.NewSubmit("555123456")], sent);
    }

    [Fact]
    public void TheCodeFormShowsTheNumberAndSendsTheCodeAResendAndAClear()
    {
        var sent = new List<VerificationCodeEntry.Command>();
        var cut = Render<VerificationCodeEntry.VerificationCodeEntry<object>, VerificationCodeEntry.View, VerificationCodeEntry.Command>(
            new VerificationCodeEntry.View(GarteNex.Shared.PhoneNumber.NewPhoneNumber("995555123456"),
                Input<Authentication.ClearPhoneNumberCommand.Request>(), Input<Authentication.RefreshVerificationTokenCommand.Request>(), Input<Authentication.VerifyCommand.Request>()), sent);
        // The stored number "995555123456" is shown as "+995 555 123456".
        Assert.Equal("+995 555 123456", cut.Find("strong").TextContent);

        // The code field reacts to change events rather than to input events.
        cut.Find("form input").Change("4321");
        cut.Find("form").Submit();
        // The resend link and then the button beside the phone number; the commands come out in
        // the order of the actions.
        cut.Find("div.verification > button.link").Click();
        cut.Find(".phone-number button").Click();

        Assert.Equal([
            VerificationCodeEntry.Command.NewSubmit(GarteNex.Shared.MobileUserSession.VerificationToken.NewVerificationToken("4321")),
            VerificationCodeEntry.Command.Refresh,
            VerificationCodeEntry.Command.Clear], sent);
    }

    sealed class NotAndroid : GarteNex.Mobile.App.Shared.IAndroid
    {
        public bool IsAndroid => false;
    }

    [Fact]
    public void TheProfileFormWithAnEmptyRequiredFieldShowsItsErrorAndSendsTheUpdateOnceFilled()
    {
        // Registered because the profile form uses IAndroid.
        Services.AddSingleton<GarteNex.Mobile.App.Shared.IAndroid>(new NotAndroid());
        var initiator = InitiatorKey.NewKey(GarteNex.Shared.PhoneNumber.NewPhoneNumber("995555123456"));
        // First name, birth date and the uses-gesl flag are set, while last name and emergency
        // contact are empty and there are no addresses.
        var user = new User(
            FSharpValueOption<MU.FirstName>.NewValueSome(MU.FirstName.NewFirstName("Nino")), FSharpValueOption<MU.LastName>.ValueNone,
            FSharpValueOption<MU.BirthDate>.NewValueSome(MU.BirthDate.NewBirthDate(new DateOnly(1990, 5, 20))), FSharpValueOption<MU.EmergencyContact>.ValueNone,
            FSharpValueOption<MU.UsesGesl>.NewValueSome(MU.UsesGesl.NewUsesGesl(true)), MapModule.Empty<GarteNex.Shared.MobileUser.AddressKey, MU.AddressValue<GarteNex.Shared.GeorgianAddress>>());
        var sent = new List<Profile.Command>();
        var cut = Render<Profile.Profile<object>, Profile.View, Profile.Command>(Profile.View.NewView(
            FSharpResult<Identified<InitiatorKey, Profile.OkView>, Profile.ErrorView>.NewOk(new Identified<InitiatorKey, Profile.OkView>(initiator,
                new Profile.OkView(user, Input<Request>())))), sent);
        // A missing required field shows the message before any submit.
        Assert.Single(cut.FindAll("p.required-fields-message"));

        cut.Find("form").Submit();
        Assert.Empty(sent);
        // Submitting sends nothing, and exactly one field is marked as an error: the last name
        // input.
        Assert.Equal(1, cut.FindAll("div.has-errors").Count);
        Assert.Contains(cut.FindAll("div.has-errors input"), e => e.GetAttribute("aria-label") == GarteNex.Mobile.App.Client.Resources.Resource.lastNameLabel);

        cut.FindAll("input").Single(e => e.GetAttribute("aria-label") == GarteNex.Mobile.App.Client.Resources.Resource.lastNameLabel).Input("Beridze");
        // Filling the last name removes the required-fields message.
        Assert.Empty(cut.FindAll("p.required-fields-message"));
        cut.Find("form").Submit();

        // Only the changed last name is sent as Modify; every other field is LeaveUnmodified, and
        // the address list is empty.
        var request = new Request(MU.UpdateMethod<FSharpValueOption<MU.FirstName>>.LeaveUnmodified,
            MU.UpdateMethod<FSharpValueOption<MU.LastName>>.NewModify(FSharpValueOption<MU.LastName>.NewValueSome(MU.LastName.NewLastName("Beridze"))),
            MU.UpdateMethod<FSharpValueOption<MU.BirthDate>>.LeaveUnmodified, MU.UpdateMethod<FSharpValueOption<MU.EmergencyContact>>.LeaveUnmodified,
            MU.UpdateMethod<FSharpValueOption<MU.UsesGesl>>.LeaveUnmodified, FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<MU.Address<GarteNex.Shared.GeorgianAddress>>>>.Empty);
        Assert.Equal([Profile.Command.NewCommand(FSharpResult<Identified<InitiatorKey, Profile.OkCommand>, Profile.ErrorCommand>.NewOk(
            new Identified<InitiatorKey, Profile.OkCommand>(initiator, Profile.OkCommand.NewSubmit(request))))], sent);
    }

    [Fact]
    public void TheChatInputSendsTheMessageAndClearsItAndTheCurrentLocationFromTheDropdown()
    {
        var sent = new List<ChatInput.Command>();
        var cut = Render<ChatInput.Input<object>, ChatInput.View, ChatInput.Command>(
            new ChatInput.View(Input<SendMessageCommandRequest>(), Input<SendCurrentLocationCommandRequest>(), FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, GarteNex.P.MobileUser.AddressValue<GarteNex.Mobile.App.Actions.Chat.AddressOption>>>.Empty), sent);

        cut.Find("textarea").Input("Help, please");
        cut.Find("button.send").Click();
        // Sending empties the textarea.
        Assert.Equal("", cut.Find("textarea").GetAttribute("value"));

        // The location button opens the dropdown, and the current-location item is chosen; the
        // waits let the dropdown render and close before the checks.
        cut.Find(".location-button").Click();
        cut.WaitForElement("li.current").Click();
        // A backdrop click closes the dropdown.
        cut.Find(".backdrop").Click();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll("ul.addresses-dropdown")));

        Assert.Equal([ChatInput.Command.NewSend(new SendMessageCommandRequest("Help, please")), ChatInput.Command.SendCurrentLocation], sent);
    }

    [Fact]
    public void TheSosPanelNumbersItsStepsAndAbortCancels()
    {
        var sent = new List<Sos.Command>();
        // Two past steps (completed and failed), then the current abort step, then one step still
        // to come.
        var view = new Sos.View(
            ListModule.OfArray([new Sos.Step<Sos.PastStepState>(Sos.PastStepState.Completed, "a"), new Sos.Step<Sos.PastStepState>(Sos.PastStepState.Failed, "b")]),
            new Sos.Step<Unit>(null, "abort"),
            ListModule.OfArray([new Sos.Step<Unit>(null, "c")]));
        var cut = Render<Sos.Sos<object>, Sos.View, Sos.Command>(view, sent);

        // The current step is numbered after the two past steps: 2 + 1 = 3.
        Assert.Equal("3", cut.Find(".current-step .number").TextContent);
        // Past steps get their state as a class, the current step gets "current", and a future
        // step gets none.
        Assert.Equal(["done", "failed", "current", ""], cut.FindAll(".steps div").Select(e => e.ClassName ?? ""));

        cut.Find(".actions button").Click();
        // The actions button sends Cancel.
        Assert.Equal([Sos.Command.Cancel], sent);
    }

    [Fact]
    public void TheCallPanelInTheActionsDrawerSendsHangUpAndSkipsOnlyWhenItMay()
    {
        var sent = new List<Actions.Command>();
        // One skipped past step, the current step, no future steps, and a flag that decides
        // whether skipping is allowed.
        Actions.View CallView(bool canSkip) => Actions.View.NewCall(new Call.View(
            ListModule.OfArray([new Call.Step<Call.PastStepState>(Call.PastStepState.Skipped, "a")]),
            new Call.Step<Unit>(null, "abort"), FSharpList<Call.Step<Unit>>.Empty, canSkip));
        var cut = Render<Actions.Actions<object>, Actions.View, Actions.Command>(CallView(false), sent);

        // A skipped past step has no class, unlike completed or failed ones.
        Assert.Equal(["", "current"], cut.FindAll(".steps div").Select(e => e.ClassName ?? ""));
        // With canSkip false the secondary button is disabled, and the actions button sends
        // HangUp.
        Assert.True(cut.Find("button.secondary").HasAttribute("disabled"));
        cut.Find(".actions button").Click();

        // Rendering again with canSkip true enables the skip button.
        cut.Render(parameters => parameters.Add(c => c.View, CallView(true)));
        cut.Find("button.secondary").Click();

        Assert.Equal([Actions.Command.NewCall(Call.Command.HangUp), Actions.Command.NewCall(Call.Command.Skip)], sent);
    }

    [Fact]
    public void TheLanguagePanelMarksTheCurrentLanguageChangesItAndClosesWithTheDrawer()
    {
        var sent = new List<LanguagePanel.Command>();
        // Close clicks reach the panel as a cascading observable named DrawerCloseClicks.
        var drawerCloseClicks = new Subject<MouseEventArgs>();
        var cut = Render<LanguagePanel.Language<object>, LanguagePanel.View, LanguagePanel.Command>(
            new LanguagePanel.View(FSharpValueOption<Language>.NewValueSome(Language.English)), sent,
            parameters => parameters.AddCascadingValue("DrawerCloseClicks", drawerCloseClicks));

        // The current language is marked as the selected item.
        Assert.Equal("English", cut.Find("li.selected").GetAttribute("aria-label"));
        cut.Find("li[aria-label='Azərbaycan']").Click();
        // A drawer close click makes the panel send Close after the language change.
        drawerCloseClicks.OnNext(new MouseEventArgs());

        Assert.Equal([LanguagePanel.Command.NewChangeLanguage(Language.Azerbaijani), LanguagePanel.Command.Close], sent);
    }
}
