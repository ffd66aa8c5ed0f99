using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

[CompilationMapping(SourceConstructFlags.Module)]
public static class AddressTypeModule
{
    /// <summary>
    /// Every AddressType case once, in case order, so a form can offer them as its choices.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpList<AddressType> cases { get; } =
        ListModule.OfArray(new[] { AddressType.Home, AddressType.Work, AddressType.Other });
}
