/*
 * Builds and edits the profile form state held in Input, and turns a finished form into an update
 * request. Each update* method returns an MState step that focuses on the state's form, then on
 * one Input field, then runs an entry operation on it. The step finally maps the edited field back
 * into a new Input, so the Input it read is not changed. updateAddresses hands the address part to
 * AddressInputModule.update. commandRequest compares the submitted values with the values held in
 * an OkView, so that only changed fields and addresses are sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Pages;
using GarteNex.P.MobileUser;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.Shared.MobileUser;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// Static helpers over Input; each member either reads an Input or builds a new one rather than
/// changing one in place.
/// </summary>
public static class InputModule
{
	public static Input empty => Input.dsa;

	/// <summary>
	/// Produces a copy of input in which all five scalar fields are reset and only the address map
	/// is carried over, with each address reduced through its own nonTransient call.
	/// </summary>
	public static Input nonTransient(Input input)
	{
		// Each scalar field starts with an MVOption<bool> of false and the empty value of its
		// MVOption type, so nothing entered in input survives for these five fields.
		var identificationCardNumber = new FormInput<MVOption<string>>(new MVOption<bool>(false),
		                                                               Monoid.Empty<MVOption<string>>());
		var providerCustomerNumber = new FormInput<MVOption<string>>(new MVOption<bool>(false),
		                                                             Monoid.Empty<MVOption<string>>());
		var birthDate = new FormInput<MVOption<BirthDate?>>(new MVOption<bool>(false),
		                                                    Monoid.Empty<MVOption<BirthDate?>>());
		var phoneNumber = new FormInput<MVOption<string>>(new MVOption<bool>(false),
		                                                  Monoid.Empty<MVOption<string>>());
		var usesGesl = new FormInput<MVOption<UsesGesl?>>(new MVOption<bool>(false),
		                                                  Monoid.Empty<MVOption<UsesGesl?>>());
		// Address keys are kept one to one, and an input with no addresses gives an empty map.
		var addresses =
			MonoidMap<AddressKey, AddressInput>.NewMonoidMap(MapModule.OfSeq(input.cxi.Item.Select(kvp => new Tuple<AddressKey, AddressInput>(kvp.Key, kvp.Value.nonTransient()))));
		// The arguments are positional and must follow the Input constructor's order, with
		// addresses last.
		return new Input(identificationCardNumber,
		                 providerCustomerNumber,
		                 birthDate,
		                 phoneNumber,
		                 usesGesl,
		                 addresses);
	}

	/// <summary>
	/// Returns a state step that writes firstNameOption into the first-name entry of the form. The
	/// updated entry is put back as the first Input argument, and the other five fields are copied
	/// from the current Input.
	/// </summary>
	public static MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, FirstName?>> updateFirstNameEntry(
		FirstName? firstNameOption)
	{
		// The entry works on raw text, so a missing name becomes an empty string; for example null
		// gives "", and a FirstName holding "Ana" gives "Ana".
		var firstName = firstNameOption is var option && option.HasValue
			                ? option.Value.Item
			                : "";
		// Three nested key paths: state to form, form to its first-name input, then seg on the
		// entry with a setter, a getter reading val, and a function that applies zix7 before fcg;
		// the trailing map writes the result's Item1 into a new Input.
		return new MKeyPath<MState<FormInput.State<Input>, Input>,
			        MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, FirstName?>>>(
			static state => state.form,
			new MKeyPath<MState<FormInput.State<Input>, FormInput<MVOption<FirstName?>>>,
				MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, FirstName?>>>(
				static form => form.Value.dsf,
				new MKeyPath<MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, FirstName?>>,
					MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, FirstName?>>>(
					entry => entry.seg(firstName,
					                   (f,
					                    s) => s.fcg(f),
					                   static s => s.val,
					                   static (v,
					                           s) => s.zix7()
					                                 .fcg(v))))).map(
			static (a,
			        o) => new Input(a.Item1, o.LastName, o.BirthDate, o.EmergencyContact, o.UsesGesl, o.Addresses));
	}

	/// <summary>
	/// Same shape as updateFirstNameEntry, but for the last-name entry, and the updated entry is
	/// written back through o.dsh instead of a full constructor call.
	/// </summary>
	public static MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, LastName?>> updateLastNameEntry(
		LastName? lastNameOption)
	{
		// A missing last name becomes "" here, just as for the first name.
		var lastName = lastNameOption is var option && option.HasValue ? option.Value.Item : "";
		return new MKeyPath<MState<FormInput.State<Input>, Input>,
			        MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, LastName?>>>(
			static state => state.form,
			new MKeyPath<MState<FormInput.State<Input>, FormInput<MVOption<LastName?>>>,
				MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, LastName?>>>(
				static form => form.Value.dse,
				new MKeyPath<MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, LastName?>>,
					MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, LastName?>>>(
					entry => entry.seg(lastName,
					                   (f,
					                    s) => s.fcg(f),
					                   static s => s.val,
					                   static (v,
					                           s) => s.zir1()
					                                 .fcg(v))))).map(
			static (a,
			        o) => o.dsh(a.Item1));
	}

	/// <summary>
	/// The birth-date entry holds the option itself, so the value reaches seg without string
	/// conversion and null stays null; the result is written back through dsl.
	/// </summary>
	public static MState<FormInput.State<Input>,
		FormValueEntry<BirthDate?, RequiredError, BirthDate?>> updateBirthDateEntry(BirthDate? birthDateOption) =>
		new MKeyPath<MState<FormInput.State<Input>, Input>,
			MState<FormInput.State<Input>, FormValueEntry<BirthDate?, RequiredError, BirthDate?>>>(
			static state => state.form,
			new MKeyPath<MState<FormInput.State<Input>, FormInput<MVOption<BirthDate?>>>,
				MState<FormInput.State<Input>, FormValueEntry<BirthDate?, RequiredError, BirthDate?>>>(
				static form => form.Value.dsi,
				new MKeyPath<MState<FormInput.State<Input>, FormValueEntry<BirthDate?, RequiredError, BirthDate?>>,
					MState<FormInput.State<Input>, FormValueEntry<BirthDate?, RequiredError, BirthDate?>>>(
					entry => entry.seg(birthDateOption,
					                   (f,
					                    s) => s.fch(f),
					                   static s => s.val,
					                   static (v,
					                           s) => s.zi10()
					                                  .fch(v))))).map(
				static (a,
				        o) => o.dsl(a.Item1));

	/// <summary>
	/// Like the name updates, but this entry reports FormatError rather than RequiredError, and the
	/// result is written back with dso.
	/// </summary>
	public static MState<FormInput.State<Input>,
			FormValueEntry<string, FormatError, EmergencyContact?>>
		updateEmergencyContactEntry(EmergencyContact? emergencyContactOption)
	{
		// A missing contact becomes an empty string before it reaches the entry.
		var emergencyContact = emergencyContactOption is var option &&
		                       option.HasValue
			                       ? option.Value.Item
			                       : "";
		return new MKeyPath<MState<FormInput.State<Input>, Input>,
			        MState<FormInput.State<Input>, FormValueEntry<string, FormatError, EmergencyContact?>>>(
			static state => state.form,
			new MKeyPath<MState<FormInput.State<Input>, FormInput<MVOption<EmergencyContact?>>>,
				MState<FormInput.State<Input>, FormValueEntry<string, FormatError, EmergencyContact?>>>(
				static form => form.Value.dsp,
				new MKeyPath<MState<FormInput.State<Input>, FormValueEntry<string, FormatError, EmergencyContact?>>,
					MState<FormInput.State<Input>, FormValueEntry<string, FormatError, EmergencyContact?>>>(
					entry => entry.seg(emergencyContact,
					                   (f,
					                    s) => s.fci(f),
					                   static s => s.val,
					                   static (v,
					                           s) => s.zi14()
					                                  .fci(v))))).map(
			static (a,
			        o) => o.dso(a.Item1));
	}

	public static FSharpList<UsesGesl> usesGeslOptions => Input.dsb;
	public static FSharpList<UsesGesl?> usesGeslChoiceOptions => Input.dsc;
	/// <summary>
	/// eei is the list handed to FormChoiceEntryModule.set in updateUsesGeslEntry.
	/// </summary>
	public static FSharpList<Identified<UsesGesl?, Unit>> eei => Input.dsd;

	/// <summary>
	/// This is a choice entry rather than a text entry: the option and the eei list go to
	/// FormChoiceEntryModule.set, and the resulting entry is written back through dsk.
	/// </summary>
	public static MState<FormInput.State<Input>, FormChoiceEntry<UsesGesl?, Unit, RequiredError, UsesGesl?>>
		updateUsesGeslEntry(UsesGesl? usesGeslOption) =>
		new MKeyPath<MState<FormInput.State<Input>, Input>,
			MState<FormInput.State<Input>, FormChoiceEntry<UsesGesl?, Unit, RequiredError, UsesGesl?>>>(
			static state => state.form,
			new MKeyPath<MState<FormInput.State<Input>, FormInput<MVOption<UsesGesl?>>>,
				MState<FormInput.State<Input>, FormChoiceEntry<UsesGesl?, Unit, RequiredError, UsesGesl?>>>(
				static input => input.Value.dsj,
				new MKeyPath<MState<FormInput.State<Input>, FormChoiceEntry<UsesGesl?, Unit, RequiredError, UsesGesl?>>,
					MState<FormInput.State<Input>, FormChoiceEntry<UsesGesl?, Unit, RequiredError, UsesGesl?>>>(
					entry => FormChoiceEntryModule.set(usesGeslOption,
					                                   eei,
					                                   entry)))).map(
			static (a,
			        o) => o.dsk(a.Item1));

	/// <summary>
	/// The address step runs AddressInputModule.update. The first map function keeps the five
	/// fields ix4 to ix8 and replaces the addresses with Item1. The second makes Item2, the list of
	/// identified address views, the step's result.
	/// </summary>
	public static MState<FormInput.State<Input>,
		          FSharpList<Identified<AddressKey, AddressFormView?>>> updateAddresses(
		FSharpMap<AddressKey, AddressValue<GeorgianAddress>> addresses) =>
		AddressInputModule.update(addresses).map(static (a,
		                                                 o) => new Input(o.ix4, o.ix5, o.ix6, o.ix7, o.ix8, a.Item1),
		                                         static (a,
		                                                 _) => a.Item2);

	/// <summary>
	/// Each scalar field becomes Modify only when Equals finds it different from the value in
	/// view.cvu; otherwise it is LeaveUnmodified. For example, a first name equal to the stored one
	/// is left unmodified, while null against a stored non-null value becomes Modify(null).
	/// Addresses are kept only when IdItem differs from the current address that view.cvf finds by
	/// Id. When Find yields null, the comparison is against null, so a non-null address with an
	/// unknown Id is sent. Unchanged addresses are dropped from the list entirely.
	/// </summary>
	public static UpdateMobileUserCommandRequest commandRequest(OkView                                                     view,
	                                                            FirstName?                                                 firstName,
	                                                            LastName?                                                  lastName,
	                                                            BirthDate?                                                 birthDate,
	                                                            EmergencyContact?                                          emergencyContact,
	                                                            UsesGesl?                                                  usesGesl,
	                                                            IEnumerable<Identified<AddressKey, Address<GeorgianAddress>?>> address) =>
		new(!Equals(firstName, view.cvu.FirstName) ? UpdateMethod<FirstName?>.NewModify(firstName) : UpdateMethod<FirstName?>.LeaveUnmodified,
		    !Equals(lastName, view.cvu.LastName) ? UpdateMethod<LastName?>.NewModify(lastName) : UpdateMethod<LastName?>.LeaveUnmodified,
		    !Equals(birthDate, view.cvu.BirthDate) ? UpdateMethod<BirthDate?>.NewModify(birthDate) : UpdateMethod<BirthDate?>.LeaveUnmodified,
		    !Equals(emergencyContact, view.cvu.EmergencyContact) ? UpdateMethod<EmergencyContact?>.NewModify(emergencyContact) : UpdateMethod<EmergencyContact?>.LeaveUnmodified,
		    !Equals(usesGesl, view.cvu.UsesGesl) ? UpdateMethod<UsesGesl?>.NewModify(usesGesl) : UpdateMethod<UsesGesl?>.LeaveUnmodified,
		    ListModule.OfSeq(address.Where(addr => !Equals(addr
		                                                   .IdItem,
		                                                   view.cvf
		                                                       .CurrentAddresses()
		                                                       .Find(addr
			                                                       .Id)
		                                                       ?.Item))));
}
