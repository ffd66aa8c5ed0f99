using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods;

/// <summary>
/// The floods page sends nothing: the type has no values.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class Command
{
    private Command()
    {
    }
}
