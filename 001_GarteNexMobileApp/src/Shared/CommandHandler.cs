/*
 * Turns the app's command stream into event streams for the MVU loop. Commands are split by
 * identity, then by union case, and each case goes to a branch. A branch does one of three things:
 * calls an authentication, chat, geolocation or pages service and wraps the outcome as an Event;
 * redirects the app to a new Location; or calls a main-page call, SOS or video-call service for
 * its side effect only. Setup is the single entry point and yields every branch as a separate
 * observable. Setup also relays the three main-page services' own event streams. Navigation
 * branches read the current location from the injected locations observable before they redirect.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Fills;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Unit = System.Reactive.Unit;
using FSharpUnit = Microsoft.FSharp.Core.Unit;
using AppHeader = GarteNex.Mobile.App.Header;
using AppPages = GarteNex.Mobile.App.Pages;
using AppTabBar = GarteNex.Mobile.App.TabBar;

namespace GarteNex.Mobile.App.Shared
{
    /// <summary>
    /// Serves as both the MVU app's command handler and the generic command-to-event handler,
    /// through the one public Setup method.
    /// </summary>
    internal sealed class CommandHandler :
        MvuApp<State, Event, TStateEvent, FSharpValueOption<Location>, Identity, AppViewEnvironmentValue<FSharpUnit>, EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, EntityStatusView<string>, FSharpUnit, FSharpUnit>, View, Command, MvuApp>.ICommandHandler,
        ICommandHandler<Command, Event>
    {
        /// <summary>
        /// Observable of the optional current Location; navigation branches await its first value
        /// to learn the page and the open actions panel.
        /// </summary>
        private readonly MvuApp<State, Event, TStateEvent, FSharpValueOption<Location>, Identity, AppViewEnvironmentValue<FSharpUnit>, EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, EntityStatusView<string>, FSharpUnit, FSharpUnit>, View, Command, MvuApp>.ILocations locations;
        private readonly MvuApp<State, Event, TStateEvent, FSharpValueOption<Location>, Identity, AppViewEnvironmentValue<FSharpUnit>, EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, EntityStatusView<string>, FSharpUnit, FSharpUnit>, View, Command, MvuApp>.IIdentities identities;
        /// <summary>
        /// Source of RedirectToLocation, which every navigation branch calls; its failures are
        /// caught per command so later commands still navigate.
        /// </summary>
        private readonly MvuApp<State, Event, TStateEvent, FSharpValueOption<Location>, Identity, AppViewEnvironmentValue<FSharpUnit>, EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, EntityStatusView<string>, FSharpUnit, FSharpUnit>, View, Command, MvuApp>.IInfrastructure infrastructure;
        /// <summary>
        /// Receives the authentication commands, keyed by the session of the identity whose group
        /// produced them.
        /// </summary>
        private readonly Authentication.ICommandService authenticationCommandService;
        private readonly Chat.ICommandService chatCommandService;
        private readonly Geolocation.ICommandService geolocationCommandService;
        /// <summary>
        /// Used both ways: its Make, Skip and HangUp methods are called from branches, and Setup
        /// observes it directly as a source of MainPage events.
        /// </summary>
        private readonly MainPage.ICallCommandService mainPageCallCommandService;
        /// <summary>
        /// Like the call service, its Start and Cancel methods are invoked here and it is observed
        /// as an event stream in Setup.
        /// </summary>
        private readonly MainPage.ISosCommandService mainPageSosCommandService;
        /// <summary>
        /// Receives a fresh ConnectionContext on each video-call request, and also feeds MainPage
        /// video-call events back through Setup.
        /// </summary>
        private readonly MainPage.IVideoCallCommandService mainPageVideoCallCommandService;
        private readonly Pages.ICommandService pagesCommandService;
        /// <summary>
        /// Changed to a chosen Language when the language action is used, and to ValueNone as part
        /// of the reset performed on the closed screen.
        /// </summary>
        private readonly ILanguages languages;

        public CommandHandler(
            MvuApp<State, Event, TStateEvent, FSharpValueOption<Location>, Identity, AppViewEnvironmentValue<FSharpUnit>, EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, EntityStatusView<string>, FSharpUnit, FSharpUnit>, View, Command, MvuApp>.ILocations locations,
            MvuApp<State, Event, TStateEvent, FSharpValueOption<Location>, Identity, AppViewEnvironmentValue<FSharpUnit>, EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, EntityStatusView<string>, FSharpUnit, FSharpUnit>, View, Command, MvuApp>.IIdentities identities,
            MvuApp<State, Event, TStateEvent, FSharpValueOption<Location>, Identity, AppViewEnvironmentValue<FSharpUnit>, EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, EntityStatusView<string>, FSharpUnit, FSharpUnit>, View, Command, MvuApp>.IInfrastructure infrastructure,
            Authentication.ICommandService authenticationCommandService,
            Chat.ICommandService chatCommandService,
            Geolocation.ICommandService geolocationCommandService,
            MainPage.ICallCommandService mainPageCallCommandService,
            MainPage.ISosCommandService mainPageSosCommandService,
            MainPage.IVideoCallCommandService mainPageVideoCallCommandService,
            Pages.ICommandService pagesCommandService,
            ILanguages languages)
        {
            this.locations = locations;
            this.identities = identities;
            this.infrastructure = infrastructure;
            this.authenticationCommandService = authenticationCommandService;
            this.chatCommandService = chatCommandService;
            this.geolocationCommandService = geolocationCommandService;
            this.mainPageCallCommandService = mainPageCallCommandService;
            this.mainPageSosCommandService = mainPageSosCommandService;
            this.mainPageVideoCallCommandService = mainPageVideoCallCommandService;
            this.pagesCommandService = pagesCommandService;
            this.languages = languages;
        }

        /// <summary>
        /// Yields four streams for the caller to subscribe to: the handled command stream, then the
        /// three main-page service streams. All of them are produced from this one call.
        /// </summary>
        public IEnumerable<IObservable<Event>> Setup(IObservable<Command> commands)
        {
            // Each command carries an Identified payload. Grouping by its key starts one private
            // Setup per distinct Identity, and every command for that identity goes to its group.
            // The per-identity streams are merged back into one event stream.
            yield return
                commands
                    .Select(command => command.Item)
                    .GroupBy(Identified.KeyOf<Identity, CommandContent>, Identified.ValueOf<Identity, CommandContent>)
                    .Select(this, static (a, group) => Observable.Merge(a.Setup(group.Key, group)))
                    .Merge();

            // The call service emits its own events, which are wrapped as MainPage CallCommand
            // events so the update function sees them with command results.
            yield return
                mainPageCallCommandService
                    .Select(static @event => Event.NewMainPage(MainPage.Event.NewCallCommand(@event)));

            yield return
                mainPageSosCommandService
                    .Select(static @event => Event.NewMainPage(MainPage.Event.NewSosCommand(@event)));

            yield return
                mainPageVideoCallCommandService
                    .Select(static @event => Event.NewMainPage(MainPage.Event.NewVideoCallCommand(@event)));
        }

        /// <summary>
        /// Splits one identity's commands into the three top-level cases, header, result and
        /// actions, and chains the branch streams from each case handler.
        /// </summary>
        private IEnumerable<IObservable<Event>> Setup(Identity identity, IObservable<CommandContent> commands)
        {
            // Keeps only the Header case and unwraps its payload; the shared stream is reused by
            // every header branch.
            var headerCommands =
                commands
                    .OfType<CommandContent, CommandContent.Header, AppHeader.Command>(static @case => @case.Item)
                    .Share();

            foreach (var observable in HeaderSetup(identity, headerCommands))
                yield return observable;

            // Result commands wrap an F# Result: Ok carries an authenticated identity with its
            // command, Error carries a command for a screen shown before sign-in or before the
            // profile is complete.
            var resultCommands =
                commands
                    .OfType<CommandContent, CommandContent.Result, FSharpResult<Identified<AuthenticatedIdentity, OkCommand>, ErrorCommand>>(static @case => @case.Item)
                    .Share();

            foreach (var observable in ResultSetup(identity, resultCommands))
                yield return observable;

            var actionsCommands =
                commands
                    .OfType<CommandContent, CommandContent.Actions, Actions.Command>(static @case => @case.Item)
                    .Share();

            foreach (var observable in ActionsSetup(identity, actionsCommands))
                yield return observable;
        }

        /// <summary>
        /// Header branches only redirect; none of them produces an Event.
        /// </summary>
        private IEnumerable<IObservable<Event>> HeaderSetup(Identity identity, IObservable<AppHeader.Command> commands)
        {
            // A back command redirects to the location LocationModule builds from its key. Concat
            // runs one redirect at a time in arrival order. Catch turns a failed redirect into an
            // empty sequence so the branch keeps running. IgnoreElements drops the Unit results
            // and types the stream as Event.
            yield return
                commands
                    .OfType<AppHeader.Command, AppHeader.Command.Back, Identified<Header.Back, AppHeader.Back.Command>>(static @case => @case.Item)
                    .Select(this, static (a, identified) => Observable.Catch(
                        Observable.FromAsync(cancellationToken => a.infrastructure.RedirectToLocation(LocationModule.ofHeaderBack(identified.Key), cancellationToken)), 
                        static (Exception _) => Observable.Empty<Unit>()))
                    .Concat()
                    .IgnoreElements(Hint.Of<Event>());

            var languageCommands =
                commands
                    .OfType<AppHeader.Command, AppHeader.Command.Language, AppHeader.Language.Command>(static @case => @case.Item)
                    .Share();

            // Switch opens the Language actions panel over the current page. SelectMany runs each
            // redirect as soon as it arrives, without waiting for an earlier one to finish.
            yield return
                languageCommands
                    .Where(static command => command.IsSwitch)
                    .SelectMany(a => Observable.Catch(
                        Observable.FromAsync(async cancellationToken =>
                        {
                            // Awaiting FirstAsync takes the current location value; the branch
                            // waits here if locations has not produced one yet.
                            var locationOption = await locations.FirstAsync();

                            // With no known location the panel opens over MainPage. For example,
                            // ValueNone gives Location(MainPage, Some Language), while a Profile
                            // location gives Location(Profile, Some Language).
                            var pageLocation = locationOption.TryGetValue(out var location) ? location.Page : PageLocation.MainPage;

                            var redirectLocation = new Location(pageLocation, FSharpValueOption<ActionsLocation>.NewValueSome(ActionsLocation.Language));

                            await infrastructure.RedirectToLocation(redirectLocation, cancellationToken);
                        }),
                        static (Exception _) => Observable.Empty<Unit>()))
                    .IgnoreElements(Hint.Of<Event>());
        }
        
        /// <summary>
        /// Ok results go to OkSetup per authenticated identity. Error results are split into the
        /// not-authenticated and profile-not-filled flows, all for the outer Identity.
        /// </summary>
        private IEnumerable<IObservable<Event>> ResultSetup(Identity identity, IObservable<FSharpResult<Identified<AuthenticatedIdentity, OkCommand>, ErrorCommand>> commands)
        {
            // Grouping by AuthenticatedIdentity gives each signed-in identity its own OkSetup. The
            // static lambda cannot capture this or identity, so both are passed in as a tuple
            // state.
            yield return
                commands
                    .Where(static result => result.IsOk)
                    .Select(static result => result.ResultValue)
                    .GroupBy(Identified.KeyOf<AuthenticatedIdentity, OkCommand>, Identified.ValueOf<AuthenticatedIdentity, OkCommand>)
                    .Select((this, identity), static ((CommandHandler, Identity) arg, IGroupedObservable<AuthenticatedIdentity, OkCommand> group) => Observable.Merge(arg.Item1.OkSetup(arg.Item2, group.Key, group)))
                    .Merge();

            // Error payloads are shared because both the WhenNotAuthenticated and the
            // WhenProfileNotFilled filters read them.
            var errorCommands =
                commands
                    .Where(static result => result.IsError)
                    .Select(static result => result.ErrorValue)
                    .Share();

            var whenNotAuthenticatedCommands =
                errorCommands
                    .OfType<ErrorCommand, ErrorCommand.WhenNotAuthenticated, WhenNotAuthenticated.Command>(static @case => @case.Item)
                    .Share();

            foreach (var observable in WhenNotAuthenticatedSetup(identity, whenNotAuthenticatedCommands))
                yield return observable;

            // Two OfType steps select the Profile case inside WhenProfileNotFilled, so the profile
            // form shown before sign-in completes uses the same submit path as the signed-in
            // profile page.
            var whenProfileNotFilledProfileCommands =
                errorCommands
                    .OfType<ErrorCommand, ErrorCommand.WhenProfileNotFilled, WhenProfileNotFilled.Command>(static @case => @case.Item)
                    .OfType<WhenProfileNotFilled.Command, WhenProfileNotFilled.Command.Profile, AppPages.Profile.Command>(static @case => @case.Item)
                    .Share();

            yield return SetupPagesProfile(whenProfileNotFilledProfileCommands);
        }

        /// <summary>
        /// Maps the sign-in screens (agreement, phone number entry, verification code entry and the
        /// closed screen) to authentication service calls or to navigation.
        /// </summary>
        private IEnumerable<IObservable<Event>> WhenNotAuthenticatedSetup(Identity identity, IObservable<WhenNotAuthenticated.Command> commands)
        {
            // Agreeing sends the parameterless AgreeToTermsAndConditions request for the
            // identity's session. The resulting event is paired with that session key before it is
            // wrapped as an Authentication event.
            yield return
                commands
                    .OfType<WhenNotAuthenticated.Command, WhenNotAuthenticated.Command.Agreement, WhenNotAuthenticated.Agreement.Command>(static @case => @case.Item)
                    .Where(static command => command.IsAgree)
                    .Select(static a => Authentication.AgreeToTermsAndConditionsCommand.Request.Request)
                    .CommandOnlineEvents((this, identity.Session), static (arg, request, cancellationToken) => arg.Item1.authenticationCommandService.AgreeToTermsAndConditions(arg.Item2, request, cancellationToken))
                    .Select(identity.Session, static (key, @event) => Event.NewAuthentication(Authentication.Event.NewAgreeToTermsAndConditionsCommand(new(key, @event))));

            // Phone-entry commands feed two branches, one to show the terms and one to submit, so
            // the filtered stream is shared.
            var phoneNumberEntryCommands =
                commands
                    .OfType<WhenNotAuthenticated.Command, WhenNotAuthenticated.Command.PhoneNumberEntry, WhenNotAuthenticated.PhoneNumberEntry.Command>(static @case => @case.Item)
                    .Share();

            // Show-terms opens the TermsAndConditions panel over the current page. Concat keeps
            // these redirects in order.
            yield return
                phoneNumberEntryCommands
                    .Where(static command => command.IsShowTermsAndConditions)
                    .Select(this, static (@this, a) => Observable.Catch(
                        Observable.FromAsync(async cancellationToken =>
                        {
                            var locationOption = 
                                await @this.locations
                                    .FirstAsync()
                                    .ToTask(cancellationToken);

                            // This is the target actions value, used both to compare with the
                            // current location and to build the redirect.
                            var actionsLocationOption = FSharpValueOption<ActionsLocation>.NewValueSome(ActionsLocation.TermsAndConditions);

                            Task task;
                            // The redirect happens only when a location is known and its Actions
                            // differ from the target. If the terms panel is already open, or no
                            // location is known, the task completes without navigating; unlike the
                            // language switch, there is no MainPage fallback.
                            if (locationOption.TryGetValue(out var location) && !Equals(actionsLocationOption, location.Actions))
                            {
                                task = @this.infrastructure.RedirectToLocation(new Location(location.Page, actionsLocationOption), cancellationToken);
                            }
                            else
                            {
                                task = Task.CompletedTask;
                            }

                            await task.ConfigureAwait(false);
                        }), 
                        static (Exception _) => Observable.Empty<Unit>()))
                    .Concat()
                    .IgnoreElements(Hint.Of<Event>());

            // The submitted text gets the fixed prefix "995" before it is wrapped as a
            // PhoneNumber. For example, "555123456" becomes "995555123456". The request then goes
            // to EnterPhoneNumber for the session.
            yield return
                phoneNumberEntryCommands
                    .OfType<WhenNotAuthenticated.PhoneNumberEntry.Command, WhenNotAuthenticated.PhoneNumberEntry.Command.Submit, string>(static @case => @case.Item)
                    .Select(static phoneNumberString => new Authentication.EnterPhoneNumberCommand.Request(PhoneNumber.NewPhoneNumber("995" + phoneNumberString)))
                    .CommandOnlineEvents((this, identity.Session), static (arg, request, cancellationToken) => arg.Item1.authenticationCommandService.EnterPhoneNumber(arg.Item2, request, cancellationToken))
                    .Select(identity.Session, static (key, @event) => Event.NewAuthentication(Authentication.Event.NewEnterPhoneNumberCommand(new(key, @event))));

            // Verification-code commands feed the clear, refresh and submit branches below.
            var verificationCodeEntryCommands =
                commands
                    .OfType<WhenNotAuthenticated.Command, WhenNotAuthenticated.Command.VerificationCodeEntry, WhenNotAuthenticated.VerificationCodeEntry.Command>(static @case => @case.Item)
                    .Share();

            // Clear sends ClearPhoneNumber for the session, and its event is reported back keyed
            // by that session.
            yield return
                verificationCodeEntryCommands
                    .Where(static @case => @case.IsClear)
                    .Select(static a => Authentication.ClearPhoneNumberCommand.Request.Request)
                    .CommandOnlineEvents((this, identity.Session), static (arg, request, cancellationToken) => arg.Item1.authenticationCommandService.ClearPhoneNumber(arg.Item2, request, cancellationToken))
                    .Select(identity.Session, static (key, @event) => Event.NewAuthentication(Authentication.Event.NewClearPhoneNumberCommand(new(key, @event))));

            // Refresh sends RefreshVerificationToken, which is the same request, call and wrapping
            // pattern as Clear.
            yield return
                verificationCodeEntryCommands
                    .Where(static @case => @case.IsRefresh)
                    .Select(static a => Authentication.RefreshVerificationTokenCommand.Request.Request)
                    .CommandOnlineEvents((this, identity.Session), static (arg, request, cancellationToken) => arg.Item1.authenticationCommandService.RefreshVerificationToken(arg.Item2, request, cancellationToken))
                    .Select(identity.Session, static (key, @event) => Event.NewAuthentication(Authentication.Event.NewRefreshVerificationTokenCommand(new(key, @event))));

            // The submitted VerificationToken is wrapped in a Verify request. The lambda parameter
            // is named phoneNumber, but it holds that token.
            yield return
                verificationCodeEntryCommands
                    .OfType<WhenNotAuthenticated.VerificationCodeEntry.Command, WhenNotAuthenticated.VerificationCodeEntry.Command.Submit, MobileUserSession.VerificationToken>(static @case => @case.Item)
                    .Select(static phoneNumber => new Authentication.VerifyCommand.Request(phoneNumber))
                    .CommandOnlineEvents((this, identity.Session), static (arg, request, cancellationToken) => arg.Item1.authenticationCommandService.Verify(arg.Item2, request, cancellationToken))
                    .Select(identity.Session, static (key, @event) => Event.NewAuthentication(Authentication.Event.NewVerifyCommand(new(key, @event))));

            // Reset runs the authentication Reset and clears the language together with
            // Task.WhenAll, then emits Event.Cleared. Switch drops the earlier reset when a new
            // one arrives, and unsubscribing cancels that reset's token. If either task fails,
            // Catch yields nothing, so Cleared is not emitted.
            yield return
                commands
                    .OfType<WhenNotAuthenticated.Command, WhenNotAuthenticated.Command.Closed, WhenNotAuthenticated.Closed.Command>(static @case => @case.Item)
                    .Where(static command => command.IsReset)
                    .Select(this, static (@this, a) => Observable.Catch(
                        Observable.FromAsync(cancellationToken => Task.WhenAll(@this.authenticationCommandService.Reset(cancellationToken), @this.languages.Change(FSharpValueOption<Language>.ValueNone, cancellationToken))).Select(static _ => Event.Cleared), 
                        static (Exception _) => Observable.Empty<Event>()))
                    .Switch();
        }

        /// <summary>
        /// Runs once per authenticated identity and splits its Ok commands into body and tab bar
        /// commands.
        /// </summary>
        private IEnumerable<IObservable<Event>> OkSetup(Identity identity, AuthenticatedIdentity authenticatedIdentity, IObservable<OkCommand> commands)
        {
            var bodyCommands =
                commands
                    .OfType<OkCommand, OkCommand.Body, Body.Command>(static commandCase => commandCase.Item)
                    .Share();

            foreach (var observable in BodySetup(identity, authenticatedIdentity, bodyCommands))
                yield return observable;

            var tabBarCommands =
                commands
                    .OfType<OkCommand, OkCommand.TabBar, AppTabBar.Command>(static @case => @case.Item)
                    .Share();

            foreach (var observable in TabBarSetup(identity, authenticatedIdentity, tabBarCommands))
                yield return observable;
        }

        /// <summary>
        /// Handles page bodies: profile submits, map refresh, and the main page's call, SOS,
        /// video-call and chat actions.
        /// </summary>
        private IEnumerable<IObservable<Event>> BodySetup(Identity identity, AuthenticatedIdentity authenticatedIdentity, IObservable<Body.Command> commands)
        {
            var profileCommands =
                commands
                    .OfType<Body.Command, Body.Command.Profile, AppPages.Profile.Command>(static commandCase => commandCase.Item)
                    .Share();

            // Profile submits on the signed-in page reuse the helper shared with the
            // profile-not-filled flow.
            yield return SetupPagesProfile(profileCommands);

            var mainCommands =
                commands
                    .OfType<Body.Command, Body.Command.Main, AppPages.Main.Command>(static commandCase => commandCase.Item)
                    .Share();

            // RefreshLocation sends the parameterless geolocation Get request. Its third argument
            // turns a thrown exception into GetCommand.Error.Other holding the exception message,
            // so a failure is reported as an event.
            yield return
                mainCommands
                    .OfType<AppPages.Main.Command, AppPages.Main.Command.Map, AppPages.Main.Map.Command>(static @case => @case.Item)
                    .Where(static command => command.IsRefreshLocation)
                    .Select(static a => Shared.Geolocation.GetCommand.Request.Request)
                    .CommandOnlineEvents(this, static (@this, request, cancellationToken) => @this.geolocationCommandService.Get(request, cancellationToken), static (a, b, exception) => Shared.Geolocation.GetCommand.Error.NewOther(exception.Message))
                    .Select(static @event => Event.NewGeolocation(Geolocation.Event.NewGetCommand(@event)));

            // Main-page actions feed four branches: call, SOS, video call and chat.
            var actionsCommands =
                mainCommands
                    .OfType<AppPages.Main.Command, AppPages.Main.Command.Actions, AppPages.Main.Actions.Command>(static @case => @case.Item)
                    .Share();

            // Call runs the call service's Make with the signed-in initiator's phone number. The
            // deferred block runs when Concat subscribes, so calls happen one at a time. It
            // returns no events, and Catch turns a failure into an empty sequence.
            yield return
                actionsCommands
                    .Where(static command => command.IsCall)
                    .Select((this, authenticatedIdentity), static ((CommandHandler, AuthenticatedIdentity) arg, AppPages.Main.Actions.Command a) =>
                        Observable.Catch(
                            FillsObservable.Defer(arg, static state =>
                            {
                                var (@this, authenticatedIdentity) = state;

                                // Initiator.Item is read as the phone number handed to the call
                                // service.
                                var phoneNumber = authenticatedIdentity.Initiator.Item;

                                @this.mainPageCallCommandService.Make(phoneNumber);

                                return Observable.Empty<Event>();
                            }),
                            static (Exception _) => Observable.Empty<Event>()))
                    .Concat();

            // SOS follows the same deferred pattern as Call, but starts the SOS service with the
            // initiator's phone number.
            yield return
                actionsCommands
                    .Where(static command => command.IsSos)
                    .Select((this, authenticatedIdentity), static ((CommandHandler, AuthenticatedIdentity) arg, AppPages.Main.Actions.Command a) =>
                        Observable.Catch(
                            FillsObservable.Defer(arg, static state =>
                            {
                                var (@this, authenticatedIdentity) = state;

                                var phoneNumber = authenticatedIdentity.Initiator.Item;

                                @this.mainPageSosCommandService.Start(phoneNumber);

                                return Observable.Empty<Event>();
                            }),
                            static (Exception _) => Observable.Empty<Event>()))
                    .Concat();

            // Video call also needs the outer Identity, because its connection context carries the
            // session.
            yield return
                actionsCommands
                    .Where(static command => command.IsMakeVideoCall)
                    .Select((this, identity, authenticatedIdentity), static ((CommandHandler, Identity, AuthenticatedIdentity) arg, AppPages.Main.Actions.Command a) =>
                        Observable.Catch(
                            FillsObservable.Defer(arg, static state =>
                            {
                                var (@this, identity, authenticatedIdentity) = state;

                                // Guid.NewGuid gives each request a new third component, so two
                                // requests from the same session and initiator still get different
                                // contexts.
                                var connectionContext = new MainPage.ConnectionContext(identity.Session, authenticatedIdentity.Initiator, Guid.NewGuid());

                                @this.mainPageVideoCallCommandService.Make(connectionContext);

                                return Observable.Empty<Event>();
                            }),
                            static (Exception _) => Observable.Empty<Event>()))
                    .Concat();

            // Chat opens the Chat actions panel over the current page, unless that panel is
            // already open or no location is known.
            yield return
                actionsCommands
                    .Where(static command => command.IsChat)
                    .Select(this, static (a, command) => Observable.Catch(
                        Observable.FromAsync(async cancellationToken =>
                        {
                            var locationOption = 
                                await a
                                    .locations
                                    .FirstAsync()
                                    .ToTask(cancellationToken);

                            var actionsLocationOption = FSharpValueOption<ActionsLocation>.NewValueSome(ActionsLocation.Chat);

                            Task task;
                            if (locationOption.TryGetValue(out var location) && !Equals(actionsLocationOption, location.Actions))
                            {
                                task = a.infrastructure.RedirectToLocation(new Location(location.Page, actionsLocationOption), cancellationToken);
                            }
                            else
                            {
                                task = Task.CompletedTask;
                            }

                            await task.ConfigureAwait(false);
                        }),
                        static (Exception _) => Observable.Empty<Unit>()))
                    .Concat()
                    .IgnoreElements(Hint.Of<Event>());
        }

        /// <summary>
        /// Shared by the signed-in and profile-not-filled flows. Profile commands whose result is
        /// an error are dropped. Ok results are grouped by Initiator.Key, and each group's Submit
        /// requests go to PMobileUserUpdateCommand with that key. The outcomes become Pages
        /// UpdateMobileUser events.
        /// </summary>
        private IObservable<Event> SetupPagesProfile(IObservable<AppPages.Profile.Command> profileCommands)
        {
            return 
                profileCommands
                    .Where(static command => command.Item.IsOk)
                    .Select(static command => command.Item.ResultValue)
                    .GroupBy(Identified.KeyOf<Initiator.Key, AppPages.Profile.OkCommand>, Identified.ValueOf<Initiator.Key, AppPages.Profile.OkCommand>)
                    .Select(this, static (b, group) =>
                        group
                            .OfType<AppPages.Profile.OkCommand, AppPages.Profile.OkCommand.Submit, Pages.UpdateMobileUserCommandRequest>(static @case => @case.Item)
                            .CommandOnlineEvents((b, group.Key), static (arg, commandRequest, cancellationToken) => arg.Item1.pagesCommandService.PMobileUserUpdateCommand(arg.Item2, commandRequest, cancellationToken))
                            .Select(static commandEvent => Event.NewPages(Pages.Event.NewUpdateMobileUser(commandEvent))))
                    .Merge();
        }

        /// <summary>
        /// Tab bar commands cover page navigation, opening information panels, and sign-out.
        /// </summary>
        private IEnumerable<IObservable<Event>> TabBarSetup(Identity identity, AuthenticatedIdentity authenticatedIdentity, IObservable<AppTabBar.Command> commands)
        {
            var navigationCommands =
                commands
                    .OfType<AppTabBar.Command, AppTabBar.Command.Navigation, AppTabBar.Navigation.Command>(static commandCase => commandCase.Item)
                    .Share();

            // Navigate redirects to the location LocationModule builds for the chosen tab item,
            // one redirect at a time.
            yield return
                navigationCommands
                    .OfType<AppTabBar.Navigation.Command, AppTabBar.Navigation.Command.Navigate, TabBar.NavigationItem>(static commandCase => commandCase.Item)
                    .Select(this, static (a, navigationItem) => Observable.Catch(
                        Observable.FromAsync(cancellationToken => a.infrastructure.RedirectToLocation(LocationModule.ofTabBarNavigationItem(navigationItem), cancellationToken)), 
                        static (Exception _) => Observable.Empty<Unit>()))
                    .Concat()
                    .IgnoreElements(Hint.Of<Event>());
            
            // The four open commands are first reduced to an ActionsLocation and merged into one
            // stream, so a single Concat-ordered redirect pipeline serves them all. For example,
            // OpenSurvey on the Profile page redirects to Location(Profile, Some Survey).
            yield return
                navigationCommands
                    .Where(static command => command.IsOpenAboutUs)
                    .Select(static _ => ActionsLocation.AboutUs)
                    .Merge(navigationCommands
                        .Where(static command => command.IsOpenInstructions)
                        .Select(static _ => ActionsLocation.Instructions))
                    .Merge(navigationCommands
                        .Where(static command => command.IsOpenContactUs)
                        .Select(static _ => ActionsLocation.ContactUs))
                    .Merge(navigationCommands
                        .Where(static command => command.IsOpenSurvey)
                        .Select(static _ => ActionsLocation.Survey))
                    .Select(this, static (@this, actionsLocation) =>
                        Observable.Catch(Observable.FromAsync(
                            async cancellationToken =>
                            { var locationOption =  await @this.locations.FirstAsync().ToTask(cancellationToken);

                                var actionsLocationOption = FSharpValueOption<ActionsLocation>.NewValueSome(actionsLocation);

                                Task task;
                                // The page stays as it is and only the actions panel changes.
                                // Nothing happens when that panel is already showing or no
                                // location is known.
                                if (locationOption.TryGetValue(out var location) && !Equals(actionsLocationOption, location.Actions))
                                {
                                    task = @this.infrastructure.RedirectToLocation(new Location(location.Page, actionsLocationOption), cancellationToken);
                                }
                                else
                                {
                                    task = Task.CompletedTask;
                                }

                                await task.ConfigureAwait(false);
                            }),
                            static (Exception _) => Observable.Empty<Unit>()))
                    .Concat()
                    .IgnoreElements(Hint.Of<Event>());

            // Sign-out sends the Close request for the identity's session, and its outcome is
            // reported as an Authentication CloseCommand event.
            yield return
                navigationCommands
                    .Where(static command => command.IsSignOut)
                    .Select(static a => Authentication.CloseCommand.Request.Request)
                    .CommandOnlineEvents((this, identity.Session), static (arg, request, cancellationToken) => arg.Item1.authenticationCommandService.Close(arg.Item2, request, cancellationToken))
                    .Select(identity.Session, static (key, @event) => Event.NewAuthentication(Authentication.Event.NewCloseCommand(new(key, @event))));
        }

        private IEnumerable<IObservable<Event>> ActionsCallSetup(Identity identity, IObservable<Actions.Call.Command> commands)
        {
            yield break;
        }

        /// <summary>
        /// Handles the overlay panels: call and video-call controls, SOS cancel, chat, language
        /// choice, and closing any information panel.
        /// </summary>
        private IEnumerable<IObservable<Event>> ActionsSetup(Identity identity, IObservable<Actions.Command> commands)
        {
            // Call-panel commands are shared by the Skip and HangUp branches.
            var callCommands =
                commands
                    .OfType<Actions.Command, Actions.Command.Call, Actions.Call.Command>(static @case => @case.Item)
                    .Share();

            // Skip calls the call service's Skip when the deferred block is subscribed, and emits
            // no events. Concat keeps successive service calls in arrival order.
            yield return
                callCommands
                    .Where(static command => command.IsSkip)
                    .Select(this, static (@this, a) => Observable.Catch(
                        FillsObservable.Defer(@this, static handler =>
                        {
                            handler.mainPageCallCommandService.Skip();

                            return Observable.Empty<Event>();
                        }),
                        static (Exception _) => Observable.Empty<Event>()))
                    .Concat();
            
            yield return
                callCommands
                    .Where(static command => command.IsHangUp)
                    .Select(this, static (@this, a) => Observable.Catch(
                        FillsObservable.Defer(@this, static handler =>
                        {
                            handler.mainPageCallCommandService.HangUp();

                            return Observable.Empty<Event>();
                        }),
                        static (Exception _) => Observable.Empty<Event>()))
                    .Concat();

            // Video-call commands split into the calling state and the in-call state, and each
            // state has its own handlers.
            var videoCallCommands =
                commands
                    .OfType<Actions.Command, Actions.Command.VideoCall, Actions.VideoCall.Command>(static @case => @case.Item)
                    .Share();

            var videoCallCallingCommands =
                videoCallCommands
                    .OfType<Actions.VideoCall.Command, Actions.VideoCall.Command.Calling, Actions.VideoCall.Calling.Command>(static @case => @case.Item)
                    .Share();

            // While ringing, Skip and HangUp go to the video-call service, each in its own branch.
            yield return
                videoCallCallingCommands
                    .Where(static command => command.IsSkip)
                    .Select(this, static (@this, a) => Observable.Catch(
                        FillsObservable.Defer(@this, static handler =>
                        {
                            handler.mainPageVideoCallCommandService.Skip();

                            return Observable.Empty<Event>();
                        }),
                        static (Exception _) => Observable.Empty<Event>()))
                    .Concat();
            
            yield return
                videoCallCallingCommands
                    .Where(static command => command.IsHangUp)
                    .Select(this, static (@this, a) => Observable.Catch(
                        FillsObservable.Defer(@this, static handler =>
                        {
                            handler.mainPageVideoCallCommandService.HangUp();

                            return Observable.Empty<Event>();
                        }),
                        static (Exception _) => Observable.Empty<Event>()))
                    .Concat();

            // In a call, only HangUp is handled, and it calls the same service HangUp as the
            // ringing state.
            yield return
                videoCallCommands
                    .OfType<Actions.VideoCall.Command, Actions.VideoCall.Command.InCall, Actions.VideoCall.InCall.Command>(static @case => @case.Item)
                    .Where(static command => command.IsHangUp)
                    .Select(this, static (@this, a) => Observable.Catch(
                        FillsObservable.Defer(@this, static handler =>
                        {
                            handler.mainPageVideoCallCommandService.HangUp();

                            return Observable.Empty<Event>();
                        }),
                        static (Exception _) => Observable.Empty<Event>()))
                    .Concat();

            // Cancel in the SOS panel stops the SOS flow through the SOS service, without emitting
            // an event.
            yield return
                commands
                    .OfType<Actions.Command, Actions.Command.Sos, Actions.Sos.Command>(static @case => @case.Item)
                    .Where(static command => command.IsCancel)
                    .Select(this, static (@this, a) => Observable.Catch(
                        FillsObservable.Defer(@this, static handler =>
                        {
                            handler.mainPageSosCommandService.Cancel();

                            return Observable.Empty<Event>();
                        }), 
                        static (Exception _) => Observable.Empty<Event>()))
                    .Concat();

            // Chat commands are shared and passed to the per-identity chat handler.
            var chatCommands =
                commands
                    .OfType<Actions.Command, Actions.Command.Chat, Actions.Chat.Command>(static commandCase => commandCase.Item)
                    .Share();

            foreach (var observable in ChatSetup(chatCommands))
                yield return observable;

            // Choosing a language first changes it, then redirects to the current page with the
            // actions panel closed. With no known location the redirect goes to MainPage. If the
            // change fails, Catch ends that command before any redirect.
            yield return
                commands
                    .OfType<Actions.Command, Actions.Command.Language, Actions.Language.Command>(static @case => @case.Item)
                    .OfType<Actions.Language.Command, Actions.Language.Command.ChangeLanguage, Language>(static @case => @case.Item)
                    .Select(this, static (@this, language) => Observable.Catch(
                        Observable.FromAsync(async cancellationToken =>
                        {
                            await @this.languages.Change(language, cancellationToken);

                            var locationOption = 
                                await @this.locations
                                    .FirstAsync()
                                    .ToTask(cancellationToken);

                            // For example, choosing a language on the Profile page leads to
                            // Location(Profile, ValueNone).
                            var pageLocation = locationOption.TryGetValue(out var location) ? location.Page : PageLocation.MainPage;

                            var redirectLocation  = new Location(pageLocation, FSharpValueOption<ActionsLocation>.ValueNone);

                            await @this.infrastructure.RedirectToLocation(redirectLocation, cancellationToken);
                        }), 
                        static (Exception _) => Observable.Empty<Unit>()))
                    .Concat()
                    .IgnoreElements(Hint.Of<Event>());

            // Close commands from six panels (terms, about us, instructions, contact us, survey
            // and language) are reduced to Unit and merged, so one pipeline closes whichever panel
            // is open.
            yield return
                commands
                    .OfType<Actions.Command, Actions.Command.TermsAndConditions, Actions.TermsAndConditions.Command>(static @case => @case.Item)
                    .Where(static command => command.IsClose)
                    .Select(static a => Unit.Default)
                    .Merge(
                        commands
                            .OfType<Actions.Command, Actions.Command.AboutUs, Actions.AboutUs.Command>(static @case => @case.Item)
                            .Where(static command => command.IsClose)
                            .Select(static a => Unit.Default))
                    .Merge(
                        commands
                            .OfType<Actions.Command, Actions.Command.Instructions, Actions.Instructions.Command>(static @case => @case.Item)
                            .Where(static command => command.IsClose)
                            .Select(static a => Unit.Default))
                    .Merge(
                        commands
                            .OfType<Actions.Command, Actions.Command.ContactUs, Actions.ContactUs.Command>(static @case => @case.Item)
                            .Where(static command => command.IsClose)
                            .Select(static a => Unit.Default))
                    .Merge(
                        commands
                            .OfType<Actions.Command, Actions.Command.Survey, Actions.Survey.Command>(static @case => @case.Item)
                            .Where(static command => command.IsClose)
                            .Select(static a => Unit.Default))
                    .Merge(
                        commands
                            .OfType<Actions.Command, Actions.Command.Language, Actions.Language.Command>(static @case => @case.Item)
                            .Where(static command => command.IsClose)
                            .Select(static a => Unit.Default))
                    .Select(this, static (@this, a) => Observable.Catch(
                        Observable.FromAsync(async cancellationToken =>
                        {
                            var locationOption = 
                                await @this.locations
                                    .FirstAsync()
                                    .ToTask(cancellationToken);

                            Task task;
                            // The redirect happens only when some actions panel is open. It clears
                            // Actions and keeps the page, so with Location(Main, Some AboutUs) the
                            // target becomes Location(Main, ValueNone).
                            if (locationOption.TryGetValue(out var location) && location.Actions.IsValueSome)
                            {
                                task = @this.infrastructure.RedirectToLocation(new Location(location.Page, FSharpValueOption<ActionsLocation>.ValueNone), cancellationToken);
                            }
                            else
                            {
                                task = Task.CompletedTask;
                            }

                            await task.ConfigureAwait(false);
                        }), 
                        static (Exception _) => Observable.Empty<Unit>()))
                    .Concat()
                    .IgnoreElements(Hint.Of<Event>());
        }

        /// <summary>
        /// Chat content is identified by an AuthenticatedIdentity, so chat commands are grouped per
        /// identity before they are handled.
        /// </summary>
        private IEnumerable<IObservable<Event>> ChatSetup(IObservable<Actions.Chat.Command> commands)
        {
            yield return
                commands
                    .Select(static command => command.Item)
                    .GroupBy(Identified.KeyOf<AuthenticatedIdentity, Actions.Chat.CommandContent>, Identified.ValueOf<AuthenticatedIdentity, Actions.Chat.CommandContent>)
                    .Select(this, static (a, group) => Observable.Merge(a.ChatSetup(group.Key, group)))
                    .Merge();
        }

        /// <summary>
        /// Handles one identity's chat: closing the panel, sending text, sending the current
        /// location, and sending a saved address. The sends use the identity's Initiator.
        /// </summary>
        private IEnumerable<IObservable<Event>> ChatSetup(AuthenticatedIdentity key, IObservable<Actions.Chat.CommandContent> commands)
        {
            // Close clears the open actions panel with the same rule as the other Close commands.
            // Nothing happens if no panel is open.
            yield return
                commands
                    .Where(command => command.IsClose)
                    .Select(this, static (a, command) => Observable.Catch(
                        Observable.FromAsync(async cancellationToken =>
                        {
                            var locationOption = await a.locations.FirstAsync();

                            Task task;
                            if (locationOption.TryGetValue(out var location) && location.Actions.IsValueSome)
                            {
                                task = a.infrastructure.RedirectToLocation(new Location(location.Page, FSharpValueOption<ActionsLocation>.ValueNone), cancellationToken);
                            }
                            else
                            {
                                task = Task.CompletedTask;
                            }

                            await task.ConfigureAwait(false);
                        }), 
                        static (Exception _) => Observable.Empty<Unit>()))
                    .Concat()
                    .IgnoreElements(Hint.Of<Event>());
            
            // Input commands feed three send branches, so the filtered stream is shared.
            var inputCommands =
                commands
                    .OfType<Actions.Chat.CommandContent, Actions.Chat.CommandContent.Input, Actions.Chat.Input.Command>(commandCase => commandCase.Item)
                    .Share();

            // Send passes the initiator and the request body to SendMessage, and the outcome
            // becomes a Chat SendMessage event.
            yield return
                inputCommands
                    .OfType<Actions.Chat.Input.Command, Actions.Chat.Input.Command.Send, Shared.Chat.SendMessageCommandRequest>(commandCase => commandCase.Item)
                    .CommandOnlineEvents((this, key), static (arg, commandRequest, cancellationToken) => arg.Item1.chatCommandService.SendMessage(arg.Item2.Initiator, commandRequest.Body, cancellationToken))
                    .Select(static commandEvent => Event.NewChat(Chat.Event.NewSendMessage(commandEvent)));

            // SendCurrentLocation needs no payload. The service receives only the initiator's
            // Item, and the request value is used only to carry the command through
            // CommandOnlineEvents.
            yield return
                inputCommands
                    .Where(next => next.IsSendCurrentLocation)
                    .Select(static _ => Shared.Chat.SendCurrentLocationCommandRequest.SendCurrentLocationCommandRequest)
                    .CommandOnlineEvents((this, key), static (arg, commandRequest, cancellationToken) => arg.Item1.chatCommandService.SendLocation(arg.Item2.Initiator.Item, cancellationToken))
                    .Select(static commandEvent => Event.NewChat(Chat.Event.NewSendCurrentLocation(commandEvent)));

            // The chosen address key is wrapped in a request, and its AddressKey is sent with the
            // initiator to SendAddress.
            yield return
                inputCommands
                    .OfType<Actions.Chat.Input.Command, Actions.Chat.Input.Command.SendAddress, MobileUser.AddressKey>(commandCase => commandCase.Item)
                    .Select(static addressKey => new Shared.Chat.SendAddressCommandRequest(addressKey))
                    .CommandOnlineEvents((this, key), static (arg, commandRequest, cancellationToken) => arg.Item1.chatCommandService.SendAddress(arg.Item2.Initiator, commandRequest.AddressKey, cancellationToken))
                    .Select(static commandEvent => Event.NewChat(Chat.Event.NewSendAddress(commandEvent)));
        }
    }
}
