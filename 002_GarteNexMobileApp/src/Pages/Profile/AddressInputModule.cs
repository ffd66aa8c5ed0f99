/*
 * Builds the starting form entries for an address input from optional stored values, inside state
 * computations over the form state. Shared option lists wrap every address type and region case in
 * ValueSome and tag each with a unit identifier. Each entry builder creates one idle, untouched
 * entry and passes the state through unchanged. updateContent chains the region, district-list,
 * district and line steps through the MState builder, so the district choices come from the region
 * held by the region entry, then joins the three entries into one view; the type and location
 * builders do the same over the existing-address state.
 */
namespace GarteNex.Mobile.App.Pages.Profile
{
    using System;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using static GarteNex.Shared.GeorgianAddressModule;
    using AddressType = GarteNex.P.MobileUser.AddressType;
    using AddressTypeModule = GarteNex.P.MobileUser.AddressTypeModule;
    using Geolocation = GarteNex.Shared.Geolocation;
    using GeorgianAddress = GarteNex.Shared.GeorgianAddress;
    using ContentState = GarteNex.Platform.Mvu.FormInput.State<GeorgianAddressInput>;
    using ExistingState = GarteNex.Platform.Mvu.FormInput.State<AddressExistingInput>;
    using RegionEntry = GarteNex.Platform.Mvu.FormChoiceEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.Region>, Microsoft.FSharp.Core.Unit, RequiredError, GarteNex.Shared.GeorgianAddressModule.Region>;
    using DistrictEntry = GarteNex.Platform.Mvu.FormChoiceEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.District>, Microsoft.FSharp.Core.Unit, RequiredError, GarteNex.Shared.GeorgianAddressModule.District>;
    using LineEntry = GarteNex.Platform.Mvu.FormValueEntry<string, RequiredError, GarteNex.Shared.GeorgianAddressModule.Line>;
    using TypeEntry = GarteNex.Platform.Mvu.FormChoiceEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.AddressType>, Microsoft.FSharp.Core.Unit, RequiredError, GarteNex.P.MobileUser.AddressType>;
    using DistrictChoice = System.ValueTuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.District>>, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.District>>;

    public static class AddressInputModule
    {
        /// <summary>
        /// Blank input: no type, no location, and the empty Georgian address input.
        /// </summary>
        public static AddressInput empty { get; } =
            new AddressInput(
                FSharpValueOption<AddressType>.ValueNone,
                FSharpValueOption<Geolocation>.ValueNone,
                GeorgianAddressInputModule.empty);

        /// <summary>
        /// Prefilled input with no type or location but a fixed region, district and sample street
        /// line. The Line is built directly with Line.NewLine rather than through form validation.
        /// </summary>
        public static AddressInput nonTransient { get; } =
            new AddressInput(
                FSharpValueOption<AddressType>.ValueNone,
                FSharpValueOption<Geolocation>.ValueNone,
                new GeorgianAddressInput(
                    FSharpValueOption<Region>.NewValueSome(Region.Ic),
                    FSharpValueOption<District>.NewValueSome(District.BatumiCity),
                    FSharpValueOption<Line>.NewValueSome(Line.NewLine("სანიმუშო ქ. N1"))));

        /// <summary>
        /// Every AddressTypeModule case wrapped in ValueSome, in the order of cases. ValueNone is
        /// never in the list, so a choice control fed from it offers no explicit empty option.
        /// </summary>
        public static FSharpList<FSharpValueOption<AddressType>> typeChoiceOptions { get; } =
            ListModule.Map(
                FuncConvert.FromFunc((AddressType type) => FSharpValueOption<AddressType>.NewValueSome(type)),
                AddressTypeModule.cases);

        /// <summary>
        /// Pairs each type option with the unit identifier from IdentifiedModule.nil, giving the
        /// entry list that updateType hands to every type entry.
        /// </summary>
        public static FSharpList<Identified<FSharpValueOption<AddressType>, Unit>> typeEntries { get; } =
            ListModule.Map(
                FuncConvert.FromFunc((FSharpValueOption<AddressType> option) => IdentifiedModule.nil(option)),
                typeChoiceOptions);

