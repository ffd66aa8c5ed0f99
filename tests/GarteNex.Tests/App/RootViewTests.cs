/*
 * Drives the app's root view with states built by folding session and user events through the app
 * reducer, then checks which screen, panel and outputs it gives. The session's stage picks the
 * sign-in screen. Once the session is active, the user's profile decides between pending, the
 * profile form and the main body. The outputs checked are the entity targets the view asks for, a
 * redirect when no location is given, and a notification token update when the device's token
 * differs from the active session's.
 */
using System;
using System.Linq;
using GarteNex.Mobile.App;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static GarteNex.Shared.GeorgianAddressModule;
using MU = GarteNex.P.MobileUser;
using Event = GarteNex.Mobile.App.Shared.Event;
using View = GarteNex.Mobile.App.View;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using Token = GarteNex.Shared.MobileUserSession.Token;
using Stage = GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>;
using Session = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using User = GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>;
using Environment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Shared.Location>, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using Output = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;

namespace GarteNex.Tests.App.Root;

using State = GarteNex.Mobile.App.Shared.State;
using Location = GarteNex.Mobile.App.Shared.Location;

public class RootViewTests
{
    /// <summary>
    /// Fixed instant and keys shared by every test, so the identity in each Run matches the key the
    /// folded events carry.
    /// </summary>
    static readonly DateTimeOffset At = new(2024, 5, 1, 12, 0, 0, TimeSpan.Zero);
    static readonly SessionKey Key = SessionKey.NewKey(Guid.NewGuid());
    static readonly GarteNex.Shared.PhoneNumber Number = GarteNex.Shared.PhoneNumber.NewPhoneNumber("995555123456");
    static readonly GarteNex.Shared.Initiator.Key Initiator = GarteNex.Shared.Initiator.Key.NewKey(Number);
    static readonly Location Main = new(PageLocation.MainPage, FSharpValueOption<ActionsLocation>.ValueNone);
    static readonly GarteNex.T.MobileUserSession.PhoneNumberEntryState Entry = new(At);
    /// <summary>
    /// A verification step built on the phone entry step; the Active stages and the code entry
    /// screen both start from it.
    /// </summary>
    static readonly GarteNex.T.MobileUserSession.VerificationState<Unit> Verifying = new(Entry, Number, null, At);

    /// <summary>
    /// Applies the events in order to the reducer's initial state; with no events the initial state
    /// comes back, which the view shows as pending.
    /// </summary>
    static State Fold(params Event[] events) => events.Aggregate(TStateEvent.InitialState, TStateEvent.Reducer);

    /// <summary>
    /// Wraps a session stage as a received entity event at version 1 under Key, the session the
    /// identity in Run names.
    /// </summary>
    static Event SessionIs(Stage stage) =>
        Event.NewT(GarteNex.Mobile.App.Shared.T.Event.NewMobileUserSession(new Identified<SessionKey, EntityEvent<string, Session>>(
            Key, EntityEvent<string, Session>.NewReceived(new Stamp<Session>(At, new Session(Int64Version.NewInt64Version(1), stage))))));

    /// <summary>
    /// An active session holding the given token or none; the notification test compares this token
    /// with the device's.
    /// </summary>
    static Stage Active(FSharpValueOption<Token> token) => Stage.NewActive(new GarteNex.T.MobileUserSession.ActiveState<Unit, Token>(Verifying, token, At));

    /// <summary>
    /// Wraps a user as a received event keyed by Initiator, the initiator the signed-in identity is
    /// expected to carry.
    /// </summary>
    static Event UserIs(User user) =>
        Event.NewP(GarteNex.Mobile.App.Shared.P.Event.NewMobileUser(new Identified<GarteNex.Shared.Initiator.Key, EntityEvent<string, Versioned<Int64Version, User>>>(Initiator,
            EntityEvent<string, Versioned<Int64Version, User>>.NewReceived(new Stamp<Versioned<Int64Version, User>>(At, new Versioned<Int64Version, User>(Int64Version.NewInt64Version(1), user))))));

