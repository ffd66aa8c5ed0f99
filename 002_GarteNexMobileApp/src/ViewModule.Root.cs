/*
 * Builds the root screen from an environment whose identity may not be signed in. The identity is
 * read first. The mobile user session entity keyed by that identity then chooses between the
 * sign-in screens and the signed-in path. On the signed-in path, the mobile user entity chooses
 * between the profile form and the app body with its tab bar and actions panel. Every step is a
 * writer of view output plus a result, chained through Then, which stops at the first error and
 * keeps the output written so far. An Absent error at the end is turned into the pending screen.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using SessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using MobileUserState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;

namespace GarteNex.Mobile.App;

/// <summary>
/// The closures of infoForViewContent that no other part holds: the identity read (IdentityOfRootEnvironment), the screen
/// chosen for the identity (RootViewScreenForSessionOrUser), the header steps (the Invoke of HeaderReaderBinder and
/// EnvironmentValueReaderFunc, LanguagePanelWhenNoLanguage's environment, ConstantRootUnitWriter, LanguagePanelAsOutputActions), the reader IdentityReaderAsViewStep lifts, and the Invoke of
/// RunAuthenticatedReader and AskEnvironmentValue.
/// </summary>
public static partial class ViewModule
{
    /// <summary>
    /// Reads the identity straight out of the root environment, before any session has been
    /// checked. Its type is Identity, not AuthenticatedIdentity.
    /// </summary>
    [Serializable]
    internal sealed class IdentityOfRootEnvironment<a> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Identity>
    {
        /// <summary>
        /// Single shared instance. The class holds no state, so one object serves every call for a
        /// given a.
        /// </summary>
        internal static readonly IdentityOfRootEnvironment<a> ddv = new IdentityOfRootEnvironment<a>();

        public override Identity Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) => environment.Identity;
    }

    /// <summary>
    /// Picks the screen for the identity: the session (T.MobileUserSession, keyed by the identity)
    /// decides the sign-in step; an active session reads the user (P.MobileUser) and shows the app
    /// when its mandatory fields are filled, else the profile form. An entity not yet loaded
    /// (Absent) shows WhenPending.
    /// </summary>
    [Serializable]
    internal sealed class RootViewScreenForSessionOrUser<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Builder passed to the SessionNotificationTokenUpdate that Invoke constructs on each run.
        /// </summary>
        public ViewInfo.Builder builder;
        /// <summary>
        /// Step that yields the identity. Its error ends Invoke before any session is read.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Identity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        internal RootViewScreenForSessionOrUser(ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Identity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// Builds the whole chain first and inspects its result afterwards. The pending screen
        /// replaces only an Absent error; every other error, and every success, passes through as
        /// written.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            // The order is: identity, then the session entity keyed by identity.Session, then the
            // notification token update, then the screen chosen from the session state. Any error
            // stops the chain at that point.
            var written = Then(reader.Reader.Invoke(environment), identity =>
            {
                // The session entity info is built anew for each identity, because its key comes
                // from identity.Session.
                var session = EntityViewInfo.success(EntityTargetModule.T.MobileUserSession.entityInfo<Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>, b, AppViewOutputValue<Actions.View, c>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(identity.Session));
                // SessionNotificationTokenUpdate runs on the session state with the environment's
                // value, and its result is dropped. Only its output and any error matter before
                // WhenSession picks the screen.
                return Then(session.ViewInfo.Reader.Invoke(environment), sessionState =>
                    Then(new SessionNotificationTokenUpdate<d, e, f, a, b, c>(identity.Session, sessionState, builder, environment).Invoke(environment.Value), _ => WhenSession(sessionState, environment)));
            });
            // Nothing loaded yet: the pending screen, with the entity targets already written so
            // that the entities load.
            if (written.Value.IsError && written.Value.ErrorValue.IsAbsent)
            {
                // The pending screen runs on the same environment as the failed chain.
                var pending = WhenPending.ViewModule.info<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo.Reader.Invoke(environment);
                // A pending view becomes Ok of an inner Error WhenPending, so callers receive a
                // screen rather than a ViewError. If the pending step itself fails, Map keeps that
                // error. The chain's output, written before the Absent error, comes first, and the
                // pending output follows.
                return new(ResultModule.Map(FSharpFunc<WhenPending.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>.FromConverter(view => FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenPending(view))), pending.Value), ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>.Append(written.Output, pending.Output));
            }
            // Successes, inner errors and errors other than Absent reach the caller as written.
            return written;
        }

        /// <summary>
        /// Maps the session state to a screen. Only the Active case leaves through its own return.
        /// Every other case sets notAuthenticated and falls through to the signed-out screen below.
        /// </summary>
        internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> WhenSession(SessionState sessionState, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> notAuthenticated;
            // Only the case type is tested. Verification and Active bind their data for the calls
            // below.
            switch (sessionState.Item)
            {
                // No data from the state is passed to the phone number entry screen.
                case GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>.PhoneNumberEntry:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenPhoneNumberEntry<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;
                // Verification passes the phone number it holds to the code entry screen.
                case GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>.Verification verification:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenVerificationCodeEntry<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(verification.Item.PhoneNumber);
                    break;
                // Active session: the identity becomes authenticated, and the user entity decides
                // the screen.
                case GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>.Active active:
                    // The initiator key is made from the phone number in active.Item.Previous. The
                    // user entity and every later step are therefore keyed by that number.
                    var identity = new AuthenticatedIdentity(GarteNex.Shared.Initiator.Key.NewKey(active.Item.Previous.PhoneNumber));
                    // State, location, time and value stay those of the root environment; only the
                    // identity is swapped for the authenticated one. The user and body steps
                    // require that swap, because their environment type takes
                    // AuthenticatedIdentity.
                    var authenticated = new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, environment.Location, identity, environment.Now, environment.Value);
                    var user = EntityViewInfo.success(EntityTargetModule.P.MobileUser.entityInfo<Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>, b, AppViewOutputValue<Actions.View, c>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(identity.Initiator));
                    // A user read error, such as Absent, propagates through Then back to Invoke,
                    // which can then show the pending screen.
                    return Then(user.ViewInfo.Reader.Invoke(authenticated), userState => WhenUser(identity, userState, authenticated));
                // Closed session: it gets its own signed-out screen and takes no data from the
                // state.
                case GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>.Closed:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenClosed<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;
                // Any other state falls back to the agreement screen.
                default:
                    notAuthenticated = WhenNotAuthenticated.ViewModule.infoWhenAgreement<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                    break;
            }
            // The signed-out screen, with the terms or language panel of the location (ValueViewInfoAtLocation).
            return new ValueViewInfoAtLocation<d, e, f, a, b, c>(notAuthenticated, ViewInfoBuilder.viewInfo, environment).Invoke(environment.Location);
        }

        /// <summary>
        /// Chooses between the profile form and the signed-in app for a user whose state has been
        /// read. The environment passed in already carries the authenticated identity.
        /// </summary>
        internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> WhenUser(AuthenticatedIdentity identity, MobileUserState userState, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            // An incomplete profile sends the user to the profile form instead of the app body.
            // areMandatoryFieldsFilled decides what counts as complete.
            if (!GarteNex.P.MobileUser.State.areMandatoryFieldsFilled(userState.Item))
            {
                // The profile form (WhenProfileNotFilled), with the actions panel of the location (ViewWithLocation).
                var notFilled = WhenProfileNotFilled.ViewModule.info<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                // The location is read with LocationSelector and wrapped in LocationReader. This
                // gives a writer step that ViewWithLocation can combine with the profile form.
                var location = new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                    new LocationReader<d, e, f, a, b, c>(new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location>(LocationSelector<a>.Instance)));
                return new ViewWithLocation<d, e, f, a, b, c>(notFilled, ViewInfoBuilder.viewInfo, location).Invoke(environment);
            }
            // The signed-in pages offer the video call as the user's own UsesGesl says (WithUsesGesl).
            var usesGesl = userState.Item.UsesGesl;
            // CanMakeVideoCall is rebuilt here. It is true only when UsesGesl has a nonzero tag
            // and its inner value is true; otherwise it is false, whatever the caller set.
            // Language, notification token and inner value are kept.
            environment = new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, environment.Location, environment.Identity, environment.Now,
                new AppViewEnvironmentValue<a>(environment.Value.Language, usesGesl.Tag != 0 && usesGesl.Item.Item, environment.Value.NotificationToken, environment.Value.Value));
            // The body, then the tab bar from the navigation item and connectivity the body wrote,
            // then the panel of the location's actions, written as the output's Actions.
            return Then(ViewInfo.listen(Body.ViewModule.info<DateTimeOffset, a, b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>()).ViewInfo.Reader.Invoke(environment), bodyWithOutput =>
            {
                // body is the screen body; output is what the body step wrote, which is read here
                // to build the tab bar.
                var (body, output) = bodyWithOutput;
                var value = environment.Value;
                // The tab bar gets its own environment value, built from the body's navigation
                // item and connectivity issues. Language, video call flag and notification token
                // are copied from the updated environment, so the tab bar sees the flag set from
                // UsesGesl. The inner value of type a is not carried over.
                var tabBarEnvironment = new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>(environment.State, environment.Location, environment.Identity, environment.Now,
                    new AppViewEnvironmentValue<Shared.TabBar.Environment>(value.Language, value.CanMakeVideoCall, value.NotificationToken, new Shared.TabBar.Environment(output.Value.NavigationItem, output.ConnectivityIssues)));
                // The tab bar runs, then the actions panel, then a final step that writes nothing
                // and returns the identified screen of body and tab bar. Through Then, each step's
                // output is appended after the previous step's output.
                return Then(TabBar.ViewModule.info<State, Location, AuthenticatedIdentity, DateTimeOffset, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo.Reader.Invoke(tabBarEnvironment), tabBar =>
                    Then(WhenActions(environment), _ => new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                        FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewOk(Identified.OfValues(identity, new OkView(body, tabBar)))),
                        Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>())));
            });
        }

        /// <summary>
        /// Writes the location's actions panel if the location has one. The unit result only
        /// signals success.
        /// </summary>
        private static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> WhenActions(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            var empty = Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>();
            // A location without actions writes nothing and succeeds, so the screen still renders
            // without a panel.
            if (environment.Location.Actions.IsNone)
            {
                return new(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null), empty);
            }
            // The actions step takes its own location type. The environment is therefore rebuilt
            // with the ActionsLocation held in Location.Actions, and everything else is kept.
            var actionsEnvironment = new ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, environment.Location.Actions.Value, environment.Identity, environment.Now, environment.Value);
            // An error from the actions step skips WriteActions and propagates into WhenUser's
            // result.
            return Then(Actions.ViewModule.infoWhenLocation<a, b, Actions.View, c, d, e, f>().ViewInfo.Reader.Invoke(actionsEnvironment), WriteActions<b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>);
        }
    }

    /// <summary>
    /// Runs the header reader, then the header step (HeaderViewBinder: the language panel while no
    /// language is chosen) that pairs the header with the sign-in result.
    /// </summary>
    internal sealed partial class HeaderReaderBinder<TAction, TErrorKey, TErrorState, TState, TOutputState, TKey>
    {
        /// <summary>
        /// The header value goes to a HeaderViewBinder built with builder, result and the same
        /// environment. A failed header read returns its error and output without running the
        /// binder.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<Actions.View, TOutputState>>, FSharpResult<ValueTuple<Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TAction, TErrorKey, TErrorState>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TState>> environment) =>
            Then(reader.Reader.Invoke(environment), header => new HeaderViewBinder<TAction, TErrorKey, TErrorState, TState, TOutputState, TKey>(builder, result, environment).Invoke(header));
    }

    internal sealed partial class EnvironmentValueReaderFunc<TErrorLanguage, TErrorState, TErrorIdentity, TValue, TEvents, TModel>
    {
        /// <summary>
        /// Passes the reader's value into a LanguagePanelWhenNoLanguage built over the same
        /// environment. An error from the reader skips the panel step.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TModel, AppViewOutputValue<Actions.View, TEvents>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorLanguage, TErrorState, TErrorIdentity>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) =>
            Then(reader.Reader.Invoke(environment), value => new LanguagePanelWhenNoLanguage<TErrorLanguage, TErrorState, TErrorIdentity, TValue, TEvents, TModel>(environment).Invoke(value));
    }

    internal sealed partial class LanguagePanelWhenNoLanguage<d, e, f, a, c, b>
    {
        /// <summary>
        /// Environment captured at construction, for the step that runs on the value the reader
        /// produced.
        /// </summary>
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal LanguagePanelWhenNoLanguage(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) => this.environment = environment;
    }

    /// <summary>
    /// A step that writes the same value and output in every environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstantRootUnitWriter<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Returned unchanged on every call, whatever environment is passed.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written;

        internal ConstantRootUnitWriter(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written) => this.written = written;

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) => written;
    }

    /// <summary>
    /// Runs the language panel and writes it as the output's Actions.
    /// </summary>
    [Serializable]
    internal sealed class LanguagePanelAsOutputActions<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        public ViewInfo.Builder builder;
        /// <summary>
        /// Step yielding the language panel as an Actions.View.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        internal LanguagePanelAsOutputActions(ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// A failed panel read skips WriteActions and keeps its own output. A successful read gives
        /// the reader's output first, then the output holding the Actions.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), WriteActions<b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>);
    }

    internal sealed partial class IdentityReaderAsViewStep<d, e, f, a, b, c>
    {
        /// <summary>
        /// Identity reader that this step lifts into the view chain.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Identity> ma;

        internal IdentityReaderAsViewStep(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Identity> ma) => this.ma = ma;
    }

    internal sealed partial class RunAuthenticatedReader<d, e, f, a, c, b>
    {
        /// <summary>
        /// Delegates to the held reader without change, so both output and result are the reader's
        /// own.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            reader.Reader.Invoke(environment);
    }

    internal sealed partial class AskEnvironmentValue<d, e, f, a, c, b>
    {
        /// <summary>
        /// Wraps the value of ma in Ok with an empty output, so this step never fails and writes
        /// nothing.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<AppViewEnvironmentValue<a>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            new(FSharpResult<AppViewEnvironmentValue<a>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(ma.Reader.Invoke(environment)), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
    }

    /// <summary>
    /// Writes an actions panel as the output's Actions.
    /// </summary>
    internal static Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, TError>> WriteActions<b, c, TError>(Actions.View view)
    {
        // Starts from the empty output so that only Actions is set. Every other field, including
        // entity targets, redirect location and toasts, keeps its empty value.
        var empty = Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>();
        var emptyValue = empty.Value;
        // The result is Ok of unit, which is null in .NET. The panel goes in as
        // MVOption.OfValue(view).
        return new(FSharpResult<Unit, TError>.NewOk(null),
            new ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>(empty.Expiration, empty.EntityTargets, empty.ConnectivityIssues, empty.RedirectLocation,
                new AppViewOutputValue<Actions.View, c>(emptyValue.IsPending, emptyValue.NavigationItem, emptyValue.HeaderOutput, MVOption.OfValue(view), emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts)));
    }

    /// <summary>
    /// Runs the next step on the value of a step that succeeded and appends its output; an error
    /// skips the next step and keeps the output written so far.
    /// </summary>
    internal static Writer<TOutput, FSharpResult<TResult, TError>> Then<TOutput, TError, TValue, TResult>(Writer<TOutput, FSharpResult<TValue, TError>> written, Func<TValue, Writer<TOutput, FSharpResult<TResult, TError>>> binder)
        where TOutput : IMonoid<TOutput>
    {
        // On error the binder is never called. The error value is rewrapped because the success
        // type changes from TValue to TResult.
        if (written.Value.IsError)
        {
            return new Writer<TOutput, FSharpResult<TResult, TError>>(FSharpResult<TResult, TError>.NewError(written.Value.ErrorValue), written.Output);
        }
        // Example: written (Ok 3, o1) and a binder giving (Ok "x", o2) yield (Ok "x", Append(o1,
        // o2)). Written (Error e, o1) yields (Error e, o1).
        var next = binder(written.Value.ResultValue);
        // The binder's result is taken as is, so its own error also stops later steps.
        // TOutput.Append is the static monoid member that the constraint requires.
        return new Writer<TOutput, FSharpResult<TResult, TError>>(next.Value, TOutput.Append(written.Output, next.Output));
    }
}
