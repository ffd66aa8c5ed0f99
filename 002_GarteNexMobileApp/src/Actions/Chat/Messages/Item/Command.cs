using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item;

/// <summary>
/// A message sends nothing: the type has no values.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class Command
{
    private Command()
    {
    }
}
