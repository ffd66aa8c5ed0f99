using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence;

/// <summary>
/// The what-is-domestic-violence page sends nothing: the type has no values.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class Command
{
    private Command()
    {
    }
}
