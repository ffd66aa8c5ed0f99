/*
 * Tests the stages of a mobile user session. A new session moves to PhoneNumberEntry when terms
 * are agreed to, then to Verification when a phone number is entered, then to Active when a
 * matching code is given, and finally to Closed. Run executes each command with an environment at
 * Noon and fixed random seeds, so the drawn Code is the same on every run. RunAll always starts
 * from the initial state and folds each command's events, failing with the command and its error
 * if one is refused. The constructor sets CODE to "AB12", the value the Verify calls here succeed
 * with. The tests cover each stage, wrong or blank codes, a blank expected code, and a table of
 * commands a stage refuses.
 */
using System;
using System.Linq;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using GarteNex.T.MobileUserSession;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using Environment = GarteNex.T.MobileUserSession.Environment<GarteNex.Tests.T.MobileUserSession.Code, string>;
using ExecutionError = GarteNex.T.MobileUserSession.Command.ExecutionError;
using SessionCommand = GarteNex.T.MobileUserSession.Command<GarteNex.Tests.T.MobileUserSession.Code, string>;
using SessionEvent = GarteNex.T.MobileUserSession.Event<GarteNex.Tests.T.MobileUserSession.Code, string>;
using SessionState = GarteNex.T.MobileUserSession.State<GarteNex.Tests.T.MobileUserSession.Code, string>;

namespace GarteNex.Tests.T.MobileUserSession;

/// <summary>The code drawn for an SMS, as the server keeps it.</summary>
public sealed record Code(int Value) : IRandomGenerable<Code>
{
    /// <summary>
    /// The upper bound of Next is exclusive, so the drawn value is four digits, from 1000 to 9999.
    /// </summary>
    public static Code Generate(Random random) => new(random.Next(1000, 10000));
}

