/*
 * Builds the profile form's address views in a state-passing style: each step takes the current
 * form input and returns a value along with the next input. MStateBuilder.mstate chains the steps
 * so each one sees the input left by the one before. choiceEntry splits a list of options around
 * the chosen key and decides whether a required error shows. updateContent chains the region,
 * district and line entries into one Georgian address view. update folds the stored addresses into
 * a list of views, and AtAddressKey runs a step on one address's input inside the map of all
 * inputs, dropping any input that ends up empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using static GarteNex.Shared.GeorgianAddressModule;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using AddressType = GarteNex.P.MobileUser.AddressType;
using AddressTypeModule = GarteNex.P.MobileUser.AddressTypeModule;
using Geolocation = GarteNex.Shared.Geolocation;
using GeorgianAddress = GarteNex.Shared.GeorgianAddress;
using AddressState = GarteNex.Platform.Mvu.FormInput.State<GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput>;
using ExistingState = GarteNex.Platform.Mvu.FormInput.State<GarteNex.Mobile.App.Pages.Profile.AddressExistingInput>;
using AddressesState = GarteNex.Platform.Mvu.FormInput.State<GarteNex.Platform.Domain.MonoidMap<GarteNex.Shared.MobileUser.AddressKey, GarteNex.Mobile.App.Pages.Profile.AddressInput>>;
using AddressEntry = GarteNex.Platform.Domain.Identified<GarteNex.Shared.MobileUser.AddressKey, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Pages.Profile.AddressFormView>>;
using RegionKey = Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.Region>;
using DistrictKey = Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.District>;
using RegionEntry = GarteNex.Platform.Mvu.FormChoiceEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.Region>, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Pages.Profile.RequiredError, GarteNex.Shared.GeorgianAddressModule.Region>;
using DistrictEntry = GarteNex.Platform.Mvu.FormChoiceEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.District>, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Pages.Profile.RequiredError, GarteNex.Shared.GeorgianAddressModule.District>;
using LineEntry = GarteNex.Platform.Mvu.FormValueEntry<string, GarteNex.Mobile.App.Pages.Profile.RequiredError, GarteNex.Shared.GeorgianAddressModule.Line>;
using TypeEntry = GarteNex.Platform.Mvu.FormChoiceEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.AddressType>, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Pages.Profile.RequiredError, GarteNex.P.MobileUser.AddressType>;
using LocationEntry = GarteNex.Platform.Mvu.FormValueEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.Geolocation>, GarteNex.Platform.Domain.Never, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.Geolocation>>;

namespace GarteNex.Mobile.App.Pages.Profile;

public static partial class AddressInputModule
{
    /// <summary>
    /// The choices of a select: nothing chosen first, then each value.
    /// </summary>
    private static FSharpList<Identified<FSharpValueOption<T>, Unit>> choices<T>(FSharpList<T> values) =>
        FSharpList<Identified<FSharpValueOption<T>, Unit>>.Cons(
            new Identified<FSharpValueOption<T>, Unit>(FSharpValueOption<T>.ValueNone, null),
            ListModule.Map(FSharpFunc<T, Identified<FSharpValueOption<T>, Unit>>.FromConverter(value => new Identified<FSharpValueOption<T>, Unit>(FSharpValueOption<T>.NewValueSome(value), null)), values));

    /// <summary>
    /// A choice is valid once a value is chosen.
    /// </summary>
    private static ValidationResult<RequiredError, T> required<T>(FSharpValueOption<T> key) =>
        new ValidationResult<RequiredError, T>(key.IsSome
            ? FSharpResult<T, FSharpList<RequiredError>>.NewOk(key.Item)
            : FSharpResult<T, FSharpList<RequiredError>>.NewError(FSharpList<RequiredError>.Cons(RequiredError.Required, FSharpList<RequiredError>.Empty)));

    /// <summary>
    /// The address type options: ValueNone first, for nothing chosen, then ValueSome of each case
    /// in AddressTypeModule.cases order. With two cases A and B this is [ValueNone; Some A; Some
    /// B]. The list is built once, by the static initializer, and shared.
    /// </summary>
    public static FSharpList<Identified<FSharpValueOption<AddressType>, Unit>> typeEntries { get; } = choices(AddressTypeModule.cases);

    /// <summary>
    /// The region options, built the same way from RegionModule.cases and shared by every region
    /// select.
    /// </summary>
    public static FSharpList<Identified<RegionKey, Unit>> regionEntries { get; } = choices(RegionModule.cases);

    /// <summary>
    /// The type of an address, starting from the stored one.
    /// </summary>
    public static MState<ExistingState, TypeEntry> updateType(FSharpValueOption<AddressType> typeOption) =>
        new MState<ExistingState, TypeEntry>(new AddressTypeEntryState(typeEntries, typeOption, new MState<ExistingState, AddressExistingInput>(GetInput.Instance)));

    /// <summary>
    /// The place of an address on the map, starting from the stored one; any place, or none, is
    /// valid.
    /// </summary>
    public static MState<ExistingState, FormValueEntry<FSharpValueOption<Geolocation>, TError, FSharpValueOption<Geolocation>>> updateLocation<TError>(FSharpValueOption<Geolocation> locationOption) =>
        new MState<ExistingState, FormValueEntry<FSharpValueOption<Geolocation>, TError, FSharpValueOption<Geolocation>>>(
            new GeolocationEntry<TError>(locationOption, new MState<ExistingState, AddressExistingInput>(GetInput.Instance)));

    /// <summary>
    /// The region chosen: the stored one until another is chosen.
    /// </summary>
    private static MState<AddressState, RegionKey> initialRegion(RegionKey initiallySelectedOptionKey) =>
        state<RegionKey>(s => (initiallySelectedOptionKey, s));

    /// <summary>
    /// The region chosen, after the step that empties the input when it equals the stored one.
    /// </summary>
    private static MState<AddressState, RegionKey> selectRegion(RegionKey region, MState<AddressState, Unit> reset) =>
        state<RegionKey>(s =>
        {
            // The reset step runs first, for its effect on the input; its Unit result is dropped.
            var (_, next) = reset.State.Invoke(s);
            // The key returned is the one passed in, whatever the reset step did to the input.
            return (region, next);
        });

    /// <summary>
    /// The region select: the options around the chosen one, and whether a region is chosen; the
    /// error shows once the field is left.
    /// </summary>
    private static MState<AddressState, RegionEntry> regionChoiceEntry(FSharpList<Identified<RegionKey, Unit>> options, FormInput<MVOption<RegionKey>> regionInput, MState<AddressState, RegionKey> selectedRegion) =>
        state<RegionEntry>(s =>
        {
            // Runs the key step first, so the entry is built from the input state that step leaves
            // behind.
            var (key, next) = selectedRegion.State.Invoke(s);
            // The transience is read from the regionInput argument, not from the state s, so it
            // reflects that input as it was when this step was made.
            return (choiceEntry(options, regionInput.Transience, key), next);
        });

    /// <summary>
    /// A select's entry from its options, the key chosen and whether the field is still being
    /// edited. A key that is not among the options selects the first one, with an error that
    /// shows nothing.
    /// </summary>
    private static FormChoiceEntry<FSharpValueOption<T>, Unit, RequiredError, T> choiceEntry<T>(FSharpList<Identified<FSharpValueOption<T>, Unit>> options, MVOption<bool> transience, FSharpValueOption<T> key)
    {
        // Looks for the option whose key equals the chosen one, using the default equality of
        // FSharpValueOption. On a match the list comes back split into the options before it, the
        // option itself and those after it.
        var split = FormChoiceEntry.ListSplitting.listTrySplit3(key, FSharpFunc<FSharpValueOption<T>, FSharpFunc<Identified<FSharpValueOption<T>, Unit>, bool>>.FromConverter(k => FSharpFunc<Identified<FSharpValueOption<T>, Unit>, bool>.FromConverter(option => EqualityComparer<FSharpValueOption<T>>.Default.Equals(option.Key, k))), options);
        // No option has the chosen key.
        if (split.IsNone)
        {
            // The first option is shown as selected and the rest follow it. The result is an error
            // with an empty list, so the entry is invalid but carries no message.
            return new FormChoiceEntry<FSharpValueOption<T>, Unit, RequiredError, T>(FSharpList<Identified<FSharpValueOption<T>, Unit>>.Empty, options.Head, options.Tail,
                new ValidationResult<RequiredError, T>(FSharpResult<T, FSharpList<RequiredError>>.NewError(FSharpList<RequiredError>.Empty)));
        }
        // Ok with the value when a key is chosen; otherwise an error holding
        // RequiredError.Required.
        var validation = required(key);
        // A missing transience counts as true. While the field is being edited, or before that is
        // known, a missing choice stays invalid but its message is hidden; once transience is
        // false, the Required message shows.
        if (ValueOption.DefaultValue(true, transience.Item) && validation.ValidationResult.IsError)
        {
            // Keeps the entry invalid, so the form cannot pass, but with no error to display.
            validation = new ValidationResult<RequiredError, T>(FSharpResult<T, FSharpList<RequiredError>>.NewError(FSharpList<RequiredError>.Empty));
        }
        // The option list split around the chosen option, which becomes the entry's selected one.
        var (before, selected, after) = split.Item;
        return new FormChoiceEntry<FSharpValueOption<T>, Unit, RequiredError, T>(before, selected, after, validation);
    }

    /// <summary>
    /// The district select: its options come from the region chosen, or are only the empty choice
    /// while no region is chosen.
    /// </summary>
    private static MState<AddressState, DistrictEntry> updateContentDistrict(RegionKey region, DistrictKey initialDistrictOption) =>
        state<DistrictEntry>(s =>
        {
            // With a region chosen, the district options and the initial key come from
            // districtInput for that region. With none, ClearDistrictClosure supplies them.
            MState<AddressState, (FSharpList<DistrictKey>, DistrictKey)> districtChoice = region.IsSome
                ? districtInput(initialDistrictOption, region.Item)
                : new MState<AddressState, (FSharpList<DistrictKey>, DistrictKey)>(new ClearDistrictClosure(MStateBuilder.mstate, getAddressInput));
            // Runs that step, giving the options, the initial district key and the input after it.
            var ((options, initial), next) = districtChoice.State.Invoke(s);
            // Turns each district key into an option entry for the select.
            var identified = ListModule.Map(IdentifyOptionClosure.Instance, options);
            // Reads the address input from the state after the district step, so any change that
            // step made to the district input is seen here.
            var (input, _) = getAddressInput.State.Invoke(next);
            // The district chosen in the form, if any; ValueNone means nothing has been chosen
            // yet.
            var selection = input.DistrictInput.Input.Item;
            MState<AddressState, DistrictKey> selected;
            // Nothing chosen: the entry shows the initial key and the input is left as is.
            if (selection.IsNone)
            {
                selected = new MState<AddressState, DistrictKey>(new ReturnInitialKeyClosure(initial));
            }
            else
            {
                // Choosing the district that equals the stored one empties the input.
                var reset = EqualityComparer<DistrictKey>.Default.Equals(selection.Item, initial)
                    ? new MState<AddressState, Unit>(new WriteInputClosure(new GeorgianAddressInput(input.RegionInput, FormInput.empty<MVOption<DistrictKey>>(), input.DetailsInput)))
                    : new MState<AddressState, Unit>(KeepStateClosure.Instance);
                // Runs the reset (or keep) step, then yields the chosen district.
                selected = new MState<AddressState, DistrictKey>(new ReturnAfterClosure(selection.Item, reset));
            }
            // Builds the entry from the state after the district step. The selected step runs
            // inside it, so its change to the input is in the state this method returns.
            return new DistrictChoiceClosure(identified, input.DistrictInput, selected).Invoke(next);
        });

    /// <summary>
    /// The rest of the address, which must not be blank.
    /// </summary>
    private static MState<AddressState, LineEntry> updateContentLine(FSharpValueOption<Line> lineOption) =>
        FormValueEntry.fromInputState<string, GeorgianAddressInput, RequiredError, Line>(
            lineOption.IsNone ? string.Empty : lineOption.Item.Item,
            FSharpFunc<GeorgianAddressInput, FormInput<MVOption<string>>>.FromConverter(input => input.DetailsInput),
            FSharpFunc<FormInput<MVOption<string>>, FSharpFunc<GeorgianAddressInput, GeorgianAddressInput>>.FromConverter(line => FSharpFunc<GeorgianAddressInput, GeorgianAddressInput>.FromConverter(input => new GeorgianAddressInput(input.RegionInput, input.DistrictInput, line))),
            FSharpFunc<string, ValidationResult<RequiredError, Line>>.FromConverter(text => new ValidationResult<RequiredError, Line>(string.IsNullOrWhiteSpace(text)
                ? FSharpResult<Line, FSharpList<RequiredError>>.NewError(FSharpList<RequiredError>.Cons(RequiredError.Required, FSharpList<RequiredError>.Empty))
                : FSharpResult<Line, FSharpList<RequiredError>>.NewOk(Line.NewLine(text)))));

    /// <summary>
    /// The fields of a Georgian address, starting from the stored address: its region (the one
    /// of its district), its district and the rest of it.
    /// </summary>
    public static MState<AddressState, GeorgianAddressFormView> updateContent(FSharpValueOption<GeorgianAddress> option)
    {
        // The builder that chains the steps below, passing each one the input left by the one
        // before.
        var builder = MStateBuilder.mstate;
        // An address stores only its district, so the stored region is derived from it with
        // DistrictModule.regionOf. With no stored address, all three starting values are
        // ValueNone.
        var region = option.IsNone ? RegionKey.ValueNone : RegionKey.NewValueSome(DistrictModule.regionOf(option.Item.District));
        var district = option.IsNone ? DistrictKey.ValueNone : DistrictKey.NewValueSome(option.Item.District);
        // The stored rest of the address; updateContentLine turns ValueNone into an empty starting
        // text.
        var line = option.IsNone ? FSharpValueOption<Line>.ValueNone : FSharpValueOption<Line>.NewValueSome(option.Item.Line);
        // The district options follow the region chosen, so the region entry comes first.
        return builder.Bind(baseAddress(regionEntries, region), FSharpFunc<RegionEntry, MState<AddressState, GeorgianAddressFormView>>.FromConverter(regionEntry =>
            builder.Bind(updateContentDistrict(regionEntry.OptionSelected.Key, district), FSharpFunc<DistrictEntry, MState<AddressState, GeorgianAddressFormView>>.FromConverter(districtEntry =>
                builder.BindReturn(updateContentLine(line), FSharpFunc<LineEntry, GeorgianAddressFormView>.FromConverter(lineEntry =>
                    new GeorgianAddressFormView(regionEntry, districtEntry, lineEntry)))))));
    }

    /// <summary>
    /// The addresses of the form: the stored ones, then those added in the form, each with its
    /// view, or without one where it was removed; removals of addresses that were never stored
    /// are dropped from the input.
    /// </summary>
    public static MState<AddressesState, FSharpList<AddressEntry>> update(FSharpMap<AddressKey, GarteNex.P.MobileUser.AddressValue<GeorgianAddress>> addresses)
    {
        var builder = MStateBuilder.mstate;
        // Folds over the stored addresses, which FSharpMap enumerates in ascending key order. The
        // seed yields an empty list, and each pair adds a step that runs after the earlier ones
        // and puts its entry at the front.
        var formViews = SeqModule.Fold(
            FSharpFunc<MState<AddressesState, FSharpList<AddressEntry>>, FSharpFunc<KeyValuePair<AddressKey, GarteNex.P.MobileUser.AddressValue<GeorgianAddress>>, MState<AddressesState, FSharpList<AddressEntry>>>>.FromConverter(views =>
                FSharpFunc<KeyValuePair<AddressKey, GarteNex.P.MobileUser.AddressValue<GeorgianAddress>>, MState<AddressesState, FSharpList<AddressEntry>>>.FromConverter(pair =>
                    new MState<AddressesState, FSharpList<AddressEntry>>(new PrependNextAddressEntry(views, StoredAddressFormStep.dtp.Invoke(pair))))),
            new MState<AddressesState, FSharpList<AddressEntry>>(new ReturnAddressEntries(FSharpList<AddressEntry>.Empty)),
            addresses);
        // Because of the fold, the accumulated list has the last key first. It is then mapped with
        // ReverseAddressEntries.dtq.
        var inOrder = builder.BindReturn(formViews, ReverseAddressEntries.dtq);
        // The resulting step is wrapped in ApplyStep, together with the same builder, and
        // returned.
        return new MState<AddressesState, FSharpList<AddressEntry>>(new ApplyStep(builder, inOrder));
    }

    internal sealed partial class PrependNextAddressEntry
    {
        /// <summary>
        /// Holds the steps for the earlier addresses and the step for the next one; neither runs
        /// until Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal PrependNextAddressEntry(MState<AddressesState, FSharpList<AddressEntry>> tmb, MState<AddressesState, AddressEntry> mb)
        {
            this.tmb = tmb;
            this.mb = mb;
        }

        /// <summary>
        /// The views so far, then the next one put in front of them.
        /// </summary>
        public override ValueTuple<FSharpList<AddressEntry>, AddressesState> Invoke(AddressesState s)
        {
            // The earlier steps run first, so the state passes through the addresses in fold
            // order.
            var (views, next) = tmb.State.Invoke(s);
            // The next step runs on the state the earlier ones left.
            var (view, last) = mb.State.Invoke(next);
            // Cons puts the newest entry first: after addresses with keys k1, k2 and k3, the list
            // is [k3; k2; k1].
            return (FSharpList<AddressEntry>.Cons(view, views), last);
        }
    }

    /// <summary>
    /// Reads the address inputs without changing them.
    /// </summary>
    [Serializable]
    internal sealed class CurrentAddressInputs : FSharpFunc<AddressesState, ValueTuple<MonoidMap<AddressKey, AddressInput>, AddressesState>>
    {
        /// <summary>
        /// Yields the map of address inputs and returns the state unchanged.
        /// </summary>
        public override ValueTuple<MonoidMap<AddressKey, AddressInput>, AddressesState> Invoke(AddressesState s) => (s.Input, s);

        /// <summary>
        /// One shared instance; the class has no fields.
        /// </summary>
        internal static readonly CurrentAddressInputs Instance = new CurrentAddressInputs();
    }

    /// <summary>
    /// Keeps each view that is there.
    /// </summary>
    [Serializable]
    internal sealed class ChooseAddressEntry : FSharpFunc<FSharpValueOption<AddressEntry>, FSharpValueOption<AddressEntry>>
    {
        /// <summary>
        /// Returns the entry as it is: ValueSome stays ValueSome and ValueNone stays ValueNone.
        /// </summary>
        public override FSharpValueOption<AddressEntry> Invoke(FSharpValueOption<AddressEntry> entry) => entry;

        internal static readonly ChooseAddressEntry Instance = new ChooseAddressEntry();
    }

    internal sealed partial class ApplyFormViewTextStep
    {
        /// <summary>
        /// Makes the views of the addresses added in the form, those whose keys are not among the
        /// stored ones, and merges them with the stored ones.
        /// </summary>
        public override ValueTuple<FSharpList<AddressEntry>, AddressesState> Invoke(AddressesState s)
        {
            // Runs the source step, giving the current address inputs and the state after it.
            var (inputs, next) = source.State.Invoke(s);
            // The keys of the stored views, gathered into a set that is passed to zig.
            var existingKeys = SetModule.OfSeq(SeqModule.Map(FormViewKeySelector.Instance, formViewsSeq));
            // Starts from a step that yields no added views and leaves the input unchanged.
            var added = new MState<AddressesState, FSharpList<FSharpValueOption<AddressEntry>>>(new ReturnAddedViews(FSharpList<FSharpValueOption<AddressEntry>>.Empty));
            // Visits each address input in the map's key order.
            foreach (var pair in inputs.Item)
            {
                // The step built so far, captured for this iteration before added is replaced.
                var before = added;
                // zig builds the step for this key's input, given the stored keys.
                var step = zig(existingKeys, pair.Key, pair.Value);
                // Runs the steps so far and this key's step together, then appends this key's
                // result at the end. The list therefore keeps the inputs' key order: for keys a, b
                // and c it is [a; b; c].
                added = builder.BindReturn(builder.MergeSources(before, step), FSharpFunc<ValueTuple<FSharpList<FSharpValueOption<AddressEntry>>, FSharpValueOption<AddressEntry>>, FSharpList<FSharpValueOption<AddressEntry>>>.FromConverter(views =>
                    ListModule.Append(views.Item1, FSharpList<FSharpValueOption<AddressEntry>>.Cons(views.Item2, FSharpList<FSharpValueOption<AddressEntry>>.Empty))));
            }
            // The composed step has not run yet. It is passed, with the stored views, to
            // MergeFormViewsStep, which is invoked on the state the source step left.
            return new MergeFormViewsStep(builder, formViewsSeq, added).Invoke(next);
        }
    }

    /// <summary>
    /// Yields the given views and leaves the inputs as they are.
    /// </summary>
    [Serializable]
    internal sealed class ReturnAddedViews : FSharpFunc<AddressesState, ValueTuple<FSharpList<FSharpValueOption<AddressEntry>>, AddressesState>>
    {
        /// <summary>
        /// The views this step yields.
        /// </summary>
        public FSharpList<FSharpValueOption<AddressEntry>> value;

        internal ReturnAddedViews(FSharpList<FSharpValueOption<AddressEntry>> value)
        {
            this.value = value;
        }

        /// <summary>
        /// Yields the held list and leaves the state unchanged.
        /// </summary>
        public override ValueTuple<FSharpList<FSharpValueOption<AddressEntry>>, AddressesState> Invoke(AddressesState s) => (value, s);
    }

    /// <summary>
    /// The view of a stored address, unless the input for it is a removal.
    /// </summary>
    [Serializable]
    internal sealed class StoredAddressView : FSharpFunc<FormInput.State<AddressInput>, ValueTuple<FSharpValueOption<AddressFormView>, FormInput.State<AddressInput>>>
    {
        /// <summary>
        /// The stored address this view belongs to.
        /// </summary>
        public GarteNex.P.MobileUser.AddressValue<GeorgianAddress> value;

        /// <summary>
        /// The step that reads this address's input.
        /// </summary>
        public MState<FormInput.State<AddressInput>, AddressInput> current;

        internal StoredAddressView(GarteNex.P.MobileUser.AddressValue<GeorgianAddress> value, MState<FormInput.State<AddressInput>, AddressInput> current)
        {
            this.value = value;
            this.current = current;
        }

        public override ValueTuple<FSharpValueOption<AddressFormView>, FormInput.State<AddressInput>> Invoke(FormInput.State<AddressInput> s)
        {
            // Reads this address's input; next is the state after the read.
            var (input, next) = current.State.Invoke(s);
            // Any input that is not an Existing one, such as a removal, yields no view.
            if (input is not AddressInput.Existing existing)
            {
                // The state from the read step is passed on as it was.
                return (FSharpValueOption<AddressFormView>.ValueNone, next);
            }
            // Builds the view step from mgelimgeli, given the existing input's cwq and the stored
            // value. OptionalAddressView then wraps its result in ValueSome.
            var view = new OptionalAddressView(mgelimgeli(existing.item.cwq, value));
            // Runs the view on a state holding just the existing input.
            var (formView, after) = view.Invoke(new ExistingState(existing.item));
            // Writes the input the view left back as an Existing input.
            return (formView, new FormInput.State<AddressInput>(AddressInput.NewExisting(after.Input)));
        }
    }

    /// <summary>
    /// Pairs the view of an address with its key.
    /// </summary>
    [Serializable]
    internal sealed class IdentifyAddressView<TKey> : FSharpFunc<FormInput.State<AddressInput>, ValueTuple<Identified<TKey, FSharpValueOption<AddressFormView>>, FormInput.State<AddressInput>>>
    {
        public TKey key;

        public MState<FormInput.State<AddressInput>, FSharpValueOption<AddressFormView>> view;

        internal IdentifyAddressView(TKey key, MState<FormInput.State<AddressInput>, FSharpValueOption<AddressFormView>> view)
        {
            this.key = key;
            this.view = view;
        }

        public override ValueTuple<Identified<TKey, FSharpValueOption<AddressFormView>>, FormInput.State<AddressInput>> Invoke(FormInput.State<AddressInput> s)
        {
            // Runs the view step and pairs its result, which may be ValueNone, with the key; the
            // state from that step is passed on.
            var (formView, next) = view.State.Invoke(s);
            return (new Identified<TKey, FSharpValueOption<AddressFormView>>(key, formView), next);
        }
    }

    /// <summary>
    /// Runs a step on the input of one address among all of them; an input left empty is dropped.
    /// </summary>
    [Serializable]
    internal sealed class AtAddressKey<TKey, A> : FSharpFunc<FormInput.State<MonoidMap<TKey, AddressInput>>, ValueTuple<A, FormInput.State<MonoidMap<TKey, AddressInput>>>>
    {
        /// <summary>
        /// The key of the address whose input the step works on.
        /// </summary>
        public TKey key;

        /// <summary>
        /// The step to run on that one address's input.
        /// </summary>
        public MState<FormInput.State<AddressInput>, A> state;

        internal AtAddressKey(TKey key, MState<FormInput.State<AddressInput>, A> state)
        {
            this.key = key;
            this.state = state;
        }

        public override ValueTuple<A, FormInput.State<MonoidMap<TKey, AddressInput>>> Invoke(FormInput.State<MonoidMap<TKey, AddressInput>> s)
        {
            // The map inside the MonoidMap of all inputs.
            var map = s.Input.Item;
            // A key with no input is treated as the empty input, so the step always receives an
            // input.
            var input = map.TryGetValue(key, out var found) ? found : Monoid.Empty<AddressInput>();
            // Runs the step on a state holding only this address's input.
            var (value, next) = state.State.Invoke(new FormInput.State<AddressInput>(input));
            // An input that ends up equal to the empty input is removed rather than stored.
            // Removing a key that is not in the map leaves the map unchanged, and Add overwrites
            // an existing key.
            var updated = EqualityComparer<AddressInput>.Default.Equals(next.Input, Monoid.Empty<AddressInput>())
                ? MapModule.Remove(key, map)
                : MapModule.Add(key, next.Input, map);
            // Returns the step's value with the rewrapped map; the inputs under the other keys are
            // untouched.
            return (value, new FormInput.State<MonoidMap<TKey, AddressInput>>(MonoidMap<TKey, AddressInput>.NewMonoidMap(updated)));
        }
    }

    internal sealed partial class OptionalAddressView
    {
        /// <summary>
        /// Holds the step that builds an address view; nothing runs until Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal OptionalAddressView(MState<ExistingState, AddressFormView> ma)
        {
            this.ma = ma;
        }

        public override (FSharpValueOption<AddressFormView>, ExistingState) Invoke(ExistingState s)
        {
            // Runs the step and always wraps its view in ValueSome; the state passes through.
            var (view, next) = ma.State.Invoke(s);
            return (FSharpValueOption<AddressFormView>.NewValueSome(view), next);
        }
    }

    internal sealed partial class BuildExistingAddressForm
    {
        public MVOption<int> order;

        public MState<ExistingState, TypeEntry> ma;

        public MState<ExistingState, GeorgianAddressFormView> mb;

        public MState<ExistingState, LocationEntry> mc;

        /// <summary>
        /// Only stores the order and three steps, whose results are a type entry, an address
        /// content view and a location entry; nothing runs here.
        /// </summary>
        [DebuggerNonUserCode]
        internal BuildExistingAddressForm(MVOption<int> order, MState<ExistingState, TypeEntry> ma, MState<ExistingState, GeorgianAddressFormView> mb, MState<ExistingState, LocationEntry> mc)
        {
            this.order = order;
            this.ma = ma;
            this.mb = mb;
            this.mc = mc;
        }
    }

    internal sealed partial class DistrictChoiceClosure
    {
        /// <summary>
        /// The district select: the options around the district chosen, and whether one is
        /// chosen; the error shows once the field is left.
        /// </summary>
        public override (DistrictEntry, AddressState) Invoke(AddressState s)
        {
            // Runs the key step first, so the entry reflects the input after any reset.
            var (key, next) = ma.State.Invoke(s);
            // The transience comes from the district input captured when this closure was made,
            // which was read before the reset step ran.
            return (choiceEntry(options, formInput.Transience, key), next);
        }
    }

    internal sealed partial class BuildAddressTypeEntry
    {
        /// <summary>
        /// The type options to split around the chosen key.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<Identified<FSharpValueOption<AddressType>, Unit>> options;

        /// <summary>
        /// The type input, whose transience decides whether the Required error shows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FormInput<MVOption<FSharpValueOption<AddressType>>> formInput;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<ExistingState, FSharpValueOption<AddressType>> ma;

        /// <summary>
        /// Only stores its arguments; nothing runs here.
        /// </summary>
        [DebuggerNonUserCode]
        internal BuildAddressTypeEntry(FSharpList<Identified<FSharpValueOption<AddressType>, Unit>> options, FormInput<MVOption<FSharpValueOption<AddressType>>> formInput, MState<ExistingState, FSharpValueOption<AddressType>> ma)
        {
            this.options = options;
            this.formInput = formInput;
            this.ma = ma;
        }
    }

    /// <summary>
    /// Whether an option is the one of the key.
    /// </summary>
    [Serializable]
    internal sealed class KeyMatches : OptimizedClosures.FSharpFunc<FSharpValueOption<AddressType>, Identified<FSharpValueOption<AddressType>, Unit>, bool>
    {
        /// <summary>
        /// Uses the default equality of FSharpValueOption, so ValueNone matches only the empty
        /// choice.
        /// </summary>
        public override bool Invoke(FSharpValueOption<AddressType> key, Identified<FSharpValueOption<AddressType>, Unit> option) =>
            EqualityComparer<FSharpValueOption<AddressType>>.Default.Equals(option.Key, key);

        internal static readonly KeyMatches Instance = new KeyMatches();
    }

    /// <summary>
    /// The stored type, while no other is chosen.
    /// </summary>
    [Serializable]
    internal sealed class ReturnInitialKey : FSharpFunc<ExistingState, ValueTuple<FSharpValueOption<AddressType>, ExistingState>>
    {
        /// <summary>
        /// The type stored for the address, or ValueNone when there is none.
        /// </summary>
        public FSharpValueOption<AddressType> initiallySelectedOptionKey;

        internal ReturnInitialKey(FSharpValueOption<AddressType> initiallySelectedOptionKey)
        {
            this.initiallySelectedOptionKey = initiallySelectedOptionKey;
        }

        /// <summary>
        /// Yields the stored key and leaves the input unchanged.
        /// </summary>
        public override ValueTuple<FSharpValueOption<AddressType>, ExistingState> Invoke(ExistingState s) => (initiallySelectedOptionKey, s);
    }

    /// <summary>
    /// The type chosen, after the step that empties the input when it equals the stored one.
    /// </summary>
    [Serializable]
    internal sealed class ReturnSelectedKey : FSharpFunc<ExistingState, ValueTuple<FSharpValueOption<AddressType>, ExistingState>>
    {
        /// <summary>
        /// The type chosen in the form.
        /// </summary>
        public FSharpValueOption<AddressType> key;

        public MState<ExistingState, Unit> ma;

        internal ReturnSelectedKey(FSharpValueOption<AddressType> key, MState<ExistingState, Unit> ma)
        {
            this.key = key;
            this.ma = ma;
        }

        public override ValueTuple<FSharpValueOption<AddressType>, ExistingState> Invoke(ExistingState s)
        {
            // Runs the reset step for its effect and drops its Unit result.
            var (_, next) = ma.State.Invoke(s);
            // Returns the chosen key even when the reset emptied the input.
            return (key, next);
        }
    }
}