        /// <summary>
        /// Same wrapping as the type options, over RegionModule.cases.
        /// </summary>
        public static FSharpList<FSharpValueOption<Region>> regionChoiceOptions { get; } =
            ListModule.Map(
                FuncConvert.FromFunc((Region region) => FSharpValueOption<Region>.NewValueSome(region)),
                RegionModule.cases);

        public static FSharpList<Identified<FSharpValueOption<Region>, Unit>> regionEntries { get; } =
            ListModule.Map(
                FuncConvert.FromFunc((FSharpValueOption<Region> option) => IdentifiedModule.nil(option)),
                regionChoiceOptions);

        /// <summary>
        /// The entry is built once, outside the returned function, so running the computation any
        /// number of times yields the same entry and never reads or changes the state. The entry
        /// name is the string "regionOption" from nameof.
        /// </summary>
        public static MState<ContentState, RegionEntry> updateContentRegionEntry(FSharpValueOption<Region> regionOption)
        {
            var choiceOptions = regionEntries;

            var currentValue =
                new RegionEntry(
                    nameof(regionOption),
                    FormStateBearer.ContentStateBearer,
                    FormValidationPhase.FormValidationIdleUntouched,
                    choiceOptions,
                    regionOption);

            return new MState<ContentState, RegionEntry>(
                FuncConvert.FromFunc((ContentState state) => (currentValue, state)));
        }

        /// <summary>
        /// Yields the district options for a region together with the district to preselect. With
        /// no region, the list is empty and initialDistrictOption is dropped, so a district can't
        /// be selected without a region.
        /// </summary>
        public static MState<ContentState, DistrictChoice> forDistrictFromRegion(FSharpValueOption<District> initialDistrictOption, FSharpValueOption<Region> regionOption)
        {
            if (regionOption.IsNone)
            {
                DistrictChoice none = (FSharpList<FSharpValueOption<District>>.Empty, FSharpValueOption<District>.ValueNone);
                return new MState<ContentState, DistrictChoice>(
                    FuncConvert.FromFunc((ContentState state) => (none, state)));
            }

            // The choices are only the districts that DistrictModule.ofRegion returns for this
            // region, each wrapped in ValueSome.
            var districts =
                ListModule.Map(
                    FuncConvert.FromFunc((District district) => FSharpValueOption<District>.NewValueSome(district)),
                    DistrictModule.ofRegion(regionOption.Item));
            // initialDistrictOption is passed through as it is, without checking that it is among
            // the districts just listed.
            DistrictChoice result = (districts, initialDistrictOption);
            return new MState<ContentState, DistrictChoice>(
                FuncConvert.FromFunc((ContentState state) => (result, state)));
        }

        public static MState<ContentState, DistrictEntry> updateContentDistrictEntry(FSharpList<FSharpValueOption<District>> choiceOptions, FSharpValueOption<District> districtOption)
        {
            // Unlike the region and type lists, the district entries depend on the region, so they
            // are built on each call from the given options. The null argument is the F# unit
            // value as seen from C#.
            var choiceEntries =
                ListModule.Map(
                    FuncConvert.FromFunc((FSharpValueOption<District> option) => new Identified<FSharpValueOption<District>, Unit>(option, null)),
                    choiceOptions);

            var currentValue =
                new DistrictEntry(
                    nameof(districtOption),
                    FormStateBearer.ContentStateBearer,
                    FormValidationPhase.FormValidationIdleUntouched,
                    choiceEntries,
                    districtOption);

            return new MState<ContentState, DistrictEntry>(
                FuncConvert.FromFunc((ContentState state) => (currentValue, state)));
        }

        public static MState<ContentState, LineEntry> updateContentLine(FSharpValueOption<Line> lineOption)
        {
            // The line entry holds raw text, so a missing line becomes an empty string and a
            // present one is unwrapped to its inner string.
            var line = lineOption.IsNone ? string.Empty : lineOption.Item.Item;

            var currentValue =
                new LineEntry(
                    nameof(lineOption),
                    FormStateBearer.ContentStateBearer,
                    FormValidationPhase.FormValidationIdleUntouched,
                    line);

            return new MState<ContentState, LineEntry>(
                FuncConvert.FromFunc((ContentState state) => (currentValue, state)));
        }

