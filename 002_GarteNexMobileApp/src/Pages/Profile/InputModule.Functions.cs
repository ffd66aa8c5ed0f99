/*
 * Builds, merges and reads the profile form's Input, and turns it into an update request for the
 * stored profile. Each edit becomes an Input holding one field, made by an ofX function from
 * empty, or for an address from an empty AddressExistingInput under one key. MergeInput appends
 * such an input onto an existing one with Input.Append, the later one winning.
 * updateFirstNameEntry and updateUsesGeslEntry show how an entry step is built: a getter and a
 * setter on one Input field plus a validator, handed to FormValueEntry or FormChoiceEntry.
 * OnAddresses runs the address module's step on the address map alone, and chained steps each see
 * the state the previous one left, as CombineBirthDate shows. commandRequestOption builds a
 * request only when every entry is valid, and commandRequest keeps only what differs from the
 * stored profile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared.Pages;
using GarteNex.P.MobileUser;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using GeorgianAddress = GarteNex.Shared.GeorgianAddress;
using Geolocation = GarteNex.Shared.Geolocation;
using FormState = GarteNex.Platform.Mvu.FormInput.State<GarteNex.Mobile.App.Pages.Profile.Input>;
using AddressesState = GarteNex.Platform.Mvu.FormInput.State<GarteNex.Platform.Domain.MonoidMap<GarteNex.Shared.MobileUser.AddressKey, GarteNex.Mobile.App.Pages.Profile.AddressInput>>;
using AddressEntry = GarteNex.Platform.Domain.Identified<GarteNex.Shared.MobileUser.AddressKey, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Pages.Profile.AddressFormView>>;
using FirstNameValueEntry = GarteNex.Platform.Mvu.FormValueEntry<string, GarteNex.Mobile.App.Pages.Profile.RequiredError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.FirstName>>;
using LastNameValueEntry = GarteNex.Platform.Mvu.FormValueEntry<string, GarteNex.Mobile.App.Pages.Profile.RequiredError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.LastName>>;
using BirthDateValueEntry = GarteNex.Platform.Mvu.FormValueEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.BirthDate>, GarteNex.Mobile.App.Pages.Profile.RequiredError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.BirthDate>>;
using EmergencyContactValueEntry = GarteNex.Platform.Mvu.FormValueEntry<string, GarteNex.Mobile.App.Pages.Profile.FormatError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.EmergencyContact>>;
using UsesGeslChoiceEntry = GarteNex.Platform.Mvu.FormChoiceEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.UsesGesl>, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Pages.Profile.RequiredError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.UsesGesl>>;

namespace GarteNex.Mobile.App.Pages.Profile;

public static partial class InputModule
{
    /// <summary>
    /// Nothing entered.
    /// </summary>
    public static Input empty => Monoid.Empty<Input>();

    /// <summary>
    /// Marks every field entered so far, those of each address included, as left, so that their
    /// errors show; it enters no value.
    /// </summary>
    public static Input nonTransient(Input input)
    {
        // Each plain field gets a new value from FormInput.ofNonTransient; nothing is read from
        // input for them.
        static FormInput<T> left<T>() where T : IMonoid<T> => FormInput.ofNonTransient<T>();
        // Only the address keys come from input, and the value at each key is not read. Every key
        // maps to an Existing input whose type, region, district, details and location are all
        // non-transient and whose order is the empty MVOption.
        var addresses = MapModule.Map(
            FSharpFunc<AddressKey, FSharpFunc<AddressInput, AddressInput>>.FromConverter(_ => FSharpFunc<AddressInput, AddressInput>.FromConverter(_ =>
                AddressInput.NewExisting(new AddressExistingInput(left<MVOption<FSharpValueOption<AddressType>>>(), new GeorgianAddressInput(left<MVOption<FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.Region>>>(), left<MVOption<FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.District>>>(), left<MVOption<string>>()), left<MVOption<FSharpValueOption<Geolocation>>>(), Monoid.Empty<MVOption<int>>())))),
            input.cxi.Item);
        // The map built above is wrapped back into a MonoidMap; keys absent from input.cxi get no
        // entry.
        return new Input(left<MVOption<string>>(), left<MVOption<string>>(), left<MVOption<FSharpValueOption<BirthDate>>>(), left<MVOption<string>>(), left<MVOption<FSharpValueOption<UsesGesl>>>(), MonoidMap<AddressKey, AddressInput>.NewMonoidMap(addresses));
    }

    /// <summary>
    /// Each ofX below copies the other five fields from empty, so appending the result onto a kept
    /// input changes only that one field.
    /// </summary>
    public static Input ofFirstName(FormInput<MVOption<string>> firstName) { var e = empty; return new Input(firstName, e.cxe, e.cxf, e.cxg, e.cxh, e.cxi); }

    public static Input ofLastName(FormInput<MVOption<string>> lastName) { var e = empty; return new Input(e.cxd, lastName, e.cxf, e.cxg, e.cxh, e.cxi); }

    public static Input ofBirthDate(FormInput<MVOption<FSharpValueOption<BirthDate>>> birthDate) { var e = empty; return new Input(e.cxd, e.cxe, birthDate, e.cxg, e.cxh, e.cxi); }

    public static Input ofEmergencyContact(FormInput<MVOption<string>> emergencyContact) { var e = empty; return new Input(e.cxd, e.cxe, e.cxf, emergencyContact, e.cxh, e.cxi); }

    public static Input ofUsesGesl(FormInput<MVOption<FSharpValueOption<UsesGesl>>> usesGesl) { var e = empty; return new Input(e.cxd, e.cxe, e.cxf, e.cxg, usesGesl, e.cxi); }

    /// <summary>
    /// Wraps a single key and address into a one-entry map; the five plain fields stay empty.
    /// </summary>
    private static Input ofAddress(AddressKey key, AddressInput address)
    {
        var e = empty;
        // MapModule.OfSeq over one tuple gives a map with exactly that key.
        return new Input(e.cxd, e.cxe, e.cxf, e.cxg, e.cxh, MonoidMap<AddressKey, AddressInput>.NewMonoidMap(MapModule.OfSeq(new[] { Tuple.Create(key, address) })));
    }

    /// <summary>
    /// Starts from an empty AddressExistingInput and lets entered set one part, so the address
    /// input carries just that change under key.
    /// </summary>
    private static Input ofAddressExisting(AddressKey key, Func<AddressExistingInput, AddressExistingInput> entered) =>
        ofAddress(key, AddressInput.NewExisting(entered(Monoid.Empty<AddressExistingInput>())));

    /// <summary>
    /// A new address, placed at the given order among those added in the form.
    /// </summary>
    public static Input ofAddressesAddable(AddressKey key, int order) =>
        ofAddressExisting(key, e => new AddressExistingInput(e.cwn, e.cwo, e.cwp, MVOption<int>.NewMVOption(FSharpValueOption<int>.NewValueSome(order))));

    /// <summary>
    /// Puts the type into cwn, the first part of AddressExistingInput; the content, location and
    /// order stay empty.
    /// </summary>
    public static Input ofAddressesExistingType(AddressKey key, FormInput<MVOption<FSharpValueOption<AddressType>>> type) =>
        ofAddressExisting(key, e => new AddressExistingInput(type, e.cwo, e.cwp, e.cwq));

    /// <summary>
    /// Region goes into cwk of the content, with district and details taken empty from e.cwo, so
    /// choosing a region carries no district change of its own.
    /// </summary>
    public static Input ofAddressesExistingContentRegion(AddressKey key, FormInput<MVOption<FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.Region>>> region) =>
        ofAddressExisting(key, e => new AddressExistingInput(e.cwn, new GeorgianAddressInput(region, e.cwo.cwl, e.cwo.cwm), e.cwp, e.cwq));

    public static Input ofAddressesExistingContentDistrict(AddressKey key, FormInput<MVOption<FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.District>>> district) =>
        ofAddressExisting(key, e => new AddressExistingInput(e.cwn, new GeorgianAddressInput(e.cwo.cwk, district, e.cwo.cwm), e.cwp, e.cwq));

    /// <summary>
    /// Line text goes into cwm, the third part of the content, the same field GeorgianAddressInput
    /// shows as DetailsInput.
    /// </summary>
    public static Input ofAddressesExistingContentLine(AddressKey key, FormInput<MVOption<string>> line) =>
        ofAddressExisting(key, e => new AddressExistingInput(e.cwn, new GeorgianAddressInput(e.cwo.cwk, e.cwo.cwl, line), e.cwp, e.cwq));

    /// <summary>
    /// Location goes into cwp; type, content and order stay empty.
    /// </summary>
    public static Input ofAddressesExistingLocation(AddressKey key, FormInput<MVOption<FSharpValueOption<Geolocation>>> location) =>
        ofAddressExisting(key, e => new AddressExistingInput(e.cwn, e.cwo, location, e.cwq));

    /// <summary>
    /// The address is removed.
    /// </summary>
    public static Input ofAddressesExistingRemoved(AddressKey key) => ofAddress(key, AddressInput.Removed);

    /// <summary>
    /// Merges the input just made into the one kept in the state; it yields nothing.
    /// </summary>
    public static MState<FormState, Unit> setExternalInputMState(Input externalInput) =>
        new MState<FormState, Unit>(new ApplyExternalInput(externalInput));

    /// <summary>
    /// Blank or whitespace-only text gives Error with the single RequiredError.Required; other text
    /// is passed to value untrimmed. Example: "  " fails, while " ab " succeeds with " ab " kept as
    /// is.
    /// </summary>
    private static FSharpResult<T, FSharpList<RequiredError>> requiredText<T>(string text, Func<string, T> value) =>
        string.IsNullOrWhiteSpace(text)
            ? FSharpResult<T, FSharpList<RequiredError>>.NewError(FSharpList<RequiredError>.Cons(RequiredError.Required, FSharpList<RequiredError>.Empty))
            : FSharpResult<T, FSharpList<RequiredError>>.NewOk(value(text));

    /// <summary>
    /// The first name, starting from the stored one; it must not be blank.
    /// </summary>
    public static MState<FormState, FirstNameValueEntry> updateFirstNameEntry(FSharpValueOption<FirstName> firstNameOption) =>
        FormValueEntry.fromInputState<string, Input, RequiredError, FSharpValueOption<FirstName>>(
            firstNameOption.IsNone ? "" : firstNameOption.Item.Item,
            FSharpFunc<Input, FormInput<MVOption<string>>>.FromConverter(input => input.cxd),
            FSharpFunc<FormInput<MVOption<string>>, FSharpFunc<Input, Input>>.FromConverter(firstName => FSharpFunc<Input, Input>.FromConverter(input => new Input(firstName, input.cxe, input.cxf, input.cxg, input.cxh, input.cxi))),
            FSharpFunc<string, ValidationResult<RequiredError, FSharpValueOption<FirstName>>>.FromConverter(text =>
                new ValidationResult<RequiredError, FSharpValueOption<FirstName>>(requiredText(text, t => FSharpValueOption<FirstName>.NewValueSome(FirstName.NewFirstName(t))))));

    /// <summary>
    /// The last name, starting from the stored one; it must not be blank.
    /// </summary>
    public static MState<FormState, LastNameValueEntry> updateLastNameEntry(FSharpValueOption<LastName> lastNameOption) =>
        new MState<FormState, LastNameValueEntry>(new LastNameEntry(lastNameOption.IsNone ? "" : lastNameOption.Item.Item, new MState<FormState, Input>(GetInput.Instance)));

    /// <summary>
    /// The birth date, starting from the stored one; it must be given.
    /// </summary>
    public static MState<FormState, BirthDateValueEntry> updateBirthDateEntry(FSharpValueOption<BirthDate> birthDateOption) =>
        new MState<FormState, BirthDateValueEntry>(new BirthDateEntry(birthDateOption, new MState<FormState, Input>(GetInput.Instance)));

    /// <summary>
    /// The emergency contact, starting from the stored one; none, or nine digits.
    /// </summary>
    public static MState<FormState, EmergencyContactValueEntry> updateEmergencyContactEntry(FSharpValueOption<EmergencyContact> emergencyContactOption) =>
        new MState<FormState, EmergencyContactValueEntry>(new EmergencyContactEntry(emergencyContactOption.IsNone ? "" : emergencyContactOption.Item.Item, new MState<FormState, Input>(GetInput.Instance)));

    /// <summary>
    /// The answers to whether the user uses the sign language: none yet, no, yes.
    /// </summary>
    public static FSharpList<UsesGesl> usesGeslOptions { get; } =
        ListModule.Map(ToUsesGesl.Instance, ListModule.OfArray(new[] { false, true }));

    /// <summary>
    /// The choice list puts ValueNone first, then one ValueSome per usesGeslOptions entry in that
    /// list's order; the Unit label is null, which is how F# represents unit at run time. The
    /// leading ValueNone is the choice that updateUsesGeslEntry rejects as Required, so while it is
    /// chosen commandRequestOption gives no request.
    /// </summary>
    public static FSharpList<Identified<FSharpValueOption<UsesGesl>, Unit>> usesGeslChoices { get; } =
        FSharpList<Identified<FSharpValueOption<UsesGesl>, Unit>>.Cons(
            new Identified<FSharpValueOption<UsesGesl>, Unit>(FSharpValueOption<UsesGesl>.ValueNone, null),
            ListModule.Map(FSharpFunc<UsesGesl, Identified<FSharpValueOption<UsesGesl>, Unit>>.FromConverter(usesGesl => new Identified<FSharpValueOption<UsesGesl>, Unit>(SomeUsesGesl.Instance.Invoke(usesGesl), null)), usesGeslOptions));

    /// <summary>
    /// Whether the user uses the sign language, starting from the stored answer; an answer must
    /// be given.
    /// </summary>
    public static MState<FormState, UsesGeslChoiceEntry> updateUsesGeslEntry(FSharpValueOption<UsesGesl> usesGeslOption) =>
        FormChoiceEntry.fromInputState<FSharpValueOption<UsesGesl>, Unit, Input, RequiredError, FSharpValueOption<UsesGesl>>(
            usesGeslChoices,
            usesGeslOption,
            FSharpFunc<Input, FormInput<MVOption<FSharpValueOption<UsesGesl>>>>.FromConverter(input => input.cxh),
            FSharpFunc<FormInput<MVOption<FSharpValueOption<UsesGesl>>>, FSharpFunc<Input, Input>>.FromConverter(usesGesl => FSharpFunc<Input, Input>.FromConverter(input => new Input(input.cxd, input.cxe, input.cxf, input.cxg, usesGesl, input.cxi))),
            FSharpFunc<FSharpValueOption<UsesGesl>, ValidationResult<RequiredError, FSharpValueOption<UsesGesl>>>.FromConverter(key =>
                new ValidationResult<RequiredError, FSharpValueOption<UsesGesl>>(key.IsSome
                    ? FSharpResult<FSharpValueOption<UsesGesl>, FSharpList<RequiredError>>.NewOk(key)
                    : FSharpResult<FSharpValueOption<UsesGesl>, FSharpList<RequiredError>>.NewError(FSharpList<RequiredError>.Cons(RequiredError.Required, FSharpList<RequiredError>.Empty)))));

    /// <summary>
    /// The addresses, starting from the stored ones, run on the address part of the input.
    /// </summary>
    public static MState<FormState, FSharpList<AddressEntry>> updateAddresses(FSharpMap<AddressKey, AddressValue<GeorgianAddress>> addresses) =>
        new MState<FormState, FSharpList<AddressEntry>>(new OnAddresses(AddressInputModule.update(addresses)));

    /// <summary>
    /// Runs a step on the address part of the input; the other fields stay as they are.
    /// </summary>
    [Serializable]
    internal sealed class OnAddresses : FSharpFunc<FormState, ValueTuple<FSharpList<AddressEntry>, FormState>>
    {
        /// <summary>
        /// The step to run against the address map alone; OnAddresses adapts it to the whole form
        /// state.
        /// </summary>
        public MState<AddressesState, FSharpList<AddressEntry>> addresses;

        internal OnAddresses(MState<AddressesState, FSharpList<AddressEntry>> addresses)
        {
            this.addresses = addresses;
        }

        public override ValueTuple<FSharpList<AddressEntry>, FormState> Invoke(FormState s)
        {
            var input = s.Input;
            // The step sees only input.cxi, wrapped in its own state, so it can neither read nor
            // change the other five fields.
            var (entries, next) = addresses.State.Invoke(new AddressesState(input.cxi));
            // The five plain fields are copied from the incoming input and the addresses from the
            // state the step left, so address changes made by the step survive.
            return (entries, new FormState(new Input(input.cxd, input.cxe, input.cxf, input.cxg, input.cxh, next.Input)));
        }
    }

    /// <summary>
    /// Ok becomes ValueSome of the value and Error becomes ValueNone; the error list is dropped.
    /// </summary>
    private static FSharpValueOption<T> valid<E, T>(ValidationResult<E, T> validation) =>
        validation.ValidationResult.IsOk ? FSharpValueOption<T>.NewValueSome(validation.ValidationResult.ResultValue) : FSharpValueOption<T>.ValueNone;

    /// <summary>
    /// The update the form would send: none while a field or an address is not valid.
    /// </summary>
    public static FSharpValueOption<UpdateMobileUserCommandRequest> commandRequestOption(
        OkView view,
        FirstNameValueEntry firstName,
        LastNameValueEntry lastName,
        BirthDateValueEntry birthDate,
        EmergencyContactValueEntry emergencyContact,
        UsesGeslChoiceEntry usesGesl,
        FSharpList<AddressEntry> addresses)
    {
        // Each entry's result becomes an option, and ValueNone marks a field that failed
        // validation. A valid field can still hold none inside, as with an empty emergency
        // contact; the outer option tells the two cases apart.
        var first = valid(firstName.ValidationResult);
        var last = valid(lastName.ValidationResult);
        var birth = valid(birthDate.ValidationResult);
        var emergency = valid(emergencyContact.ValidationResult);
        var uses = valid(usesGesl.ValidationResult);
        // An entry whose Value is ValueNone counts as removed and gets no address. Otherwise
        // forCommandRequestOption gives the address, or ValueNone when the address is not valid.
        var addressValues = addresses.Select(entry => (entry.Key, Address: entry.Value.IsSome ? AddressInputModule.forCommandRequestOption(entry.Value.Item) : FSharpValueOption<Address<GeorgianAddress>>.ValueNone, Removed: entry.Value.IsNone)).ToList();
        // Example: with valid fields and three addresses, one removed and two valid, the request
        // is built. If one of the two kept addresses is not valid, or any field fails, the result
        // is ValueNone. A removed address never blocks the request.
        if (first.IsNone || last.IsNone || birth.IsNone || emergency.IsNone || uses.IsNone || addressValues.Any(address => !address.Removed && address.Address.IsNone))
        {
            return FSharpValueOption<UpdateMobileUserCommandRequest>.ValueNone;
        }
        // Removed addresses go on with ValueNone as their value, which commandRequest sends as a
        // removal when the key is stored.
        return FSharpValueOption<UpdateMobileUserCommandRequest>.NewValueSome(commandRequest(view, first.Item, last.Item, birth.Item, emergency.Item, uses.Item,
            addressValues.Select(address => new Identified<AddressKey, FSharpValueOption<Address<GeorgianAddress>>>(address.Key, address.Address))));
    }

    /// <summary>
    /// The update of the stored profile in view.cvu: a field is modified only where it differs,
    /// and an address is sent only where it differs from the stored one; a removed address is
    /// sent as none.
    /// </summary>
    public static UpdateMobileUserCommandRequest commandRequest(OkView view,
                                                                FSharpValueOption<FirstName> firstName,
                                                                FSharpValueOption<LastName> lastName,
                                                                FSharpValueOption<BirthDate> birthDate,
                                                                FSharpValueOption<EmergencyContact> emergencyContact,
                                                                FSharpValueOption<UsesGesl> usesGesl,
                                                                IEnumerable<Identified<AddressKey, FSharpValueOption<Address<GeorgianAddress>>>> addresses)
    {
        // Equal values give LeaveUnmodified and others Modify(value), compared with
        // EqualityComparer<T>.Default. Example: a stored emergency contact against a new ValueNone
        // gives Modify(ValueNone); the same last name as stored gives LeaveUnmodified.
        static UpdateMethod<T> update<T>(T value, T stored) => EqualityComparer<T>.Default.Equals(value, stored) ? UpdateMethod<T>.LeaveUnmodified : UpdateMethod<T>.NewModify(value);
        // Each address is compared with the stored one under its key, or with ValueNone when the
        // key is not stored, and is kept only when the two differ. Example: a removed stored
        // address is sent as none. An address added and then removed in the form is none on both
        // sides and is not sent, and an unchanged address is not sent.
        var stored = view.cvu;
        return new UpdateMobileUserCommandRequest(
            update(firstName, stored.FirstName),
            update(lastName, stored.LastName),
            update(birthDate, stored.BirthDate),
            update(emergencyContact, stored.EmergencyContact),
            update(usesGesl, stored.UsesGesl),
            ListModule.OfSeq(addresses.Where(address =>
                !EqualityComparer<FSharpValueOption<Address<GeorgianAddress>>>.Default.Equals(address.Value,
                    stored.Addresses.TryGetValue(address.Key, out var current) ? FSharpValueOption<Address<GeorgianAddress>>.NewValueSome(current.Address) : FSharpValueOption<Address<GeorgianAddress>>.ValueNone))));
    }

    internal sealed partial class SomeUsesGesl
    {
        /// <summary>
        /// Wraps an answer in ValueSome; usesGeslChoices maps it over usesGeslOptions.
        /// </summary>
        public override FSharpValueOption<UsesGesl> Invoke(UsesGesl usesGesl) => FSharpValueOption<UsesGesl>.NewValueSome(usesGesl);

        /// <summary>
        /// One shared instance, used by usesGeslChoices.
        /// </summary>
        internal static readonly SomeUsesGesl Instance = new SomeUsesGesl();
    }

    internal sealed partial class MergeInput
    {
        /// <summary>
        /// What the later input holds wins, field by field.
        /// </summary>
        public override Input Invoke(Input input, Input externalInput) => Input.Append(input, externalInput);
    }

    internal sealed partial class CombineBirthDate
    {
        /// <summary>
        /// The birth date entry, then the entries after it, on the state it left.
        /// </summary>
        public override ((BirthDateValueEntry, (EmergencyContactValueEntry, (UsesGeslChoiceEntry, FSharpList<AddressEntry>))), FormState) Invoke(FormState s)
        {
            // The birth-date step runs first on s; its result state, possibly with a changed
            // Input, is what the later entries see.
            var (birthDate, afterBirthDate) = ma.State.Invoke(s);
            // Running mb on s instead of afterBirthDate would lose whatever the birth-date step
            // wrote.
            var (rest, afterRest) = mb.State.Invoke(afterBirthDate);
            // Nests the birth-date entry in front of the later ones, keeping the state mb left.
            return ((birthDate, rest), afterRest);
        }
    }

    internal sealed partial class BindFirstNameEntry
    {
        /// <summary>
        /// Holds the step whose result is the first-name entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<FormState, FirstNameValueEntry> ma;

        /// <summary>
        /// Holds the step whose result nests the remaining entries as right-leaning pairs: last
        /// name, then birth date, emergency contact, the UsesGesl choice and the address entries.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<FormState, (LastNameValueEntry, (BirthDateValueEntry, (EmergencyContactValueEntry, (UsesGeslChoiceEntry, FSharpList<AddressEntry>))))> mb;

        [DebuggerNonUserCode]
        internal BindFirstNameEntry(MState<FormState, FirstNameValueEntry> ma, MState<FormState, (LastNameValueEntry, (BirthDateValueEntry, (EmergencyContactValueEntry, (UsesGeslChoiceEntry, FSharpList<AddressEntry>))))> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }
    }

    internal sealed partial class ChosenAddresses
    {
        /// <summary>
        /// Takes an identified address and returns an option of one, so each item can be kept,
        /// replaced or dropped.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Identified<AddressKey, FSharpValueOption<Address<GeorgianAddress>>>, FSharpValueOption<Identified<AddressKey, FSharpValueOption<Address<GeorgianAddress>>>>> chooser;

        /// <summary>
        /// Holds identified addresses of the type chooser takes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Identified<AddressKey, FSharpValueOption<Address<GeorgianAddress>>>> sequence;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Identified<AddressKey, FSharpValueOption<Address<GeorgianAddress>>>> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        /// <summary>
        /// Holds a value of the same identified-address type that chooser takes and returns.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Identified<AddressKey, FSharpValueOption<Address<GeorgianAddress>>> current;
    }
}
