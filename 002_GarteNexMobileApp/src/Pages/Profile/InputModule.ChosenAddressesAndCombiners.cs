/*
 * Lazily yields, for each address entry in a source sequence, the chooser's result when it is
 * present, and skips the entries where it is absent. The file also holds small functions for the
 * profile form state. One tests whether an address form entry has a value. Another folds external
 * input into the current input. Two more run a pair of state steps in order and pair their
 * results, so the state left by one step feeds the next. CombineBirthDate keeps the two steps
 * whose result nests the emergency contact, uses-GESL and address results.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core.CompilerServices;
using AddressEntry = GarteNex.Platform.Domain.Identified<GarteNex.Shared.MobileUser.AddressKey, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.Address<GarteNex.Shared.GeorgianAddress>>>;
using AddressFormEntry = GarteNex.Platform.Domain.Identified<GarteNex.Shared.MobileUser.AddressKey, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Pages.Profile.AddressFormView>>;
using BirthDateValueEntry = GarteNex.Platform.Mvu.FormValueEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.BirthDate>, GarteNex.Mobile.App.Pages.Profile.RequiredError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.BirthDate>>;
using EmergencyContactValueEntry = GarteNex.Platform.Mvu.FormValueEntry<string, GarteNex.Mobile.App.Pages.Profile.FormatError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.EmergencyContact>>;
using State = GarteNex.Platform.Mvu.FormInput.State<GarteNex.Mobile.App.Pages.Profile.Input>;
using UsesGeslEntry = GarteNex.Platform.Mvu.FormChoiceEntry<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.UsesGesl>, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Pages.Profile.RequiredError, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.P.MobileUser.UsesGesl>>;

namespace GarteNex.Mobile.App.Pages.Profile;

public static partial class InputModule
{
    internal sealed partial class ChosenAddresses : GeneratedSequenceBase<AddressEntry>
    {
        /// <summary>
        /// pc encodes progress: 0 not started, 1 looping over the source, 2 paused after yielding
        /// an item, 3 finished.
        /// </summary>
        public ChosenAddresses(
            FSharpFunc<AddressEntry, FSharpValueOption<AddressEntry>> chooser,
            IEnumerable<AddressEntry> sequence,
            IEnumerator<AddressEntry> @enum,
            int pc,
            AddressEntry current)
        {
            this.chooser = chooser;
            this.sequence = sequence;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 when an item has been placed in current and 0 at the end; the next argument is
        /// never assigned.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<AddressEntry> next)
        {
            // Once finished, further calls keep returning 0 with current cleared.
            if (pc == 3)
            {
                current = default;
                return 0;
            }

            // If pc is 1 here, an earlier call stopped mid-loop, so the code goes straight to
            // finishing instead of looping again.
            if (pc != 1)
            {
                if (pc != 2)
                {
                    // The enumerator is only opened on the first call, so resuming from pc 2
                    // continues where the last yielded item left off.
                    @enum = sequence.GetEnumerator();
                    pc = 1;
                }

                while (@enum.MoveNext())
                {
                    // For example, a source of entries A, B and C whose chooser gives absent,
                    // present, absent yields only B's chosen value, then ends after C.
                    var chosen = chooser.Invoke(@enum.Current);
                    if (chosen.IsSome)
                    {
                        pc = 2;
                        current = chosen.Value;
                        return 1;
                    }
                }
            }

            // When the source is exhausted, the enumerator is disposed and dropped, so a later
            // Close has nothing left to release.
            pc = 3;
            @enum?.Dispose();
            @enum = null;
            current = default;
            return 0;
        }

        /// <summary>
        /// Releases the source enumerator if enumeration was started but not finished.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (pc != 3)
            {
                try
                {
                    if (pc != 0)
                    {
                        // pc is set to 3 before Dispose, so the loop ends even when Dispose
                        // throws.
                        pc = 3;
                        @enum?.Dispose();
                    }
                    pc = 3;
                    current = default;
                }
                catch (Exception e)
                {
                    // A non-Exception throw wrapped by the runtime is unwrapped before being
                    // rethrown after the loop.
                    error = e is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : e;
                }
            }

            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True only between the first step and the finish, which is when an open enumerator may
        /// need disposing.
        /// </summary>
        public override bool CheckClose => pc != 0 && pc != 3;

        public override AddressEntry LastGenerated => current;

        /// <summary>
        /// Each new enumeration starts from pc 0 with no enumerator, re-reading the source with the
        /// same chooser.
        /// </summary>
        public override IEnumerator<AddressEntry> GetFreshEnumerator() =>
            new ChosenAddresses(chooser, sequence, null, 0, default);
    }

    [Serializable]
    internal sealed class HasAddressForm : FSharpFunc<AddressFormEntry, bool>
    {
        internal HasAddressForm()
        {
        }

        /// <summary>
        /// True when the entry holds a form view, whatever its key.
        /// </summary>
        public override bool Invoke(AddressFormEntry identified) => identified.Value.IsSome;

        internal static readonly HasAddressForm Instance = new HasAddressForm();
    }

    [Serializable]
    internal sealed partial class MergeInput : OptimizedClosures.FSharpFunc<Input, Input, Input>
    {
        internal MergeInput()
        {
        }

        /// <summary>
        /// This function holds no data, so one shared instance serves every caller.
        /// </summary>
        internal static readonly MergeInput Instance = new MergeInput();
    }

    [Serializable]
    internal sealed class ApplyExternalInput : FSharpFunc<State, (Unit, State)>
    {
        public Input externalInput;

        internal ApplyExternalInput(Input externalInput)
        {
            this.externalInput = externalInput;
        }

        public override (Unit, State) Invoke(State state)
        {
            // Folding over a one-item list applies the merge exactly once, so the result is
            // MergeInput applied to the current input and then the external input.
            var merged = ListModule.Fold<Input, Input>(
                MergeInput.Instance,
                state.Input,
                FSharpList<Input>.Cons(externalInput, FSharpList<Input>.Empty));
            // The unit result is null, and the state is rebuilt around the merged input.
            return (null, new State(merged));
        }
    }

    [Serializable]
    internal sealed class CombineUsesGeslWithAddresses
        : FSharpFunc<State, ((UsesGeslEntry, FSharpList<AddressFormEntry>), State)>
    {
        public MState<State, UsesGeslEntry> ma;
        public MState<State, FSharpList<AddressFormEntry>> mb;

        internal CombineUsesGeslWithAddresses(
            MState<State, UsesGeslEntry> ma,
            MState<State, FSharpList<AddressFormEntry>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }

        public override ((UsesGeslEntry, FSharpList<AddressFormEntry>), State) Invoke(State s)
        {
            // Order matters: the second step receives the state left by the first, not the
            // original s.
            var (usesGesl, afterUsesGesl) = ma.State.Invoke(s);
            var (addresses, afterAddresses) = mb.State.Invoke(afterUsesGesl);
            return ((usesGesl, addresses), afterAddresses);
        }
    }

    [Serializable]
    internal sealed class CombineEmergencyContact
        : FSharpFunc<State, ((EmergencyContactValueEntry, (UsesGeslEntry, FSharpList<AddressFormEntry>)), State)>
    {
        public MState<State, EmergencyContactValueEntry> ma;
        public MState<State, (UsesGeslEntry, FSharpList<AddressFormEntry>)> mb;

        internal CombineEmergencyContact(
            MState<State, EmergencyContactValueEntry> ma,
            MState<State, (UsesGeslEntry, FSharpList<AddressFormEntry>)> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }

        public override ((EmergencyContactValueEntry, (UsesGeslEntry, FSharpList<AddressFormEntry>)), State) Invoke(State s)
        {
            // The emergency contact step runs first, and the combined uses-GESL and address step
            // sees its resulting state.
            var (emergencyContact, afterEmergencyContact) = ma.State.Invoke(s);
            var (rest, afterRest) = mb.State.Invoke(afterEmergencyContact);
            return ((emergencyContact, rest), afterRest);
        }
    }

    [Serializable]
    internal sealed partial class CombineBirthDate
        : FSharpFunc<State, ((BirthDateValueEntry, (EmergencyContactValueEntry, (UsesGeslEntry, FSharpList<AddressFormEntry>))), State)>
    {
        /// <summary>
        /// The result type nests the two earlier combiners' pairs, so a birth date can be paired
        /// with the rest of the form.
        /// </summary>
        public MState<State, BirthDateValueEntry> ma;
        public MState<State, (EmergencyContactValueEntry, (UsesGeslEntry, FSharpList<AddressFormEntry>))> mb;

        internal CombineBirthDate(
            MState<State, BirthDateValueEntry> ma,
            MState<State, (EmergencyContactValueEntry, (UsesGeslEntry, FSharpList<AddressFormEntry>))> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }
    }
}
