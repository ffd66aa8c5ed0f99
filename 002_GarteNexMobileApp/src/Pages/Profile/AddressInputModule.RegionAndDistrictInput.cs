/*
 * Builds the region and district parts of a Georgian address form as state computations over a
 * form state that holds a GeorgianAddressInput. Each computation reads the current input through
 * getAddressInput, may prepare a replacement input with putAddressInput, and then passes the
 * resulting state on to the next step. baseAddress produces the region choice entry. districtInput
 * clears a stored district that no longer belongs to the given region, then districtChoices lists
 * that region's districts and picks the initial one.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using static GarteNex.Shared.GeorgianAddressModule;

namespace GarteNex.Mobile.App.Pages.Profile;

using AddressState = GarteNex.Platform.Mvu.FormInput.State<GeorgianAddressInput>;
using RegionKey = Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.Region>;
using DistrictKey = Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.District>;
using RegionEntry = GarteNex.Platform.Mvu.FormChoiceEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.Region>, Microsoft.FSharp.Core.Unit, RequiredError, GarteNex.Shared.GeorgianAddressModule.Region>;

public static partial class AddressInputModule
{
    /// <summary>
    /// Returns the current input and leaves the state as it is.
    /// </summary>
    internal static readonly MState<AddressState, GeorgianAddressInput> getAddressInput =
        state<GeorgianAddressInput>(s => (s.Input, s));

    /// <summary>
    /// Does nothing: it returns null as the F# Unit value and keeps the state.
    /// </summary>
    internal static readonly MState<AddressState, Unit> unchanged =
        state<Unit>(s => (null, s));

    /// <summary>
    /// Builds a fresh State from the given input alone instead of editing the previous one.
    /// </summary>
    internal static MState<AddressState, Unit> putAddressInput(GeorgianAddressInput input) =>
        state<Unit>(_ => (null, new AddressState(input)));

    /// <summary>
    /// Wraps a C# delegate in the F# function that MState carries.
    /// </summary>
    private static MState<AddressState, A> state<A>(Converter<AddressState, (A, AddressState)> run) =>
        new MState<AddressState, A>(FSharpFunc<AddressState, (A, AddressState)>.FromConverter(run));

    public static MState<AddressState, RegionEntry> baseAddress(FSharpList<Identified<RegionKey, Unit>> options, RegionKey initiallySelectedOptionKey) =>
        state<RegionEntry>(s =>
        {
            var (input, next) = getAddressInput.State.Invoke(s);
            var regionInput = input.RegionInput;
            var selection = regionInput.Input.Item;
            MState<AddressState, RegionKey> selectedRegion;
            // selection is the optional region key stored in the region input.
            if (selection.IsValueSome)
            {
                var region = selection.Item;
                // If the stored choice equals the initial key, the reset step empties the region
                // input and keeps the district and details. Any other choice leaves the state
                // unchanged. The step is passed to selectRegion, not run here.
                var reset = EqualityComparer<RegionKey>.Default.Equals(region, initiallySelectedOptionKey)
                    ? putAddressInput(new GeorgianAddressInput(FormInput.empty<MVOption<RegionKey>>(), input.DistrictInput, input.DetailsInput))
                    : unchanged;
                selectedRegion = selectRegion(region, reset);
            }
            else
            {
                selectedRegion = initialRegion(initiallySelectedOptionKey);
            }
            // regionInput is the value read before any reset, and the entry runs against next, the
            // state after that read.
            return regionChoiceEntry(options, regionInput, selectedRegion).State.Invoke(next);
        });

    public static MState<AddressState, (FSharpList<DistrictKey>, DistrictKey)> districtInput(DistrictKey initialDistrictOption, Region region) =>
        state<(FSharpList<DistrictKey>, DistrictKey)>(s =>
        {
            var (input, next) = getAddressInput.State.Invoke(s);
            var selection = input.DistrictInput.Input.Item;
            MState<AddressState, Unit> resetDistrict = unchanged;
            // Only a stored, non-empty district whose region differs from the given region
            // triggers a reset. A missing selection or an empty district keeps the state.
            if (selection.IsValueSome && selection.Item.IsValueSome && !EqualityComparer<Region>.Default.Equals(DistrictModule.regionOf(selection.Item.Item), region))
            {
                // Rebuilds the district input with an empty value and its flag set to Some(true),
                // keeping the region and details inputs.
                resetDistrict = putAddressInput(new GeorgianAddressInput(
                    input.RegionInput,
                    new FormInput<MVOption<DistrictKey>>(MVOption<bool>.NewMVOption(FSharpValueOption<bool>.NewValueSome(true)), Monoid.Empty<MVOption<DistrictKey>>()),
                    input.DetailsInput));
            }
            return districtChoices(initialDistrictOption, region, resetDistrict).State.Invoke(next);
        });

    private static MState<AddressState, (FSharpList<DistrictKey>, DistrictKey)> districtChoices(DistrictKey initialDistrictOption, Region region, MState<AddressState, Unit> resetDistrict) =>
        state<(FSharpList<DistrictKey>, DistrictKey)>(s =>
        {
            // The reset runs first, so the state returned below already has any cleared district.
            var (_, next) = resetDistrict.State.Invoke(s);
            // The empty choice always comes first, followed by this region's districts in the
            // order ofRegion gives them.
            var options = FSharpList<DistrictKey>.Cons(
                DistrictKey.ValueNone,
                ListModule.Map(FSharpFunc<District, DistrictKey>.FromConverter(DistrictKey.NewValueSome), DistrictModule.ofRegion(region)));
            // An initial district that belongs to another region falls back to ValueNone, the
            // empty choice. A district from this region is kept as the initial pick.
            var initial = initialDistrictOption.IsValueSome && EqualityComparer<Region>.Default.Equals(region, DistrictModule.regionOf(initialDistrictOption.Item))
                ? DistrictKey.NewValueSome(initialDistrictOption.Item)
                : DistrictKey.ValueNone;
            // Returns the options and the initial pick together with the state after the reset.
            return ((options, initial), next);
        });
}
