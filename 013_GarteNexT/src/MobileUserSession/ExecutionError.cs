namespace GarteNex.T.MobileUserSession;

public static partial class Command
{
    /// <summary>
    /// Why a session command was refused: InvalidVerificationToken (the enum Command.VerifyAndInitiate.cs declares)
    /// for a code that does not match, and the stage errors Command.execute raises for a command
    /// the session's stage does not allow.
    /// </summary>
    public enum ExecutionError
    {
        InvalidVerificationToken,
        NoPhoneNumberEntered,
        PhoneNumberAlreadyEntered,
        AlreadyActive,
        AlreadyClosed,
        NoActiveSession,
        NotUsedYet,
        TermsAndConditionsAlreadyAgreedTo,
        TokenNotFound
    }
}
