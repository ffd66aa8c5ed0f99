/*
 * Drives the command handler with commands pushed through a subject and checks which service calls
 * it makes and which app events it emits. One Fakes object stands in for every contract the
 * handler needs. It records each call and its argument in a shared queue and answers at once with
 * a default result. The current location is a BehaviorSubject that tests push to, and call events
 * can be pushed back through the fake call service. The constructor subscribes to the handler's
 * merged output and queues each event. Expect polls until enough calls have arrived and then
 * compares the whole queue in order.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GarteNex.Mobile.App;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.MainPage;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using Microsoft.FSharp.Core;
using Xunit;
using AppActions = GarteNex.Mobile.App.Actions;
using CallCommand = GarteNex.Mobile.App.Shared.MainPage.CallCommand;
using SosCommand = GarteNex.Mobile.App.Shared.MainPage.SosCommand;
using VideoCallCommand = GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;
using Event = GarteNex.Mobile.App.Shared.Event;
using MainActions = GarteNex.Mobile.App.Pages.Main.Actions;
using Navigation = GarteNex.Mobile.App.TabBar.Navigation;
using PhoneNumberEntry = GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry;
using Auth = GarteNex.Mobile.App.Shared.Authentication;
using ChatService = GarteNex.Mobile.App.Shared.Chat;
using Geo = GarteNex.Mobile.App.Shared.Geolocation;
using PagesService = GarteNex.Mobile.App.Shared.Pages;
using Result = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.OkCommand>, GarteNex.Mobile.App.ErrorCommand>;

namespace GarteNex.Tests.App.Components;

using Location = GarteNex.Mobile.App.Shared.Location;
using State = GarteNex.Mobile.App.Shared.State;

public class CommandHandlerTests
{
    /// <summary>
    /// The one session the fake identity stream emits; commands built by Sent carry the same
    /// identity.
    /// </summary>
    static readonly Identity Session = new(MobileUserSession.Key.NewKey(Guid.NewGuid()));
    /// <summary>
    /// The full number including the country code; it is the value service calls are expected to
    /// receive.
    /// </summary>
    static readonly PhoneNumber Number = PhoneNumber.NewPhoneNumber("995555123456");
    /// <summary>
    /// The signed-in initiator is keyed by that same number, so calls made for the signed-in user
    /// can be checked against Number.
    /// </summary>
    static readonly AuthenticatedIdentity SignedIn = new(Initiator.Key.NewKey(Number));
    /// <summary>
    /// The main page with no panel open; it is the starting location of every test.
    /// </summary>
    static readonly Location OnMainPage = new(PageLocation.MainPage, FSharpValueOption<ActionsLocation>.ValueNone);

    // What each fake service was asked to do, in order: (call, argument).
    readonly ConcurrentQueue<(string, object)> calls = new();
    /// <summary>
    /// A BehaviorSubject replays its latest value to each new subscriber, so the handler sees the
    /// main page from the start, and tests push new values to move the user.
    /// </summary>
    readonly BehaviorSubject<FSharpValueOption<Location>> locations = new(FSharpValueOption<Location>.NewValueSome(OnMainPage));
    readonly Subject<Command> commands = new();
    /// <summary>
    /// Call events a test pushes here reach the handler through the fake call service's observable.
    /// </summary>
    readonly Subject<CallCommand.Event> callEvents = new();
    /// <summary>
    /// A concurrent queue, because the subscription fills it while the test thread reads it.
    /// </summary>
    readonly ConcurrentQueue<Event> events = new();

    public CommandHandlerTests()
    {
        // Fakes implements all eleven contracts, so the same instance is passed for each
        // dependency.
        var fakes = new Fakes(calls, locations, callEvents);
        var handler = new CommandHandler(fakes, fakes, fakes, fakes, fakes, fakes, fakes, fakes, fakes, fakes, fakes);
        // Setup yields a stream of event streams; Merge flattens them into one stream whose events
        // are queued for the assertions.
        handler.Setup(commands).Merge().Subscribe(events.Enqueue);
    }

    /// <summary>
    /// Every command is sent for the one test session.
    /// </summary>
    static Command Sent(CommandContent content) => Command.NewCommand(Identified.OfValues(Session, content));
    /// <summary>
    /// Wraps a command as the authenticated branch of the result, under the signed-in identity.
    /// </summary>
    static Command Ok(OkCommand command) => Sent(CommandContent.NewResult(Result.NewOk(Identified.OfValues(SignedIn, command))));
    /// <summary>
    /// Actions commands sit outside the authenticated or unauthenticated result.
    /// </summary>
    static Command InActions(AppActions.Command command) => Sent(CommandContent.NewActions(command));
    /// <summary>
    /// Main page actions are nested as body, then main page, then actions under the authenticated
    /// branch.
    /// </summary>
    static Command OnMainPageActions(MainActions.Command command) =>
        Ok(OkCommand.NewBody(GarteNex.Mobile.App.Body.Command.NewMain(GarteNex.Mobile.App.Pages.Main.Command.NewActions(command))));

    /// <summary>
    /// Fails if the calls don't arrive within five seconds or if extra calls are present, because
    /// the whole queue is compared in order.
    /// </summary>
    void Expect(params (string, object)[] expected)
    {
        SpinWait.SpinUntil(() => calls.Count >= expected.Length, TimeSpan.FromSeconds(5));
        Assert.Equal(expected, calls.ToArray());
    }

    [Fact]
    public void TheEnteredPhoneNumberIsSentForTheSessionWithTheCountryCode()
    {
        // Nine digits submitted on the unauthenticated branch of the result.
        commands.OnNext(Sent(CommandContent.NewResult(Result.NewError(ErrorCommand.NewWhenNotAuthenticated(
            GarteNex.Mobile.App.WhenNotAuthenticated.Command.NewPhoneNumberEntry(PhoneNumberEntry.Command.NewSubmit("555123456")))))));

        // The handler prefixes the country code, so "555123456" becomes the full number
        // "995555123456" and is sent with the session key.
        Expect(("EnterPhoneNumber", (Session.Session, new Auth.EnterPhoneNumberCommand.Request(Number))));
        // Waits for at least one event; every event emitted for the sign-in step must be an
        // authentication event.
        SpinWait.SpinUntil(() => !events.IsEmpty, TimeSpan.FromSeconds(5));
        Assert.All(events, e => Assert.True(e.IsAuthentication));
    }

    [Fact]
    public void MainPageActionsCallTheServicesForTheSignedInNumberAndTheirEventsComeBack()
    {
        commands.OnNext(OnMainPageActions(MainActions.Command.Call));
        commands.OnNext(OnMainPageActions(MainActions.Command.Sos));
        // The calls arrive in the order the commands were sent, and both use the number taken from
        // the signed-in identity.
        Expect(("Call.Make", Number), ("Sos.Start", Number));

        var started = CallCommand.Event.NewStarted(new CallCommand.StartedEvent(DateTimeOffset.UnixEpoch));
        callEvents.OnNext(started);
        // A call event pushed from the service comes back wrapped as a main page call command
        // event.
        Assert.Contains(Event.NewMainPage(GarteNex.Mobile.App.Shared.MainPage.Event.NewCallCommand(started)), events);
    }

    [Fact]
    public void AChatMessageIsSentFromTheSignedInUser()
    {
        var send = AppActions.Chat.Input.Command.NewSend(new ChatService.SendMessageCommandRequest("help"));
        commands.OnNext(InActions(AppActions.Command.NewChat(AppActions.Chat.Command.NewCommand(
            Identified.OfValues(SignedIn, AppActions.Chat.CommandContent.NewInput(send))))));

        Expect(("Chat.SendMessage", (SignedIn.Initiator, "help")));
    }

    [Fact]
    public void TabsAndPanelsRedirectAndClosingAPanelKeepsThePage()
    {
        // The location expected when About Us opens on the main page.
        var aboutUsOnMainPage = new Location(PageLocation.MainPage, FSharpValueOption<ActionsLocation>.NewValueSome(ActionsLocation.AboutUs));

        // Navigating to the profile tab redirects to the location derived from that tab item.
        commands.OnNext(Ok(OkCommand.NewTabBar(GarteNex.Mobile.App.TabBar.Command.NewNavigation(Navigation.Command.NewNavigate(GarteNex.Mobile.App.Shared.TabBar.NavigationItem.Profile)))));
        // Opening About Us keeps the current page, which is still the main page, and opens the
        // panel on it.
        commands.OnNext(Ok(OkCommand.NewTabBar(GarteNex.Mobile.App.TabBar.Command.NewNavigation(Navigation.Command.OpenAboutUs))));
        Expect(("Redirect", LocationModule.ofTabBarNavigationItem(GarteNex.Mobile.App.Shared.TabBar.NavigationItem.Profile)), ("Redirect", aboutUsOnMainPage));

        // Close with the panel open goes back to the bare page; with no panel open it does nothing.
        locations.OnNext(FSharpValueOption<Location>.NewValueSome(aboutUsOnMainPage));
        // Close is sent while the About Us panel is open.
        commands.OnNext(InActions(AppActions.Command.NewAboutUs(AppActions.AboutUs.Command.Close)));
        // The first two calls are taken from the queue as recorded, and the only new call is a
        // redirect to the main page with no panel.
        Expect(calls.Take(2).Append(("Redirect", OnMainPage)).ToArray());
        locations.OnNext(FSharpValueOption<Location>.NewValueSome(OnMainPage));
        // With no panel open, Close should record nothing.
        commands.OnNext(InActions(AppActions.Command.NewAboutUs(AppActions.AboutUs.Command.Close)));
        // A fixed pause gives the handler time to act before the count is checked; the count stays
        // at three.
        Thread.Sleep(200);
        Assert.Equal(3, calls.Count);
    }

    [Fact]
    public void AChosenLanguageIsStoredBeforeThePanelCloses()
    {
        // The user is on the profile page with the language panel open.
        locations.OnNext(FSharpValueOption<Location>.NewValueSome(new Location(PageLocation.ProfilePage, FSharpValueOption<ActionsLocation>.NewValueSome(ActionsLocation.Language))));
        commands.OnNext(InActions(AppActions.Command.NewLanguage(AppActions.Language.Command.NewChangeLanguage(Language.English))));

        // The language is stored first and the panel then closes, which leaves the profile page
        // with no panel.
        Expect(("Languages.Change", FSharpValueOption<Language>.NewValueSome(Language.English)),
            ("Redirect", new Location(PageLocation.ProfilePage, FSharpValueOption<ActionsLocation>.ValueNone)));
    }

    /// <summary>
    /// Every contract that CommandHandler calls, each answering at once and noting the call.
    /// </summary>
    sealed class Fakes(ConcurrentQueue<(string, object)> calls, IObservable<FSharpValueOption<Location>> locations, IObservable<CallCommand.Event> callEvents) :
        MvuApp.Infrastructure, MvuApp.ILocations, MvuApp.IIdentities, ILanguages,
        Auth.ICommandService, ChatService.ICommandService, Geo.ICommandService, PagesService.ICommandService,
        ICallCommandService, ISosCommandService, IVideoCallCommandService
    {
        /// <summary>
        /// Records the call, then returns an already completed task holding the default of T, so
        /// the handler goes on without waiting.
        /// </summary>
        Task<T> Answer<T>(string call, object argument)
        {
            calls.Enqueue((call, argument));
            return Task.FromResult<T>(default);
        }

        public override Task RedirectToLocation(Location location, CancellationToken cancellationToken) => Answer<object>("Redirect", location);
        /// <summary>
        /// The public Subscribe serves the location stream; the other streams are implemented
        /// explicitly because the class implements several IObservable types.
        /// </summary>
        public IDisposable Subscribe(IObserver<FSharpValueOption<Location>> observer) => locations.Subscribe(observer);
        /// <summary>
        /// The identity stream emits the one test session and then completes.
        /// </summary>
        IDisposable IObservable<Identity>.Subscribe(IObserver<Identity> observer) => Observable.Return(Session).Subscribe(observer);
        /// <summary>
        /// No language is ever emitted.
        /// </summary>
        IDisposable IObservable<FSharpValueOption<Language>>.Subscribe(IObserver<FSharpValueOption<Language>> observer) => Observable.Never<FSharpValueOption<Language>>().Subscribe(observer);
        public Task Change(FSharpValueOption<Language> language, CancellationToken cancellationToken) => Answer<object>("Languages.Change", language);

        /// <summary>
        /// Authentication calls record the session key and the request together as one tuple, so an
        /// expectation checks both.
        /// </summary>
        public Task<Auth.AgreeToTermsAndConditionsCommand.Response> AgreeToTermsAndConditions(MobileUserSession.Key key, Auth.AgreeToTermsAndConditionsCommand.Request request, CancellationToken cancellationToken) => Answer<Auth.AgreeToTermsAndConditionsCommand.Response>("AgreeToTermsAndConditions", (key, request));
        public Task<Auth.EnterPhoneNumberCommand.Response> EnterPhoneNumber(MobileUserSession.Key key, Auth.EnterPhoneNumberCommand.Request request, CancellationToken cancellationToken) => Answer<Auth.EnterPhoneNumberCommand.Response>("EnterPhoneNumber", (key, request));
        public Task<Auth.ClearPhoneNumberCommand.Response> ClearPhoneNumber(MobileUserSession.Key key, Auth.ClearPhoneNumberCommand.Request request, CancellationToken cancellationToken) => Answer<Auth.ClearPhoneNumberCommand.Response>("ClearPhoneNumber", (key, request));
        public Task<Auth.RefreshVerificationTokenCommand.Response> RefreshVerificationToken(MobileUserSession.Key key, Auth.RefreshVerificationTokenCommand.Request request, CancellationToken cancellationToken) => Answer<Auth.RefreshVerificationTokenCommand.Response>("RefreshVerificationToken", (key, request));
        public Task<Auth.VerifyCommand.Response> Verify(MobileUserSession.Key key, Auth.VerifyCommand.Request request, CancellationToken cancellationToken) => Answer<Auth.VerifyCommand.Response>("Verify", (key, request));
        public Task<Auth.CloseCommand.Response> Close(MobileUserSession.Key key, Auth.CloseCommand.Request request, CancellationToken cancellationToken) => Answer<Auth.CloseCommand.Response>("Close", (key, request));
        public Task Reset(CancellationToken cancellationToken) => Answer<object>("Reset", null);

        /// <summary>
        /// Records the sender key and the body, the pair a chat expectation compares.
        /// </summary>
        public Task<ChatService.SendMessageCommandResponse> SendMessage(Initiator.Key from, string body, CancellationToken cancellationToken) => Answer<ChatService.SendMessageCommandResponse>("Chat.SendMessage", (from, body));
        public Task<ChatService.SendAddressCommandResponse> SendAddress(Initiator.Key from, MobileUser.AddressKey addressKey, CancellationToken cancellationToken) => Answer<ChatService.SendAddressCommandResponse>("Chat.SendAddress", (from, addressKey));
        public Task<ChatService.SendCurrentLocationCommandResponse> SendLocation(PhoneNumber phoneNumber, CancellationToken cancellationToken) => Answer<ChatService.SendCurrentLocationCommandResponse>("Chat.SendLocation", phoneNumber);
        public Task Read(OnlineMessage.Key key, CancellationToken cancellationToken) => Answer<object>("Chat.Read", key);
        public Task<Geo.GetCommand.Response> Get(Geo.GetCommand.Request request, CancellationToken cancellationToken) => Answer<Geo.GetCommand.Response>("Geolocation.Get", request);
        public Task<PagesService.UpdateMobileUserCommandResponse> PMobileUserUpdateCommand(Initiator.Key key, PagesService.UpdateMobileUserCommandRequest request, CancellationToken cancellationToken) => Answer<PagesService.UpdateMobileUserCommandResponse>("Pages.UpdateMobileUser", (key, request));

        /// <summary>
        /// The void service methods record their call directly; the two Make overloads are told
        /// apart by parameter type and recorded under different names.
        /// </summary>
        public void Make(PhoneNumber phoneNumber) => calls.Enqueue(("Call.Make", phoneNumber));
        public void Start(PhoneNumber phoneNumber) => calls.Enqueue(("Sos.Start", phoneNumber));
        public void Cancel() => calls.Enqueue(("Sos.Cancel", null));
        public void Make(ConnectionContext context) => calls.Enqueue(("VideoCall.Make", context));
        /// <summary>
        /// Both the call service and the video call service declare Skip and HangUp, so explicit
        /// implementations keep their records apart.
        /// </summary>
        void ICallCommandService.Skip() => calls.Enqueue(("Call.Skip", null));
        void ICallCommandService.HangUp() => calls.Enqueue(("Call.HangUp", null));
        void IVideoCallCommandService.Skip() => calls.Enqueue(("VideoCall.Skip", null));
        void IVideoCallCommandService.HangUp() => calls.Enqueue(("VideoCall.HangUp", null));
        /// <summary>
        /// Only call events are driven by tests; the SOS and video call streams never emit.
        /// </summary>
        IDisposable IObservable<CallCommand.Event>.Subscribe(IObserver<CallCommand.Event> observer) => callEvents.Subscribe(observer);
        IDisposable IObservable<SosCommand.Event>.Subscribe(IObserver<SosCommand.Event> observer) => Observable.Never<SosCommand.Event>().Subscribe(observer);
        IDisposable IObservable<VideoCallCommand.Event>.Subscribe(IObserver<VideoCallCommand.Event> observer) => Observable.Never<VideoCallCommand.Event>().Subscribe(observer);
        public void Dispose() { }
    }
}
