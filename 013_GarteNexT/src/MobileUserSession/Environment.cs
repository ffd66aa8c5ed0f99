using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// The service data a session's verification runs with (CommandExecutionEnvironment's Service).
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class Environment<VerificationToken, Token>
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class EnvironmentVariables
    {
        /// <summary>
        /// The code a verification must match, from the CODE environment variable; it is read on
        /// every use, so a changed setting applies to the next verification. Unset gives null.
        /// </summary>
        public static string CODE => System.Environment.GetEnvironmentVariable("CODE");
    }
}
