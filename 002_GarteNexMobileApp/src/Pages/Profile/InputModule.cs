/*
 * Builds the profile form's update step as one state computation over the form's input state,
 * FormInput.State<Input>. The external input and the entries of the current view's cvu (first
 * name, last name, birth date, emergency contact, GESL use and addresses) each get their own
 * updater. The updaters are merged into a single source, and the merged result is turned into the
 * form view.
 */
namespace GarteNex.Mobile.App.Pages.Profile;

using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using static GarteNex.Shared.MobileUser;
using static GarteNex.Mobile.App.Pages.Profile.AddressInputModule;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static System.Array;
using FormState = GarteNex.Platform.Mvu.FormInput.State<Input>;
using FirstNameEntry = GarteNex.Platform.Mvu.FormValueEntry<string, RequiredError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.FirstName>>;
using LastNameEntry = GarteNex.Platform.Mvu.FormValueEntry<string, RequiredError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.LastName>>;
using BirthDateEntry = GarteNex.Platform.Mvu.FormValueEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.BirthDate>, RequiredError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.BirthDate>>;
using EmergencyContactEntry = GarteNex.Platform.Mvu.FormValueEntry<string, FormatError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.EmergencyContact>>;
using UsesGeslEntry = GarteNex.Platform.Mvu.FormChoiceEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.UsesGesl>, Microsoft.FSharp.Core.Unit, RequiredError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.UsesGesl>>;
using AddressEntries = Microsoft.FSharp.Collections.FSharpList<GarteNex.Platform.Domain.Identified<GarteNex.Shared.MobileUser.AddressKey, Microsoft.FSharp.Core.FSharpValueOption<AddressFormView>>>;

public static partial class InputModule {    
    /// <summary>
    /// Returns a computation to be run against the form state, not a finished view. Callers pass
    /// the current OkView, whose cvu supplies each entry, and the Input to store.
    /// </summary>
    public static MState<FormState, FormView> update(OkView view, Input externalInput) {
        // The shared MState builder. Its MergeSources combines two stateful sources into one that
        // yields both results.
        var mstate = MStateBuilder.mstate;
        // The calls are nested to the right, so the result is a nested pair of the form (unit,
        // (first name, (last name, (birth date, (emergency contact, (GESL use, addresses)))))).
        // BuildFormView reads that shape.
        var entries =
            mstate.MergeSources(setExternalInputMState(externalInput),
            mstate.MergeSources(updateFirstNameEntry(view.cvu.FirstName),
            mstate.MergeSources(updateLastNameEntry(view.cvu.LastName),
            mstate.MergeSources(updateBirthDateEntry(view.cvu.BirthDate),
            mstate.MergeSources(updateEmergencyContactEntry(view.cvu.EmergencyContact),
            mstate.MergeSources(updateUsesGeslEntry(view.cvu.UsesGesl),
                                updateAddresses(view.cvu.Addresses)))))));
        // setExternalInputMState yields Unit; BuildFormView drops it and makes the form view of
        // the nested entry tuple.
        return new MState<FormState, FormView>(new BuildFormView(view, entries));
    }
}
