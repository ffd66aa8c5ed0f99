/*
 * Tests each sign-in screen's view info on its own: phone entry, agreement, code entry and the
 * closed screen. States come from folding authentication command events, and sometimes session
 * versions, through the app reducer. Each screen shows its command's status as input, as input
 * with the refused request and error, or as submitted, and sets IsPending on the output while a
 * command is out. After a command completes, the screen keeps waiting, and keeps asking for the
 * session entity, until the session reaches the version the response names.
 */
using System;
using System.Linq;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using Xunit;
using Agreement = GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand;
using EnterPhoneNumber = GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand;
using RefreshVerificationToken = GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand;
using Verify = GarteNex.Mobile.App.Shared.Authentication.VerifyCommand;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using SessionStage = GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>;
using VersionedSession = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using Screen = GarteNex.Mobile.App.WhenNotAuthenticated;

namespace GarteNex.Tests.App.SignIn;

using State = GarteNex.Mobile.App.Shared.State;
using Event = GarteNex.Mobile.App.Shared.Event;
using Environment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, Microsoft.FSharp.Core.Unit>;
using Output = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AppViewOutputValue<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>;

public class SignInScreenTests
{
    static readonly DateTimeOffset At = new(2024, 5, 1, 12, 0, 0, TimeSpan.Zero);
    /// <summary>
    /// Step and the identity in Run share this key, so command events and session events belong to
    /// the same session.
    /// </summary>
    static readonly SessionKey Session = SessionKey.NewKey(Guid.NewGuid());
    static readonly GarteNex.Shared.PhoneNumber Number = GarteNex.Shared.PhoneNumber.NewPhoneNumber("995555123456");

    /// <summary>
    /// Applies the events in order to the reducer's initial state; with no events the screens show
    /// their empty form.
    /// </summary>
    static State Fold(params Event[] events) => events.Aggregate(TStateEvent.InitialState, TStateEvent.Reducer);

    static Event Auth(GarteNex.Mobile.App.Shared.Authentication.Event e) => Event.NewAuthentication(e);

    /// <summary>
    /// Files a command event under Session, the key the identity in Run carries.
    /// </summary>
    static Identified<SessionKey, CommandEvent<TRequest, string, TResponse>> Step<TRequest, TResponse>(CommandEvent<TRequest, string, TResponse> e) => new(Session, e);

    /// <summary>
    /// A received session at the given version, in the phone entry stage; the waits below compare
    /// this version with the one a completed command returns.
    /// </summary>
    static Event SessionAt(long version) =>
        Event.NewT(GarteNex.Mobile.App.Shared.T.Event.NewMobileUserSession(new Identified<SessionKey, EntityEvent<string, VersionedSession>>(
            Session, EntityEvent<string, VersionedSession>.NewReceived(new Stamp<VersionedSession>(At, new VersionedSession(Int64Version.NewInt64Version(version), SessionStage.NewPhoneNumberEntry(new GarteNex.T.MobileUserSession.PhoneNumberEntryState(At))))))));

    /// <summary>
    /// Runs one screen's view info with no location and no extra value, and asserts that it
    /// succeeded.
    /// </summary>
    static (Screen.View View, Output Output) Run(ViewInfo<Environment, Output, string, Screen.View> info, State state)
    {
        var (result, output) = ViewInfo.Run(info, new Environment(state, null, new Identity(Session), At, null));
        Assert.True(result.IsOk);
        return (result.ResultValue, output);
    }

    /// <summary>
    /// Input status with no earlier attempt: the form as first shown.
    /// </summary>
    static CommandStatus<TRequest, string> Input<TRequest>() =>
        CommandStatus<TRequest, string>.NewInput(new InputCommandStatus<TRequest, string>(FSharpValueOption<InputCommandStatusAttempt<TRequest, string>>.ValueNone));

    /// <summary>
    /// Input status holding the last request and its error: the form back in input after a refusal.
    /// </summary>
    static CommandStatus<TRequest, string> Refused<TRequest>(TRequest request, string error) =>
        CommandStatus<TRequest, string>.NewInput(new InputCommandStatus<TRequest, string>(FSharpValueOption<InputCommandStatusAttempt<TRequest, string>>.NewValueSome(new InputCommandStatusAttempt<TRequest, string>(request, error))));

