/*
 * Rebuilds a profile from its event history. initial supplies the empty State, and reducer folds
 * one event at a time into a new State without changing the one passed in;
 * areMandatoryFieldsFilled then checks the result. Addresses live in an F# map keyed by
 * AddressKey, each stored with a display order that the reducer assigns.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;

namespace GarteNex.P.MobileUser;

[CompilationMapping(SourceConstructFlags.Module)]
public static class State
{
    /// <summary>
    /// Every profile starts here: no field set and no address.
    /// </summary>
    public static State<Address> initial<Address>() =>
        new State<Address>(
            FSharpValueOption<FirstName>.ValueNone,
            FSharpValueOption<LastName>.ValueNone,
            FSharpValueOption<BirthDate>.ValueNone,
            FSharpValueOption<EmergencyContact>.ValueNone,
            FSharpValueOption<UsesGesl>.ValueNone,
            MapModule.Empty<AddressKey, AddressValue<Address>>());

    /// <summary>
    /// Applies one event: an Updated event sets its field, a Removed event clears it, and the
    /// others are copied. An updated address keeps its display order; a new one goes after the
    /// highest order held, or gets 0 when there is none.
    /// </summary>
    public static State<Address> reducer<Address>(State<Address> state, Event<Address> @event)
    {
        // Each case builds a fresh State that copies five of the six parts unchanged and alters
        // only the one the event names. Replaying the same events in the same order therefore
        // always gives the same state.
        switch (@event)
        {
            case Event<Address>.FirstNameUpdated e:
                // The value from the event replaces any earlier first name outright.
                return new State<Address>(FSharpValueOption<FirstName>.NewValueSome(e.Item.Value), state.LastName, state.BirthDate, state.EmergencyContact, state.UsesGesl, state.Addresses);
            case Event<Address>.FirstNameRemoved:
                return new State<Address>(FSharpValueOption<FirstName>.ValueNone, state.LastName, state.BirthDate, state.EmergencyContact, state.UsesGesl, state.Addresses);
            case Event<Address>.LastNameUpdated e:
                return new State<Address>(state.FirstName, FSharpValueOption<LastName>.NewValueSome(e.Item.Value), state.BirthDate, state.EmergencyContact, state.UsesGesl, state.Addresses);
            case Event<Address>.LastNameRemoved:
                return new State<Address>(state.FirstName, FSharpValueOption<LastName>.ValueNone, state.BirthDate, state.EmergencyContact, state.UsesGesl, state.Addresses);
            case Event<Address>.BirthDateUpdated e:
                return new State<Address>(state.FirstName, state.LastName, FSharpValueOption<BirthDate>.NewValueSome(e.Item.Value), state.EmergencyContact, state.UsesGesl, state.Addresses);
            case Event<Address>.BirthDateRemoved:
                return new State<Address>(state.FirstName, state.LastName, FSharpValueOption<BirthDate>.ValueNone, state.EmergencyContact, state.UsesGesl, state.Addresses);
            case Event<Address>.EmergencyContactUpdated e:
                return new State<Address>(state.FirstName, state.LastName, state.BirthDate, FSharpValueOption<EmergencyContact>.NewValueSome(e.Item.Value), state.UsesGesl, state.Addresses);
            case Event<Address>.EmergencyContactRemoved:
                return new State<Address>(state.FirstName, state.LastName, state.BirthDate, FSharpValueOption<EmergencyContact>.ValueNone, state.UsesGesl, state.Addresses);
            case Event<Address>.UsesGeslUpdated e:
                return new State<Address>(state.FirstName, state.LastName, state.BirthDate, state.EmergencyContact, FSharpValueOption<UsesGesl>.NewValueSome(e.Item.Value), state.Addresses);
            case Event<Address>.UsesGeslRemoved:
                return new State<Address>(state.FirstName, state.LastName, state.BirthDate, state.EmergencyContact, FSharpValueOption<UsesGesl>.ValueNone, state.Addresses);
            case Event<Address>.AddressUpdated e:
            {
                int order;
                // Looks the key up in the current map to tell an edit from a new address.
                if (state.Addresses.TryGetValue(e.Item.Key, out var existing))
                {
                    order = existing.Order;
                }
                else
                {
                    // Starting below zero makes an empty map yield order 0. With orders 0 and 3
                    // held, the scan ends at 3 and a new address gets 4.
                    order = -1;
                    // Scans every stored address, since the map is ordered by key, not by display
                    // order.
                    foreach (var pair in state.Addresses)
                    {
                        order = Math.Max(order, pair.Value.Order);
                    }
                    order += 1;
                }
                // Map add replaces the entry for an existing key, so an updated address is never
                // duplicated; its new value is stored with the order chosen above.
                return new State<Address>(state.FirstName, state.LastName, state.BirthDate, state.EmergencyContact, state.UsesGesl, MapModule.Add(e.Item.Key, new AddressValue<Address>(e.Item.Value, order), state.Addresses));
            }
            // Every event not matched above is treated as AddressRemoved; the cast throws for any
            // other kind.
            default:
            {
                var removed = (Event<Address>.AddressRemoved)@event;
                // Removing an absent key leaves the map as it was. The remaining addresses keep
                // their orders, so gaps can appear: after order 4 is removed from 0, 3 and 4, the
                // next new address gets 4 again.
                return new State<Address>(state.FirstName, state.LastName, state.BirthDate, state.EmergencyContact, state.UsesGesl, MapModule.Remove(removed.Item.Key, state.Addresses));
            }
        }
    }

    /// <summary>
    /// True once the profile holds what the app asks for before it opens: first and last name,
    /// birth date, the GESL answer and at least one address. The emergency contact is optional.
    /// </summary>
    public static bool areMandatoryFieldsFilled<Address>(State<Address> state) =>
        state.FirstName.IsSome
        && state.LastName.IsSome
        && state.BirthDate.IsSome
        && state.UsesGesl.IsSome
        && !state.Addresses.IsEmpty;
}
