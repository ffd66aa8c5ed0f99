/*
 * Maps between Region and District in both directions. regionOf reads only a district's outer Tag
 * and returns the matching Region case. ofRegion builds the full district list for one region by
 * wrapping each region-specific case, such as AdjaraDistrict or ImeretiDistrict, in the matching
 * District constructor. Both switches must be kept in step with the cases of District and Region.
 * Each switch ends in a default branch that handles SamkhretOseti and also any tag not named
 * above. Neither function keeps state, so they can be called in any order and any number of times.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Shared
{
    public static partial class GeorgianAddressModule
    {
        /// <summary>
        /// The Module mapping with the ModuleSuffix flag lets F# code refer to this static class as
        /// DistrictModule's module name without the suffix, next to the District type.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Module)]
        [CompilationRepresentation(CompilationRepresentationFlags.ModuleSuffix)]
        public static class DistrictModule
        {
            /// <summary>
            /// The region a district lies in: the Region case of the same name as the district's
            /// case, so the address form can derive the region from a stored district.
            /// </summary>
            public static Region regionOf(District district)
            {
                // Only the outer case is examined; the wrapped sub-district is ignored.
                // District.NewAdjara(AdjaraDistrict.Batumi) and
                // District.NewAdjara(AdjaraDistrict.Kheda) both give Region.Adjara. A null
                // district throws NullReferenceException when Tag is read.
                switch (district.Tag)
                {
                    // Each branch pairs a District tag with the Region case of the same name. The
                    // order of branches does not matter because every label is a distinct
                    // constant.
                    case District.Tags.Tbilisi:
                        return Region.Tbilisi;
                    case District.Tags.MtskhetaMtianeti:
                        return Region.MtskhetaMtianeti;
                    case District.Tags.Adjara:
                        return Region.Adjara;
                    case District.Tags.RachaLechkhumiKvemoSvaneti:
                        return Region.RachaLechkhumiKvemoSvaneti;
                    case District.Tags.Guria:
                        return Region.Guria;
                    case District.Tags.Kakheti:
                        return Region.Kakheti;
                    case District.Tags.Imereti:
                        return Region.Imereti;
                    case District.Tags.KvemoKartli:
                        return Region.KvemoKartli;
                    case District.Tags.SamtskeJavakheti:
                        return Region.SamtskeJavakheti;
                    case District.Tags.SamegreloZemoSvaneti:
                        return Region.SamegreloZemoSvaneti;
                    case District.Tags.ShidaKartli:
                        return Region.ShidaKartli;
                    case District.Tags.Abkhazeti:
                        return Region.Abkhazeti;
                    // Taken for the SamkhretOseti tag and also for any District tag without a
                    // branch of its own. A new District case therefore needs its own branch here,
                    // or it will be reported as SamkhretOseti.
                    default:
                        return Region.SamkhretOseti;
                }
            }

            /// <summary>
            /// The districts of one region, in the order of that region's district cases; the
            /// address form offers them once the region is chosen.
            /// </summary>
            public static FSharpList<District> ofRegion(Region region)
            {
                // Each call builds a new FSharpList from a new array, so no two calls share a
                // result. A null region throws NullReferenceException when Tag is read.
                switch (region.Tag)
                {
                    // Five entries, each wrapping a TbilisiDistrict case in District.NewTbilisi.
                    case Region.Tags.Tbilisi:
                        return ListModule.OfArray(new[]
                        {
                            District.NewTbilisi(TbilisiDistrict.Tbilisi),
                            District.NewTbilisi(TbilisiDistrict.IsaniSamgori),
                            District.NewTbilisi(TbilisiDistrict.DidubeChughureti),
                            District.NewTbilisi(TbilisiDistrict.VakeSaburtalo),
                            District.NewTbilisi(TbilisiDistrict.MtatsmindaKrtsanisi)
                        });
                    // Four entries for MtskhetaMtianeti.
                    case Region.Tags.MtskhetaMtianeti:
                        return ListModule.OfArray(new[]
                        {
                            District.NewMtskhetaMtianeti(MtskhetaMtianetiDistrict.Mtskheta),
                            District.NewMtskhetaMtianeti(MtskhetaMtianetiDistrict.Dusheti),
                            District.NewMtskhetaMtianeti(MtskhetaMtianetiDistrict.Tianeti),
                            District.NewMtskhetaMtianeti(MtskhetaMtianetiDistrict.Stephantsminda)
                        });
                    // All six AdjaraDistrict cases, in the order of AdjaraDistrict.Tags, Kheda 0
                    // through Khelvachauri 5. A list sorted by the inner tags comes out in this
                    // same order.
                    case Region.Tags.Adjara:
                        return ListModule.OfArray(new[]
                        {
                            District.NewAdjara(AdjaraDistrict.Kheda),
                            District.NewAdjara(AdjaraDistrict.Khulo),
                            District.NewAdjara(AdjaraDistrict.Shuakhevi),
                            District.NewAdjara(AdjaraDistrict.Batumi),
                            District.NewAdjara(AdjaraDistrict.Kobuleti),
                            District.NewAdjara(AdjaraDistrict.Khelvachauri)
                        });
                    // Four entries for RachaLechkhumiKvemoSvaneti.
                    case Region.Tags.RachaLechkhumiKvemoSvaneti:
                        return ListModule.OfArray(new[]
                        {
                            District.NewRachaLechkhumiKvemoSvaneti(RachaLechkhumiKvemoSvanetiDistrict.Lentekhi),
                            District.NewRachaLechkhumiKvemoSvaneti(RachaLechkhumiKvemoSvanetiDistrict.Ambrolauri),
                            District.NewRachaLechkhumiKvemoSvaneti(RachaLechkhumiKvemoSvanetiDistrict.Tsageri),
                            District.NewRachaLechkhumiKvemoSvaneti(RachaLechkhumiKvemoSvanetiDistrict.Oni)
                        });
                    // All three GuriaDistrict cases in tag order, Lanckhuti 0 to Chokhatauri 2.
                    case Region.Tags.Guria:
                        return ListModule.OfArray(new[]
                        {
                            District.NewGuria(GuriaDistrict.Lanckhuti),
                            District.NewGuria(GuriaDistrict.Ozurgeti),
                            District.NewGuria(GuriaDistrict.Chokhatauri)
                        });
                    // Eight entries for Kakheti.
                    case Region.Tags.Kakheti:
                        return ListModule.OfArray(new[]
                        {
                            District.NewKakheti(KakhetiDistrict.Akhmeta),
                            District.NewKakheti(KakhetiDistrict.Gurjaani),
                            District.NewKakheti(KakhetiDistrict.Dedoplistskaro),
                            District.NewKakheti(KakhetiDistrict.Telavi),
                            District.NewKakheti(KakhetiDistrict.Lagodekhi),
                            District.NewKakheti(KakhetiDistrict.Sagaredjo),
                            District.NewKakheti(KakhetiDistrict.Sighnagi),
                            District.NewKakheti(KakhetiDistrict.Khvareli)
                        });
                    // All twelve ImeretiDistrict cases in tag order, Baghdati 0 through Khoni 11,
                    // so the list matches what sorting by the inner tags would give.
                    case Region.Tags.Imereti:
                        return ListModule.OfArray(new[]
                        {
                            District.NewImereti(ImeretiDistrict.Baghdati),
                            District.NewImereti(ImeretiDistrict.Vani),
                            District.NewImereti(ImeretiDistrict.Zestafoni),
                            District.NewImereti(ImeretiDistrict.Terdjola),
                            District.NewImereti(ImeretiDistrict.Samtredia),
                            District.NewImereti(ImeretiDistrict.Sachkhere),
                            District.NewImereti(ImeretiDistrict.Tkibuli),
                            District.NewImereti(ImeretiDistrict.Khutaisi),
                            District.NewImereti(ImeretiDistrict.Tskaltubo),
                            District.NewImereti(ImeretiDistrict.Chiatura),
                            District.NewImereti(ImeretiDistrict.Kharagauli),
                            District.NewImereti(ImeretiDistrict.Khoni)
                        });
                    // Seven entries for KvemoKartli.
                    case Region.Tags.KvemoKartli:
                        return ListModule.OfArray(new[]
                        {
                            District.NewKvemoKartli(KvemoKartliDistrict.Bolnisi),
                            District.NewKvemoKartli(KvemoKartliDistrict.Gardabani),
                            District.NewKvemoKartli(KvemoKartliDistrict.Dmanisi),
                            District.NewKvemoKartli(KvemoKartliDistrict.Tetritskharo),
                            District.NewKvemoKartli(KvemoKartliDistrict.Marneuli),
                            District.NewKvemoKartli(KvemoKartliDistrict.Rustavi),
                            District.NewKvemoKartli(KvemoKartliDistrict.Tsalka)
                        });
                    // Six entries for SamtskeJavakheti.
                    case Region.Tags.SamtskeJavakheti:
                        return ListModule.OfArray(new[]
                        {
                            District.NewSamtskeJavakheti(SamtskeJavakhetiDistrict.Adigeni),
                            District.NewSamtskeJavakheti(SamtskeJavakhetiDistrict.Aspindza),
                            District.NewSamtskeJavakheti(SamtskeJavakhetiDistrict.Akhalkalaki),
                            District.NewSamtskeJavakheti(SamtskeJavakhetiDistrict.Akhaltsikhe),
                            District.NewSamtskeJavakheti(SamtskeJavakhetiDistrict.Borjomi),
                            District.NewSamtskeJavakheti(SamtskeJavakhetiDistrict.Ninotsminda)
                        });
                    // Nine entries for SamegreloZemoSvaneti, the longest list after Imereti's
                    // twelve.
                    case Region.Tags.SamegreloZemoSvaneti:
                        return ListModule.OfArray(new[]
                        {
                            District.NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict.Abasha),
                            District.NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict.Zugdidi),
                            District.NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict.Martvili),
                            District.NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict.Mestia),
                            District.NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict.Senaki),
                            District.NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict.Poti),
                            District.NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict.Chkhorotsku),
                            District.NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict.Tsalenjikha),
                            District.NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict.Khobi)
                        });
                    // Four entries for ShidaKartli.
                    case Region.Tags.ShidaKartli:
                        return ListModule.OfArray(new[]
                        {
                            District.NewShidaKartli(ShidaKartliDistrict.Gori),
                            District.NewShidaKartli(ShidaKartliDistrict.Kaspi),
                            District.NewShidaKartli(ShidaKartliDistrict.Khashuri),
                            District.NewShidaKartli(ShidaKartliDistrict.Kareli)
                        });
                    // Six entries for Abkhazeti.
                    case Region.Tags.Abkhazeti:
                        return ListModule.OfArray(new[]
                        {
                            District.NewAbkhazeti(AbkhazetiDistrict.Gagra),
                            District.NewAbkhazeti(AbkhazetiDistrict.Gali),
                            District.NewAbkhazeti(AbkhazetiDistrict.Gudauta),
                            District.NewAbkhazeti(AbkhazetiDistrict.Gulrifshi),
                            District.NewAbkhazeti(AbkhazetiDistrict.Ochamchire),
                            District.NewAbkhazeti(AbkhazetiDistrict.Sokhumi)
                        });
                    // Taken for SamkhretOseti and for any Region tag not listed. An unlisted
                    // region therefore gets these four districts, not an empty list or an
                    // exception.
                    default:
                        return ListModule.OfArray(new[]
                        {
                            District.NewSamkhretOseti(SamkhretOsetiDistrict.Znauri),
                            District.NewSamkhretOseti(SamkhretOsetiDistrict.Akhalgori),
                            District.NewSamkhretOseti(SamkhretOsetiDistrict.Tskinvali),
                            District.NewSamkhretOseti(SamkhretOsetiDistrict.Java)
                        });
                }
            }
        }
    }
}