        /// <summary>
        /// Turns an optional stored address into a full form view; a missing address gives a view
        /// whose region, district and line are all empty.
        /// </summary>
        public static MState<ContentState, GeorgianAddressFormView> updateContent(FSharpValueOption<GeorgianAddress> option)
        {
            var builder = MStateBuilder.mstate;

            FSharpValueOption<Region> region;
            FSharpValueOption<District> district;
            FSharpValueOption<Line> line;
            if (option.IsNone)
            {
                region = FSharpValueOption<Region>.ValueNone;
                district = FSharpValueOption<District>.ValueNone;
                line = FSharpValueOption<Line>.ValueNone;
            }
            else
            {
                var address = option.Item;
                // Only a district is read from the address, and the region is derived from it with
                // DistrictModule.regionOf. For an address in District.BatumiCity, region becomes
                // ValueSome(regionOf(BatumiCity)), district becomes ValueSome(BatumiCity), and the
                // address line is kept.
                region = FSharpValueOption<Region>.NewValueSome(DistrictModule.regionOf(address.District));
                district = FSharpValueOption<District>.NewValueSome(address.District);
                line = FSharpValueOption<Line>.NewValueSome(address.Line);
            }

            // Each Bind feeds one step's result into the next. The district step reads the region
            // from regionEntry.formControl, not from the local region variable, so the region
            // entry decides which districts are offered; the state flows through all four steps
            // unchanged.
            return builder.Bind(updateContentRegionEntry(region), FuncConvert.FromFunc((RegionEntry regionEntry) =>
                builder.Bind(forDistrictFromRegion(district, regionEntry.formControl), FuncConvert.FromFunc((DistrictChoice districtChoice) =>
                    builder.Bind(updateContentDistrictEntry(districtChoice.Item1, districtChoice.Item2), FuncConvert.FromFunc((DistrictEntry districtEntry) =>
                        builder.Bind(updateContentLine(line), FuncConvert.FromFunc((LineEntry lineEntry) =>
                        {
                            // The view takes its entries in region, line, district order, which
                            // differs from the order they are built in.
                            var currentValue = new GeorgianAddressFormView(regionEntry, lineEntry, districtEntry);
                            return new MState<ContentState, GeorgianAddressFormView>(
                                FuncConvert.FromFunc((ContentState state) => (currentValue, state)));
                        }))))))));
        }

        /// <summary>
        /// Same shape as the region entry builder, over the existing-address state and the shared
        /// type entries.
        /// </summary>
        public static MState<ExistingState, TypeEntry> updateType(FSharpValueOption<AddressType> typeOption)
        {
            var choiceOptions = typeEntries;

            var currentValue =
                new TypeEntry(
                    nameof(typeOption),
                    FormStateBearer.ContentStateBearer,
                    FormValidationPhase.FormValidationIdleUntouched,
                    choiceOptions,
                    typeOption);

            return new MState<ExistingState, TypeEntry>(
                FuncConvert.FromFunc((ExistingState state) => (currentValue, state)));
        }

        /// <summary>
        /// The error type is left to the caller through TError, and the control holds the location
        /// option itself, so ValueNone is a valid value rather than a blank to be converted.
        /// </summary>
        public static MState<ExistingState, FormValueEntry<FSharpValueOption<Geolocation>, TError, FSharpValueOption<Geolocation>>> updateLocation<TError>(FSharpValueOption<Geolocation> locationOption)
        {
            var currentValue =
                new FormValueEntry<FSharpValueOption<Geolocation>, TError, FSharpValueOption<Geolocation>>(
                    nameof(locationOption),
                    FormStateBearer.ContentStateBearer,
                    FormValidationPhase.FormValidationIdleUntouched,
                    locationOption);

            return new MState<ExistingState, FormValueEntry<FSharpValueOption<Geolocation>, TError, FSharpValueOption<Geolocation>>>(
                FuncConvert.FromFunc((ExistingState state) => (currentValue, state)));
        }
    }
}
