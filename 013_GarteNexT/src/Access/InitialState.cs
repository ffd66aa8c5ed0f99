using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

[CompilationMapping(SourceConstructFlags.Module)]
public static class InitialState
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Values
    {
        /// <summary>
        /// An employee before any access event: no rights at all (Access.Empty).
        /// </summary>
        public static State initial { get; } = State.NewState(Access.Empty);
    }
}