    /// <summary>
    /// A user with names, a birth date and the video-call flag set. withAddress decides whether the
    /// address map holds one entry or none, and that is what tells a filled profile from an
    /// unfilled one below.
    /// </summary>
    static User Named(bool withAddress, bool usesGesl = false)
    {
        var address = new MU.Address<GarteNex.Shared.GeorgianAddress>(MU.AddressTypeModule.cases.Head, new GarteNex.Shared.GeorgianAddress(DistrictModule.ofRegion(RegionModule.cases.Head).Head, Line.NewLine("Rustaveli 1")), FSharpValueOption<GarteNex.Shared.Geolocation>.ValueNone);
        var addresses = withAddress
            ? MapModule.OfSeq(new[] { Tuple.Create(GarteNex.Shared.MobileUser.AddressKey.NewAddressKey(Guid.NewGuid()), new MU.AddressValue<GarteNex.Shared.GeorgianAddress>(address, 0)) })
            : MapModule.Empty<GarteNex.Shared.MobileUser.AddressKey, MU.AddressValue<GarteNex.Shared.GeorgianAddress>>();
        return new User(FSharpValueOption<MU.FirstName>.NewValueSome(MU.FirstName.NewFirstName("Nino")), FSharpValueOption<MU.LastName>.NewValueSome(MU.LastName.NewLastName("Beridze")),
            FSharpValueOption<MU.BirthDate>.NewValueSome(MU.BirthDate.NewBirthDate(new DateOnly(1990, 5, 20))), FSharpValueOption<MU.EmergencyContact>.ValueNone,
            FSharpValueOption<MU.UsesGesl>.NewValueSome(MU.UsesGesl.NewUsesGesl(usesGesl)), addresses);
    }

    /// <summary>
    /// Runs the root view with the given state and location; token and language go into the app
    /// environment value and default to none. Every run must succeed and report Key as its session,
    /// so the tests only read the content and the output.
    /// </summary>
    static (ViewContent Content, Output Output) Run(State state, FSharpValueOption<Location> location, FSharpValueOption<Token> token = default, FSharpValueOption<Language> language = default)
    {
        var value = new AppViewEnvironmentValue<Unit>(language, false, token, null);
        var (result, output) = ViewInfo.Run(ViewModule.info(), new Environment(state, location, new Identity(Key), At, value));
        Assert.True(result.IsOk);
        Assert.Equal(Key, result.ResultValue.Item.Key.Session);
        return (result.ResultValue.Item.Value, output);
    }

    /// <summary>
    /// Reads the ErrorView the content holds at the main page when the signed-in body can't be
    /// shown.
    /// </summary>
    static ErrorView Screen(State state) => Run(state, FSharpValueOption<Location>.NewValueSome(Main)).Content.Content.ErrorValue;

    [Fact]
    public void TheScreenFollowsTheSessionStepThenTheUsersProfile()
    {
        // With no events the view is pending and asks for the session entity, so the stage can
        // arrive.
        var (loading, loadingOutput) = Run(Fold(), FSharpValueOption<Location>.NewValueSome(Main));
        Assert.True(loading.Content.ErrorValue.IsWhenPending);
        Assert.Contains(EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewMobileUserSession(Key)), loadingOutput.EntityTargets.Item);

        // Each stage before active maps to its own sign-in screen: agreement, phone number entry
        // and code entry.
        GarteNex.Mobile.App.WhenNotAuthenticated.View NotAuthenticated(Stage stage) => ((ErrorView.WhenNotAuthenticated)Screen(Fold(SessionIs(stage)))).Item;
        Assert.True(NotAuthenticated(Stage.TermsAndConditionsAgreement).IsAgreement);
        Assert.True(NotAuthenticated(Stage.NewPhoneNumberEntry(Entry)).IsPhoneNumberEntry);
        Assert.True(NotAuthenticated(Stage.NewVerification(Verifying)).IsVerificationCodeEntry);

        // An active session alone stays pending until the user arrives; a user without an address
        // gives the profile form.
        var active = SessionIs(Active(FSharpValueOption<Token>.ValueNone));
        Assert.True(Screen(Fold(active)).IsWhenPending);
        Assert.True(Screen(Fold(active, UserIs(Named(withAddress: false)))).IsWhenProfileNotFilled);

