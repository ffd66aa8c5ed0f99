/*
 * Tests the Georgian address types. A district is a union with one case per region, and each case
 * wraps that region's district value. The theory takes one district per region together with its
 * expected printed text, and checks ToString, regionOf and a JSON round trip of a whole address
 * through JsonHelper.Options. A second test walks every region case and checks the districts
 * ofRegion returns for it. Malformed JSON, whether a district placed under the wrong region or an
 * unknown region, must throw a JsonException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using GarteNex.Platform.Serialization;
using GarteNex.Shared;
using Xunit;
using static GarteNex.Shared.GeorgianAddressModule;

namespace GarteNex.Tests.Shared;

public class GeorgianAddressTests
{
    /// <summary>
    /// One district of each region case, with the text it prints as (the suffix of its resource
    /// name once the space is taken out).
    /// </summary>
    public static IEnumerable<object[]> DistrictPerRegion() => new[]
    {
        new object[] { District.NewTbilisi(TbilisiDistrict.IsaniSamgori), Region.Tbilisi, "Tbilisi IsaniSamgori" },
        new object[] { District.NewMtskhetaMtianeti(MtskhetaMtianetiDistrict.Stephantsminda), Region.MtskhetaMtianeti, "MtskhetaMtianeti Stephantsminda" },
        new object[] { District.NewAdjara(AdjaraDistrict.Batumi), Region.Adjara, "Adjara Batumi" },
        new object[] { District.NewRachaLechkhumiKvemoSvaneti(RachaLechkhumiKvemoSvanetiDistrict.Oni), Region.RachaLechkhumiKvemoSvaneti, "RachaLechkhumiKvemoSvaneti Oni" },
        new object[] { District.NewGuria(GuriaDistrict.Ozurgeti), Region.Guria, "Guria Ozurgeti" },
        new object[] { District.NewKakheti(KakhetiDistrict.Telavi), Region.Kakheti, "Kakheti Telavi" },
        new object[] { District.NewImereti(ImeretiDistrict.Khutaisi), Region.Imereti, "Imereti Khutaisi" },
        new object[] { District.NewKvemoKartli(KvemoKartliDistrict.Rustavi), Region.KvemoKartli, "KvemoKartli Rustavi" },
        new object[] { District.NewSamtskeJavakheti(SamtskeJavakhetiDistrict.Borjomi), Region.SamtskeJavakheti, "SamtskeJavakheti Borjomi" },
        new object[] { District.NewSamegreloZemoSvaneti(SamegreloZemoSvanetiDistrict.Zugdidi), Region.SamegreloZemoSvaneti, "SamegreloZemoSvaneti Zugdidi" },
        new object[] { District.NewShidaKartli(ShidaKartliDistrict.Gori), Region.ShidaKartli, "ShidaKartli Gori" },
        new object[] { District.NewAbkhazeti(AbkhazetiDistrict.Sokhumi), Region.Abkhazeti, "Abkhazeti Sokhumi" },
        new object[] { District.NewSamkhretOseti(SamkhretOsetiDistrict.Tskinvali), Region.SamkhretOseti, "SamkhretOseti Tskinvali" },
    };

    [Theory]
    [MemberData(nameof(DistrictPerRegion))]
    public void AnAddressPrintsAndParsesBackInEveryRegion(District district, Region region, string printed)
    {
        // The same non-Latin line is used in every row, so each round trip also carries non-ASCII
        // text.
        var address = new GeorgianAddress(district, Line.NewLine("რუსთაველის გამზ. 1"));

        Assert.Equal(printed, district.ToString());
        // The region prints as the first word of the district's text; for example, "Tbilisi
        // IsaniSamgori" splits to "Tbilisi".
        Assert.Equal(printed.Split(' ')[0], region.ToString());
        Assert.Equal(region, DistrictModule.regionOf(district));

        var json = JsonSerializer.Serialize(address, JsonHelper.Options);
        // Deserialising the serialised address must give an equal value, so neither the district
        // case nor the line is lost.
        Assert.Equal(address, JsonSerializer.Deserialize<GeorgianAddress>(json, JsonHelper.Options));
    }

    [Fact]
    public void EachRegionOffersOnlyItsOwnDistricts()
    {
        // There are 13 region cases, the same as the number of rows in DistrictPerRegion, so the
        // theory covers every region.
        Assert.Equal(13, RegionModule.cases.Length);
        foreach (var region in RegionModule.cases)
        {
            var districts = DistrictModule.ofRegion(region).ToList();
            Assert.NotEmpty(districts);
            // Every district offered for a region must map back to that same region through
            // regionOf.
            Assert.All(districts, district => Assert.Equal(region, DistrictModule.regionOf(district)));
            // The distinct count equals the full count, so no district is listed twice within a
            // region.
            Assert.Equal(districts.Count, districts.Distinct().Count());
        }
    }

    /// <summary>
    /// The district object is keyed by region name with "item" holding the district. The first row
    /// puts Gori, which belongs to ShidaKartli in the table above, under Adjara; the second names a
    /// region that does not exist.
    /// </summary>
    [Theory]
    [InlineData("{\"district\":{\"Adjara\":{\"item\":\"Gori\"}},\"line\":\"x\"}")]
    [InlineData("{\"district\":{\"Atlantis\":{\"item\":\"Batumi\"}},\"line\":\"x\"}")]
    public void AMalformedAddressIsRejected(string json)
    {
        Assert.ThrowsAny<JsonException>(() => JsonSerializer.Deserialize<GeorgianAddress>(json, JsonHelper.Options));
    }
}