    /// <summary>
    /// Submitted status carrying the request still out.
    /// </summary>
    static CommandStatus<TRequest, string> Sending<TRequest>(TRequest request) =>
        CommandStatus<TRequest, string>.NewSubmit(new SubmitCommandStatus<TRequest>(request));

    /// <summary>
    /// The session entity target the screens ask for while they wait for the session to catch up.
    /// </summary>
    static readonly EntityTarget SessionTarget = EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewMobileUserSession(Session));

    [Fact]
    public void ThePhoneNumberFormIsEmptyThenPendingWhileSentThenShowsTheRefusedNumber()
    {
        // Phone entry: before any command the form is empty and not pending, and the header title
        // is set.
        var info = Screen.ViewModule.infoWhenPhoneNumberEntry<Unit, DateTimeOffset, Unit, Unit, Unit, Unit, string>();
        var request = new EnterPhoneNumber.Request(Number);
        var submitted = Auth(GarteNex.Mobile.App.Shared.Authentication.Event.NewEnterPhoneNumberCommand(Step(CommandEvent<EnterPhoneNumber.Request, string, EnterPhoneNumber.Response>.NewCommandSubmitted(request))));
        // A crashed command is how a refusal reaches the state here; its error string becomes the
        // error in the status.
        var refused = Auth(GarteNex.Mobile.App.Shared.Authentication.Event.NewEnterPhoneNumberCommand(Step(CommandEvent<EnterPhoneNumber.Request, string, EnterPhoneNumber.Response>.NewCommandCrashed(new Stamp<string>(At, "invalidPhoneNumber")))));

        var (empty, emptyOutput) = Run(info, Fold());
        Assert.Equal(Input<EnterPhoneNumber.Request>(), ((Screen.View.PhoneNumberEntry)empty).Item.Status);
        Assert.False(emptyOutput.Value.IsPending.Item);
        Assert.Equal("112Georgia", emptyOutput.Value.HeaderOutput.Title.Item.Value);

        var (sending, sendingOutput) = Run(info, Fold(submitted));
        Assert.Equal(Sending(request), ((Screen.View.PhoneNumberEntry)sending).Item.Status);
        Assert.True(sendingOutput.Value.IsPending.Item);

        // Submitted then crashed gives input status with the same request and the error, and
        // pending is off again.
        var (refusal, refusalOutput) = Run(info, Fold(submitted, refused));
        Assert.Equal(Refused(request, "invalidPhoneNumber"), ((Screen.View.PhoneNumberEntry)refusal).Item.Status);
        Assert.False(refusalOutput.Value.IsPending.Item);
    }

    [Fact]
    public void AnAcceptedAgreementStaysPendingAndAsksForTheSessionUntilTheSessionHasCaughtUp()
    {
        var info = Screen.ViewModule.infoWhenAgreement<Unit, DateTimeOffset, Unit, Unit, Unit, Unit, string>();
        var submitted = Auth(GarteNex.Mobile.App.Shared.Authentication.Event.NewAgreeToTermsAndConditionsCommand(Step(CommandEvent<Agreement.Request, string, Agreement.Response>.NewCommandSubmitted(Agreement.Request.Request))));
        // The agreement completes with version 3 in its response, which the session must reach
        // before the screen lets go.
        var accepted = Auth(GarteNex.Mobile.App.Shared.Authentication.Event.NewAgreeToTermsAndConditionsCommand(Step(CommandEvent<Agreement.Request, string, Agreement.Response>.NewCommandCompleted(new Stamp<Agreement.Response>(At, new Agreement.Response(Int64Version.NewInt64Version(3)))))));

        // With no session known, and with a session still at version 2, the accepted agreement
        // stays submitted, pending, and asking for the session.
        foreach (var state in new[] { Fold(submitted, accepted), Fold(SessionAt(2), submitted, accepted) })
        {
            var (waiting, output) = Run(info, state);
            Assert.Equal(Sending(Agreement.Request.Request), ((Screen.View.Agreement)waiting).Item.Status);
            Assert.True(output.Value.IsPending.Item);
            Assert.Contains(SessionTarget, output.EntityTargets.Item);
        }

        // With the session at version 3, the form is back to input, no longer pending, and no
        // longer asks for the session.
        var (done, doneOutput) = Run(info, Fold(SessionAt(3), submitted, accepted));
        Assert.Equal(Input<Agreement.Request>(), ((Screen.View.Agreement)done).Item.Status);
        Assert.False(doneOutput.Value.IsPending.Item);
        Assert.DoesNotContain(SessionTarget, doneOutput.EntityTargets.Item);
    }

    [Fact]
    public void ACodeBeingVerifiedIsPendingAndAWrongCodeIsRefusedWithTheCodeSent()
    {
        // The code entry screen is built for a phone number and shows it back beside the verify
        // status.
        var info = Screen.ViewModule.infoWhenVerificationCodeEntry<Unit, DateTimeOffset, Unit, Unit, Unit, Unit, string>(Number);
        var request = new Verify.Request(GarteNex.Shared.MobileUserSession.VerificationToken.NewVerificationToken("1234"));
        var submitted = Auth(GarteNex.Mobile.App.Shared.Authentication.Event.NewVerifyCommand(Step(CommandEvent<Verify.Request, string, Verify.Response>.NewCommandSubmitted(request))));
        // A wrong code arrives as a crashed verify command carrying the error string.
        var refused = Auth(GarteNex.Mobile.App.Shared.Authentication.Event.NewVerifyCommand(Step(CommandEvent<Verify.Request, string, Verify.Response>.NewCommandCrashed(new Stamp<string>(At, "wrongAccessCode")))));

        var (verifying, verifyingOutput) = Run(info, Fold(submitted));
        var view = ((Screen.View.VerificationCodeEntry)verifying).Item;
        Assert.Equal(Number, view.PhoneNumber);
        Assert.Equal(Sending(request), view.VerifyStatus);
        Assert.True(verifyingOutput.Value.IsPending.Item);

        // Submitted then crashed leaves verify in input with the code sent and the error, and
        // pending is off.
        var (refusal, refusalOutput) = Run(info, Fold(submitted, refused));
        Assert.Equal(Refused(request, "wrongAccessCode"), ((Screen.View.VerificationCodeEntry)refusal).Item.VerifyStatus);
        Assert.False(refusalOutput.Value.IsPending.Item);
    }

    [Fact]
    public void AResendIsPendingUntilTheSessionHasTheNewCodeAndAClosedSessionOnlyStartsOver()
    {
        var info = Screen.ViewModule.infoWhenVerificationCodeEntry<Unit, DateTimeOffset, Unit, Unit, Unit, Unit, string>(Number);
        var submitted = Auth(GarteNex.Mobile.App.Shared.Authentication.Event.NewRefreshVerificationTokenCommand(Step(CommandEvent<RefreshVerificationToken.Request, string, RefreshVerificationToken.Response>.NewCommandSubmitted(RefreshVerificationToken.Request.Request))));
        // The resend completes with version 5 in its response.
        var sent = Auth(GarteNex.Mobile.App.Shared.Authentication.Event.NewRefreshVerificationTokenCommand(Step(CommandEvent<RefreshVerificationToken.Request, string, RefreshVerificationToken.Response>.NewCommandCompleted(new Stamp<RefreshVerificationToken.Response>(At, new RefreshVerificationToken.Response(Int64Version.NewInt64Version(5)))))));

        // The resend is still pending both when only submitted and when completed while the
        // session is at 4.
        foreach (var state in new[] { Fold(submitted), Fold(SessionAt(4), submitted, sent) })
        {
            var (resending, output) = Run(info, state);
            Assert.Equal(Sending(RefreshVerificationToken.Request.Request), ((Screen.View.VerificationCodeEntry)resending).Item.RefreshVerificationTokenStatus);
            Assert.True(output.Value.IsPending.Item);
        }

        // With the session at 5 the resend status is back to input and nothing is pending.
        var (resent, resentOutput) = Run(info, Fold(SessionAt(5), submitted, sent));
        Assert.Equal(Input<RefreshVerificationToken.Request>(), ((Screen.View.VerificationCodeEntry)resent).Item.RefreshVerificationTokenStatus);
        Assert.False(resentOutput.Value.IsPending.Item);

        // The closed screen has its own view info and takes no phone number; here it only has to
        // report that it is closed.
        var (closed, _) = Run(Screen.ViewModule.infoWhenClosed<Environment, Output, string>(), Fold(SessionAt(5)));
        Assert.True(closed.IsClosed);
    }
}
