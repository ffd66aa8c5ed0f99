using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending;

/// <summary>
/// The spinner sends nothing: the type has no values.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class Command
{
    private Command()
    {
    }
}
