/*
 * Holds the thirteen Region values as one immutable F# list, built from an array once when the
 * class is first used.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Shared
{
    public static partial class GeorgianAddressModule
    {
        /// <summary>
        /// These mappings let F# callers reach this class as the module paired with the Region
        /// type, whose name it shares apart from the Module suffix.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Module)]
        [CompilationRepresentation(CompilationRepresentationFlags.ModuleSuffix)]
        public static class RegionModule
        {
            /// <summary>
            /// Every region, in case order; the address form offers them in this order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Value)]
            public static FSharpList<Region> cases { get; } = ListModule.OfArray(new[]
            {
                Region.Tbilisi,
                Region.MtskhetaMtianeti,
                Region.Adjara,
                Region.RachaLechkhumiKvemoSvaneti,
                Region.Guria,
                Region.Kakheti,
                Region.Imereti,
                Region.KvemoKartli,
                Region.SamtskeJavakheti,
                Region.SamegreloZemoSvaneti,
                Region.ShidaKartli,
                Region.Abkhazeti,
                Region.SamkhretOseti
            });
        }
    }
}
