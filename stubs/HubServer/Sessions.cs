// Part of the stand-in for the app's hub server (see Program.cs).
using System.Collections.Concurrent;
using GarteNex.Platform.Domain;
using GarteNex.T.MobileUserSession;
using Microsoft.AspNetCore.SignalR;
using Microsoft.FSharp.Core;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using Token = GarteNex.Shared.MobileUserSession.Token;
using Unit = Microsoft.FSharp.Core.Unit;

namespace HubServer;

/// <summary>
/// The token the session's rules draw for each SMS (on a phone number and on each new code); it
/// stays on the server.
/// </summary>
public sealed record SmsVerificationToken(int Value) : IRandomGenerable<SmsVerificationToken>
{
    public static SmsVerificationToken Generate(Random random) => new(random.Next());
}

/// <summary>
/// The app's sign-in sessions (T.MobileUserSession), each run through the session's own command
/// and fold rules. The rules check a code against their CODE setting, which is set here from the
/// server's verification code. The app sees each session without the drawn SMS token (its
/// State&lt;unit, Token&gt;), folded by the same rules from the same events.
/// </summary>
public sealed class Sessions
{
    private sealed class Session
    {
        public State<SmsVerificationToken, Token> Rules = TStateEvent<SmsVerificationToken, Token>.InitialState;
        public readonly VersionedEntity<State<Unit, Token>, Event<Unit, Token>, TStateEvent<Unit, Token>> App = new();
    }

    private readonly ConcurrentDictionary<SessionKey, Session> sessions = new();
    private readonly string verificationCode;

    public Sessions(HubSettings settings)
    {
        this.verificationCode = settings.VerificationCode;
        System.Environment.SetEnvironmentVariable("CODE", settings.VerificationCode);
    }

    private Session Of(SessionKey key) => this.sessions.GetOrAdd(key, static _ => new Session());

    public IObservable<Versioned<Int64Version, GarteNex.Platform.Mvu.EventTransition<State<Unit, Token>, Event<Unit, Token>>>> Transitions(SessionKey key) =>
        this.Of(key).App.Transitions;

    public FSharpValueOption<Versioned<Int64Version, State<Unit, Token>>> Opening(SessionKey key, Int64Version availableVersion) =>
        this.Of(key).App.Opening(availableVersion);

    /// <summary>
    /// Runs a command on the session and gives the version it left the session at; a command that
    /// the rules refuse changes nothing and is answered with the rules' error.
    /// </summary>
    public Int64Version Execute(SessionKey key, Command<SmsVerificationToken, Token> command)
    {
        var session = this.Of(key);
        var version = session.App.Append(_ =>
        {
            var execution = Command.execute<SmsVerificationToken, Token, GarteNex.T.MobileUserSession.Environment<SmsVerificationToken, Token>, SmsVerificationToken>(session.Rules, command);
            var environment = new CommandExecutionEnvironment<GarteNex.T.MobileUserSession.Environment<SmsVerificationToken, Token>>(
                DateTimeOffset.UtcNow, new GarteNex.T.MobileUserSession.Environment<SmsVerificationToken, Token>());
            var result = CommandExecutionReaderT.ExecuteAsync(command, execution.CommandExecution, environment).Result;
            if (result.IsError)
            {
                Console.WriteLine($"[session {key.Item}] {Name(command)} refused: {result.ErrorValue}");
                throw new HubException(result.ErrorValue.ToString());
            }
            session.Rules = result.ResultValue.Aggregate(session.Rules, TStateEvent<SmsVerificationToken, Token>.Reducer);
            if (command.Tag is Command<SmsVerificationToken, Token>.Tags.EnterPhoneNumber or Command<SmsVerificationToken, Token>.Tags.RefreshVerificationToken
                && State.notify(session.Rules) is { IsSome: true } notification)
            {
                Console.WriteLine($"[sms to {notification.Item.Item1.Item}] Your verification code is {this.verificationCode}");
            }
            return result.ResultValue.Select(ForApp);
        });
        Console.WriteLine($"[session {key.Item}] {Name(command)}: {session.App.Current.Item.GetType().Name} at version {version.Item}");
        return version;
    }

    /// <summary>
    /// The push tokens that the phone number's signed-in sessions registered (UpdateNotificationToken).
    /// </summary>
    public IEnumerable<Token> TokensOf(GarteNex.Shared.PhoneNumber phoneNumber) =>
        this.sessions.Values
            .Select(session => session.App.Current.Item)
            .OfType<State<Unit, Token>.Active>()
            .Where(active => active.Item.Previous.PhoneNumber.Equals(phoneNumber) && active.Item.Token.IsSome)
            .Select(active => active.Item.Token.Item)
            .Distinct();

    private static string Name(Command<SmsVerificationToken, Token> command) =>
        command.GetType().Name;

    /// <summary>
    /// The event as the app folds it: the same event with the SMS token left out.
    /// </summary>
    private static Event<Unit, Token> ForApp(Event<SmsVerificationToken, Token> @event) => @event switch
    {
        Event<SmsVerificationToken, Token>.TermsAndConditionsAgreed e => Event<Unit, Token>.NewTermsAndConditionsAgreed(e.Item),
        Event<SmsVerificationToken, Token>.PhoneNumberEntered e => Event<Unit, Token>.NewPhoneNumberEntered(new PhoneNumberEnteredEvent<Unit>(e.Item.phoneNumber, null, e.Item.time)),
        Event<SmsVerificationToken, Token>.PhoneNumberCleared e => Event<Unit, Token>.NewPhoneNumberCleared(e.Item),
        Event<SmsVerificationToken, Token>.VerificationTokenRefreshed e => Event<Unit, Token>.NewVerificationTokenRefreshed(new VerificationCodeRequestedData<Unit>(null, e.Item.time)),
        Event<SmsVerificationToken, Token>.Verified e => Event<Unit, Token>.NewVerified(e.Item),
        Event<SmsVerificationToken, Token>.TokenUpdated e => Event<Unit, Token>.NewTokenUpdated(e.Item),
        Event<SmsVerificationToken, Token>.TokenRemoved e => Event<Unit, Token>.NewTokenRemoved(e.Item),
        Event<SmsVerificationToken, Token>.Closed e => Event<Unit, Token>.NewClosed(e.Item),
        _ => throw new ArgumentOutOfRangeException(nameof(@event), @event, null),
    };
}
