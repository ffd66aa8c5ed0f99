using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

[CompilationMapping(SourceConstructFlags.Module)]
public static class UpdateTokenCommand
{
    /// <summary>
    /// The event that sets the command's token on the session at meta's time.
    /// </summary>
    public static TokenUpdatedEvent<Token> toEvent<Token>(UpdateTokenCommand<Token> command, EventMetadata meta) =>
        new TokenUpdatedEvent<Token>(command.token, meta.timestamp);
}
