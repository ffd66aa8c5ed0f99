/*
 * Threads the profile form's input state through a chain of stateful steps and gathers each step's
 * result into one nested tuple. BindFirstNameEntry and BindUnitEntry each run one step on the
 * incoming state, pass the state that step returns to a second step, and return the paired values
 * with the second step's final state. Each bind puts one element in front of the tuple the second
 * step returns, so the shape grows as (head, (next, (...))). BuildFormView holds an OkView
 * together with a step whose result type matches BindUnitEntry's output: a Unit followed by the
 * first name, last name, birth date, emergency contact, UsesGesl choice and address list entries.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.P.MobileUser;


namespace GarteNex.Mobile.App.Pages.Profile
{
    public static partial class InputModule
    {
        internal sealed partial class BindFirstNameEntry : FSharpFunc<GarteNex.Platform.Mvu.FormInput.State<Input>, ValueTuple<ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>, ValueTuple<FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>, ValueTuple<FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>, ValueTuple<FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit, RequiredError, FSharpValueOption<UsesGesl>>, FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<AddressFormView>>>>>>>>, GarteNex.Platform.Mvu.FormInput.State<Input>>>
        {
            /// <summary>
            /// The result is ((firstNameEntry, rest), finalState), where rest is (lastName,
            /// (birthDate, (emergencyContact, (usesGeslChoice, addressList)))). For example, from
            /// state s0, ma gives (e1, s1) and mb run on s1 gives (rest, s2), so the result is
            /// ((e1, rest), s2); s0 and s1 are not returned.
            /// </summary>
            public override
                ValueTuple<ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>,
                    ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>,
                        ValueTuple<
                            FormValueEntry<FSharpValueOption<BirthDate>, RequiredError,
                                FSharpValueOption<BirthDate>>,
                            ValueTuple<FormValueEntry<string, FormatError,
                                FSharpValueOption<EmergencyContact>>, ValueTuple<
                                FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit,
                                    RequiredError, FSharpValueOption<UsesGesl>>,
                                FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey,
                                    FSharpValueOption<AddressFormView>>>>>>>>, GarteNex.Platform.Mvu.FormInput.State<Input>>
                Invoke(GarteNex.Platform.Mvu.FormInput.State<Input> s)
            {
                // Runs the first-name step against the incoming state; it yields a pair of its
                // entry and the state as that step leaves it.
                var firstResult = ma.State.Invoke(s);

                // Only this returned state goes forward. Passing the original s to mb instead
                // would drop whatever ma wrote into the state.
                var nextState = firstResult.Item2;

                var firstEntry = firstResult.Item1;

                // mb must run after ma so the remaining entries see the state ma produced. The
                // state mb returns is the one handed back to the caller.
                var restResult = mb.State.Invoke(nextState);

                // The first-name entry is placed in front of mb's tuple, making a six-element
                // nested value, and it is paired with mb's final state.
                return new ValueTuple<
                    ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>,
                        ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>,
                            ValueTuple<
                                FormValueEntry<FSharpValueOption<BirthDate>, RequiredError,
                                    FSharpValueOption<BirthDate>>,
                                ValueTuple<
                                    FormValueEntry<string, FormatError,
                                        FSharpValueOption<EmergencyContact>>,
                                    ValueTuple<FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit,
                                        RequiredError, FSharpValueOption<UsesGesl>>,
                                        FSharpList<Identified<
                                            GarteNex.Shared.MobileUser.AddressKey,
                                            FSharpValueOption<AddressFormView>>>>>>>>,
                    GarteNex.Platform.Mvu.FormInput.State<Input>>(
                    new ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>, ValueTuple<
                        FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>,
                        ValueTuple<
                            FormValueEntry<FSharpValueOption<BirthDate>, RequiredError,
                                FSharpValueOption<BirthDate>>,
                            ValueTuple<FormValueEntry<string, FormatError,
                                    FSharpValueOption<EmergencyContact>>,
                                ValueTuple<
                                    FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit,
                                        RequiredError, FSharpValueOption<UsesGesl>>,
                                    FSharpList<Identified<
                                        GarteNex.Shared.MobileUser.AddressKey,
                                        FSharpValueOption<AddressFormView>>>>>>>>(firstEntry, restResult.Item1), restResult.Item2);
            }
        }

        /// <summary>
        /// This is a bind whose first step yields only Unit, so that step matters only for how it
        /// changes the state. Its output has the same shape as the result type of BuildFormView's
        /// step: Unit, then the six entries.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitEntry : FSharpFunc<GarteNex.Platform.Mvu.FormInput.State<Input>, ValueTuple<ValueTuple<Unit, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>, ValueTuple<FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>, ValueTuple<FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>, ValueTuple<FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit, RequiredError, FSharpValueOption<UsesGesl>>, FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<AddressFormView>>>>>>>>>, GarteNex.Platform.Mvu.FormInput.State<Input>>>
        {
            /// <summary>
            /// This step runs first on the incoming state. Its Unit value is discarded, and only
            /// the state it returns is used.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public MState<GarteNex.Platform.Mvu.FormInput.State<Input>, Unit> ma;
            /// <summary>
            /// This step produces the six nested entries, from first name through the address list.
            /// It runs on the state left by ma, never on the original input.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public MState<GarteNex.Platform.Mvu.FormInput.State<Input>, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>, ValueTuple<FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>, ValueTuple<FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>, ValueTuple<FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit, RequiredError, FSharpValueOption<UsesGesl>>, FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<AddressFormView>>>>>>>>> mb;

            /// <summary>
            /// The constructor stores both steps as given, and Invoke later runs them in the order
            /// ma then mb.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindUnitEntry(MState<GarteNex.Platform.Mvu.FormInput.State<Input>, Unit> ma, MState<GarteNex.Platform.Mvu.FormInput.State<Input>, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>, ValueTuple<FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>, ValueTuple<FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>, ValueTuple<FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit, RequiredError, FSharpValueOption<UsesGesl>>, FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<AddressFormView>>>>>>>>> mb)
            {
                // Both fields are public, so code that can reach an instance can replace either
                // step before Invoke runs.
                this.ma = ma;

                this.mb = mb;

            }

            /// <summary>
            /// The result is ((unit, entries), finalState). From s0, ma gives (_, s1) and mb on s1
            /// gives (entries, s2), so the result is ((null, entries), s2).
            /// </summary>
            public override
                ValueTuple<ValueTuple<Unit,
                    ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>,
                        ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>,
                            ValueTuple<
                                FormValueEntry<FSharpValueOption<BirthDate>, RequiredError,
                                    FSharpValueOption<BirthDate>>,
                                ValueTuple<FormValueEntry<string, FormatError,
                                    FSharpValueOption<EmergencyContact>>, ValueTuple<
                                    FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit,
                                        RequiredError, FSharpValueOption<UsesGesl>>,
                                    FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey,
                                        FSharpValueOption<AddressFormView>>>>>>>>>,
                    GarteNex.Platform.Mvu.FormInput.State<Input>> Invoke(
                        GarteNex.Platform.Mvu.FormInput.State<Input> s)
            {
                // Runs the Unit step first so that its change to the state is in place before any
                // entry is read.
                var unitResult = ma.State.Invoke(s);

                // Only the threaded state comes out of the first step; the value beside it carries
                // nothing.
                var nextState = unitResult.Item2;

                // The Unit result is read and discarded on purpose; nothing later depends on it.
                _ = unitResult.Item1;

                // The entry tuple is computed from the state after the Unit step, and its returned
                // state becomes the final state.
                var restResult = mb.State.Invoke(nextState);

                // null is the runtime value of F# unit, so the first slot stays a valid Unit while
                // the entries from mb fill the rest. The state returned is mb's, not the one from
                // ma.
                return new ValueTuple<
                    ValueTuple<Unit, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>,
                        ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>,
                            ValueTuple<
                                FormValueEntry<FSharpValueOption<BirthDate>, RequiredError,
                                    FSharpValueOption<BirthDate>>,
                                ValueTuple<
                                    FormValueEntry<string, FormatError,
                                        FSharpValueOption<EmergencyContact>>,
                                    ValueTuple<FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit,
                                        RequiredError, FSharpValueOption<UsesGesl>>,
                                        FSharpList<
                                            Identified<GarteNex.Shared.MobileUser.AddressKey,
                                                FSharpValueOption<AddressFormView>>
                                        >>>>>>>, GarteNex.Platform.Mvu.FormInput.State<Input>>(
                    new ValueTuple<Unit,
                        ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>,
                            ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>,
                                ValueTuple<
                                    FormValueEntry<FSharpValueOption<BirthDate>, RequiredError,
                                        FSharpValueOption<BirthDate>>,
                                    ValueTuple<FormValueEntry<string, FormatError,
                                            FSharpValueOption<EmergencyContact>>,
                                        ValueTuple<
                                            FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit, RequiredError,
                                                FSharpValueOption<UsesGesl>>,
                                            FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey,
                                                FSharpValueOption<AddressFormView>>>>>>>>>(null, restResult.Item1),
                    restResult.Item2);
            }
        }

        [Serializable]
        internal sealed partial class BuildFormView : FSharpFunc<
            GarteNex.Platform.Mvu.FormInput.State<Input>,
            ValueTuple<FormView, GarteNex.Platform.Mvu.FormInput.State<Input>
            >>
        {
            /// <summary>
            /// The OkView is stored next to the step. Nothing in this class changes it after
            /// construction.
            /// </summary>
            public OkView view;

            /// <summary>
            /// This step's result starts with Unit and is followed by the six entries, the same
            /// shape BindUnitEntry returns, so a BindUnitEntry output fits here.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public MState<GarteNex.Platform.Mvu.FormInput.State<Input>, ValueTuple<Unit, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>, ValueTuple<FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>, ValueTuple<FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>, ValueTuple<FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit, RequiredError, FSharpValueOption<UsesGesl>>, FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<AddressFormView>>>>>>>>>> ma;

            /// <summary>
            /// The constructor only stores its arguments and runs no step, so no state is read or
            /// changed at construction.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal BuildFormView(OkView view, MState<GarteNex.Platform.Mvu.FormInput.State<Input>, ValueTuple<Unit, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<FirstName>>, ValueTuple<FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>, ValueTuple<FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>, ValueTuple<FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>, ValueTuple<FormChoiceEntry<FSharpValueOption<UsesGesl>, Unit, RequiredError, FSharpValueOption<UsesGesl>>, FSharpList<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<AddressFormView>>>>>>>>>> ma)
            {
                // The view is kept exactly as passed in, with no copy or check.
                this.view = view;

                // The stateful step is stored here and is not run during construction.
                this.ma = ma;

            }
        }
    }
}
