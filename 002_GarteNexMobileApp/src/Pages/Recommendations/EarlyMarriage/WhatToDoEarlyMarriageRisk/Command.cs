using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk;

/// <summary>
/// The what-to-do-at-risk page sends nothing: the type has no values.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class Command
{
    private Command()
    {
    }
}