        // With an address, the view resolves to the signed-in identity for Initiator and shows the
        // main body.
        var (signedIn, _) = Run(Fold(active, UserIs(Named(withAddress: true))), FSharpValueOption<Location>.NewValueSome(Main));
        Assert.Equal(new AuthenticatedIdentity(Initiator), signedIn.Content.ResultValue.Key);
        Assert.True(signedIn.Content.ResultValue.Value.Body.IsMain);
    }

    [Fact]
    public void TheVideoCallIsOfferedAsTheUsersProfileSays()
    {
        // Reads the main body's video-call flag for a signed-in user whose profile holds the given
        // usesGesl.
        bool CanMakeVideoCall(bool usesGesl) =>
            ((GarteNex.Mobile.App.Body.View.Main)Run(Fold(SessionIs(Active(FSharpValueOption<Token>.ValueNone)), UserIs(Named(withAddress: true, usesGesl))), FSharpValueOption<Location>.NewValueSome(Main))
                .Content.Content.ResultValue.Value.Body).Item.Actions.CanMakeVideoCall;
        Assert.True(CanMakeVideoCall(true));
        Assert.False(CanMakeVideoCall(false));
    }

    [Fact]
    public void AnUnknownAddressShowsTheMainPageAndRedirectsThere()
    {
        // With no location the view still renders, pending, and redirects to the main page; when
        // the main page is already given, no redirect is output.
        var (content, output) = Run(Fold(), FSharpValueOption<Location>.ValueNone);
        Assert.True(content.Content.ErrorValue.IsWhenPending);
        Assert.Equal(FSharpValueOption<Location>.NewValueSome(Main), output.RedirectLocation.Item);
        Assert.True(Run(Fold(), FSharpValueOption<Location>.NewValueSome(Main)).Output.RedirectLocation.Item.IsNone);
    }

    [Fact]
    public void TheDevicesTokenIsSentOnlyWhenTheActiveSessionHoldsAnother()
    {
        // The device's token comes in through the environment. The output carries an update for
        // Key when the active session holds no token.
        var token = Token.NewAndroid("device-1");
        var user = UserIs(Named(withAddress: true));
        var stale = Run(Fold(SessionIs(Active(FSharpValueOption<Token>.ValueNone)), user), FSharpValueOption<Location>.NewValueSome(Main), FSharpValueOption<Token>.NewValueSome(token)).Output;
        Assert.Equal(FSharpValueOption<Identified<SessionKey, Token>>.NewValueSome(new Identified<SessionKey, Token>(Key, token)), stale.Value.NotificationTokenUpdate.Item);

        // When the active session already holds the same token, there is no update.
        var current = Run(Fold(SessionIs(Active(FSharpValueOption<Token>.NewValueSome(token))), user), FSharpValueOption<Location>.NewValueSome(Main), FSharpValueOption<Token>.NewValueSome(token)).Output;
        Assert.True(current.Value.NotificationTokenUpdate.Item.IsNone);
        // Before sign-in no session holds a token to compare with.
        var entering = Run(Fold(SessionIs(Stage.NewPhoneNumberEntry(Entry))), FSharpValueOption<Location>.NewValueSome(Main), FSharpValueOption<Token>.NewValueSome(token)).Output;
        Assert.True(entering.Value.NotificationTokenUpdate.Item.IsNone);
    }

    [Fact]
    public void TheLanguagePanelOpensUntilALanguageIsChosen()
    {
        // At the terms step the language panel opens by itself while no language is set; once one
        // is set, no panel opens when the location asks for none.
        var agreement = Fold(SessionIs(Stage.TermsAndConditionsAgreement));
        Assert.True(Run(agreement, FSharpValueOption<Location>.NewValueSome(Main)).Content.Actions.Value.IsLanguage);
        Assert.True(Run(agreement, FSharpValueOption<Location>.NewValueSome(Main), language: FSharpValueOption<Language>.NewValueSome(Language.English)).Content.Actions.IsNone);
    }

    [Fact]
    public void TheAddressOpensItsPanelBeforeSignInAndOverTheProfileForm()
    {
        var english = FSharpValueOption<Language>.NewValueSome(Language.English);
        // Opens the main page with the given panel requested, always with a language set, so the
        // language panel never opens on its own here.
        FSharpValueOption<GarteNex.Mobile.App.Actions.View> Panel(State state, ActionsLocation actions) =>
            Run(state, FSharpValueOption<Location>.NewValueSome(new Location(PageLocation.MainPage, FSharpValueOption<ActionsLocation>.NewValueSome(actions))), language: english).Content.Actions;
        // Before sign-in only the terms and the language have a panel.
        var entering = Fold(SessionIs(Stage.NewPhoneNumberEntry(Entry)));
        Assert.True(Panel(entering, ActionsLocation.Language).Value.IsLanguage);
        Assert.True(Panel(entering, ActionsLocation.TermsAndConditions).Value.IsTermsAndConditions);
        // Chat is asked for, but before sign-in no panel opens for it.
        Assert.True(Panel(entering, ActionsLocation.Chat).IsNone);
        // An active session whose user has no address shows the profile form, and the language
        // panel still opens over it.
        var profileForm = Fold(SessionIs(Active(FSharpValueOption<Token>.ValueNone)), UserIs(Named(withAddress: false)));
        Assert.True(Panel(profileForm, ActionsLocation.Language).Value.IsLanguage);
    }
}