public class MobileUserSessionTests
{
    static readonly DateTimeOffset Noon = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);
    static readonly PhoneNumber Phone = PhoneNumber.NewPhoneNumber("995555123456");

    /// <summary>
    /// xUnit creates a new instance for each test, so CODE is reset to "AB12" even after a test
    /// clears it. Tests in one class do not run in parallel by default, so this process-wide
    /// variable is not changed by another test mid-run.
    /// </summary>
    public MobileUserSessionTests() => System.Environment.SetEnvironmentVariable("CODE", "AB12");

    static FSharpResult<FSharpList<SessionEvent>, ExecutionError> Run(SessionState state, SessionCommand command)
    {
        var execution = GarteNex.T.MobileUserSession.Command.execute<Code, string, Environment, Code>(state, command);
        var environment = new CommandExecutionEnvironment<Environment>(Noon, new Environment());
        // Fixed seeds make the random draw repeatable.
        var seeds = new CommandExecutionState(new CommandExecutionStateModule.RandomSeeds(1, 2, 3, 4));
        var (result, _) = execution.CommandExecution.Reader.Invoke(environment).State.Invoke(seeds);
        return result;
    }

    /// <summary>Runs each command against the state folded so far; every one must pass.</summary>
    static SessionState RunAll(params SessionCommand[] commands) =>
        commands.Aggregate(TStateEvent<Code, string>.InitialState, (state, command) =>
        {
            var result = Run(state, command);
            // When the result is Ok, the message shows the default value in place of an error.
            Assert.True(result.IsOk, $"{command} failed with {(result.IsError ? result.ErrorValue : default)}");
            return result.ResultValue.Aggregate(state, TStateEvent<Code, string>.Reducer);
        });

    static void AssertRefused(ExecutionError expected, FSharpResult<FSharpList<SessionEvent>, ExecutionError> result)
    {
        Assert.True(result.IsError);
        Assert.Equal(expected, result.ErrorValue);
    }

    static SessionCommand Verify(string code) => SessionCommand.NewVerify(new VerifyCommand<Code>(code));
    static readonly SessionCommand EnterPhone = SessionCommand.NewEnterPhoneNumber(new EnterPhoneNumberCommand(Phone));

    [Fact]
    public void ASessionGoesFromNewThroughTermsPhoneNumberAndCodeToActiveAndOnToClosed()
    {
        Assert.IsType<SessionState.PhoneNumberEntry>(RunAll(SessionCommand.NewAgreeToTermsAndConditions()));

        var verification = Assert.IsType<SessionState.Verification>(RunAll(SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone));
        Assert.Equal(Phone, verification.Item.PhoneNumber);
        // notify on a Verification state gives the phone number paired with the drawn code, which
        // is kept in Meta.
        Assert.Equal(FSharpValueOption<(PhoneNumber, Code)>.NewValueSome((Phone, verification.Item.Meta)), State.notify(verification));

        // The code matches whatever its case.
        var active = Assert.IsType<SessionState.Active>(RunAll(SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone, Verify("ab12")));
        Assert.Equal(Phone, active.Item.Previous.PhoneNumber);
        // A freshly activated session has no device token until UpdateToken sets one.
        Assert.True(active.Item.Token.IsNone);

        var withToken = Assert.IsType<SessionState.Active>(RunAll(SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone, Verify("AB12"),
            SessionCommand.NewUpdateToken(new UpdateTokenCommand<string>("device-1"))));
        Assert.Equal("device-1", withToken.Item.Token.Value);

        var closed = Assert.IsType<SessionState.Closed>(RunAll(SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone, Verify("AB12"),
            SessionCommand.NewUpdateToken(new UpdateTokenCommand<string>("device-1")), SessionCommand.NewRemoveToken(), SessionCommand.NewClose()));
        // Closed keeps the stage it came from; here it is Active with the token already removed,
        // and the close time is Noon.
        var previous = Assert.IsType<ClosedStatePrevious<Code, string>.Active>(closed.Item.Previous);
        Assert.True(previous.Item.Token.IsNone);
        Assert.Equal(Noon, closed.Item.Time);
    }

    /// <summary>
    /// A wrong code, an empty code, whitespace and null are all refused in the same way.
    /// </summary>
    [Theory]
    [InlineData("AB13")]
    [InlineData("")]
    [InlineData("   ")]
    [InlineData(null)]
    public void AWrongOrBlankCodeIsRefusedAndTheSessionStaysInVerification(string code)
    {
        var verification = RunAll(SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone);

        AssertRefused(ExecutionError.InvalidVerificationToken, Run(verification, Verify(code)));
    }

    [Fact]
    public void ABlankExpectedCodeVerifiesNothing()
    {
        // With CODE cleared, even an empty code is refused, so a blank expected value never
        // matches.
        System.Environment.SetEnvironmentVariable("CODE", null);
        var verification = RunAll(SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone);

        AssertRefused(ExecutionError.InvalidVerificationToken, Run(verification, Verify("")));
    }

    /// <summary>
    /// Each row gives the commands that reach a stage, the command tried there, and its error. For
    /// example, entering a phone number on a new session gives NoPhoneNumberEntered, and
    /// RemoveToken on an Active session with no token gives TokenNotFound.
    /// </summary>
    public static TheoryData<SessionCommand[], SessionCommand, ExecutionError> Refusals => new()
    {
        { new SessionCommand[0], EnterPhone, ExecutionError.NoPhoneNumberEntered },
        { new SessionCommand[0], SessionCommand.NewClose(), ExecutionError.NotUsedYet },
        { new[] { SessionCommand.NewAgreeToTermsAndConditions() }, SessionCommand.NewAgreeToTermsAndConditions(), ExecutionError.TermsAndConditionsAlreadyAgreedTo },
        { new[] { SessionCommand.NewAgreeToTermsAndConditions() }, Verify("AB12"), ExecutionError.NoPhoneNumberEntered },
        { new[] { SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone }, EnterPhone, ExecutionError.PhoneNumberAlreadyEntered },
        { new[] { SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone }, SessionCommand.NewRemoveToken(), ExecutionError.NoActiveSession },
        { new[] { SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone, Verify("AB12") }, Verify("AB12"), ExecutionError.AlreadyActive },
        { new[] { SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone, Verify("AB12") }, SessionCommand.NewRemoveToken(), ExecutionError.TokenNotFound },
        { new[] { SessionCommand.NewAgreeToTermsAndConditions(), EnterPhone, Verify("AB12"), SessionCommand.NewClose() }, SessionCommand.NewClose(), ExecutionError.AlreadyClosed },
    };

    [Theory]
    [MemberData(nameof(Refusals))]
    public void ACommandTheStageDoesNotAllowIsRefusedWithNoEvent(SessionCommand[] before, SessionCommand command, ExecutionError expected)
    {
        // An empty list of prior commands leaves RunAll at the initial state.
        AssertRefused(expected, Run(RunAll(before), command));
    }
}
