using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Shared.Header;

[CompilationMapping(SourceConstructFlags.Module)]
public static class OutputModule
{
    /// <summary>
    /// No back link and no title; a page sets the field it needs on a copy of it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static Output empty => Monoid.Empty<Output>();
}
