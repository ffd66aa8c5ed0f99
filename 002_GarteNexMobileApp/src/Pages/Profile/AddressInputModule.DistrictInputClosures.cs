/*
 * Implements the state-monad steps behind the district field of a Georgian address form, as F#
 * function objects over a FormInput state that holds a GeorgianAddressInput. Reader closures
 * return the current input and leave the state alone. Writer closures replace the state with one
 * built from a captured input, and keep-state closures pass it through unchanged.
 * ClearDistrictClosure reads the input and chooses either a no-op or a write, depending on how the
 * district value is nested. It then runs that choice through ResetSelectionClosure, so the caller
 * always receives a selection reset to ValueNone. The remaining closures tag option keys, compare
 * them with a selected key, and return fixed keys either after running a step or without running
 * one.
 */
using System;
using System.Collections.Generic;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.Platform.Domain;
using District = GarteNex.Shared.GeorgianAddressModule.District;
using AddressState = GarteNex.Platform.Mvu.FormInput.State<GarteNex.Mobile.App.Pages.Profile.GeorgianAddressInput>;
using Unit = Microsoft.FSharp.Core.Unit;
using DistrictValue = GarteNex.Platform.Domain.MVOption<Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Shared.GeorgianAddressModule.District>>;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile {
    public static partial class AddressInputModule {
        internal sealed partial class GetInputClosure : FSharpFunc<AddressState, (GeorgianAddressInput, AddressState)> {
            /// <summary>
            /// Returns the input as the result and hands back the same state object, so later steps
            /// continue from exactly this state.
            /// </summary>
            public override (GeorgianAddressInput, AddressState) Invoke(AddressState state) => (state.Input, state);
            internal static readonly GetInputClosure Instance = new GetInputClosure();
        }
        /// <summary>
        /// Write step: the state it receives is ignored completely, and a fresh state is built from
        /// the captured input; null stands for the F# unit result.
        /// </summary>
        [global::System.Serializable]internal sealed class PutInputClosure : FSharpFunc<AddressState, (Unit, AddressState)> {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public GeorgianAddressInput input;
            [global::System.Diagnostics.DebuggerNonUserCode]internal PutInputClosure(GeorgianAddressInput input) { this.input = input; }
            public override (Unit, AddressState) Invoke(AddressState s) => (null, new AddressState(input));
        }
        /// <summary>
        /// ClearDistrictClosure picks this step when the district value is present but its inner
        /// option is ValueNone; it returns the state unchanged.
        /// </summary>
        [global::System.Serializable]internal sealed class NoDistrictClosure : FSharpFunc<AddressState, (Unit, AddressState)> {
            [global::System.Diagnostics.DebuggerNonUserCode]internal NoDistrictClosure() { }
            public override (Unit, AddressState) Invoke(AddressState s) => (null, s);
            internal static readonly NoDistrictClosure Instance = new NoDistrictClosure();
        }
        /// <summary>
        /// ClearDistrictClosure picks this step when the outer option of the district value is
        /// none; it also returns the state unchanged.
        /// </summary>
        [global::System.Serializable]internal sealed class EmptyDistrictClosure : FSharpFunc<AddressState, (Unit, AddressState)> {
            [global::System.Diagnostics.DebuggerNonUserCode]internal EmptyDistrictClosure() { }
            public override (Unit, AddressState) Invoke(AddressState s) => (null, s);
            internal static readonly EmptyDistrictClosure Instance = new EmptyDistrictClosure();
        }
        /// <summary>
        /// Runs the wrapped update step, then pairs its resulting state with a reset selection: a
        /// one-element list holding ValueNone, plus ValueNone as the chosen key.
        /// </summary>
        [global::System.Serializable]internal sealed class ResetSelectionClosure : FSharpFunc<AddressState, ((FSharpList<FSharpValueOption<District>>, FSharpValueOption<District>), AddressState)> {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public MState<AddressState, Unit> ma;
            [global::System.Diagnostics.DebuggerNonUserCode]internal ResetSelectionClosure(MState<AddressState, Unit> ma) { this.ma = ma; }
            public override ((FSharpList<FSharpValueOption<District>>, FSharpValueOption<District>), AddressState) Invoke(AddressState s) {
                // The update has to run before the result is built so that the returned state
                // carries any cleared district; only the state half of its result is kept.
                var result = ma.State.Invoke(s);
                var nextState = result.Item2;
                _ = result.Item1;
                return ((FSharpList<FSharpValueOption<District>>.Cons(FSharpValueOption<District>.ValueNone, FSharpList<FSharpValueOption<District>>.Empty), FSharpValueOption<District>.ValueNone), nextState);
            }
        }
        /// <summary>
        /// Clears a concrete district from the input, whatever the branch, and reports the
        /// selection as reset; ma supplies the current input and the state to continue from.
        /// </summary>
        [global::System.Serializable]internal sealed class ClearDistrictClosure : FSharpFunc<AddressState, ((FSharpList<FSharpValueOption<District>>, FSharpValueOption<District>), AddressState)> {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public MState.Builder builder;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public MState<AddressState, GeorgianAddressInput> ma;
            [global::System.Diagnostics.DebuggerNonUserCode]internal ClearDistrictClosure(MState.Builder builder, MState<AddressState, GeorgianAddressInput> ma) { this.builder = builder; this.ma = ma; }
            public override ((FSharpList<FSharpValueOption<District>>, FSharpValueOption<District>), AddressState) Invoke(AddressState s) {
                var result = ma.State.Invoke(s);
                var nextState = result.Item2;
                var input = result.Item1;
                MState<AddressState, Unit> update;
                // district is a nested option. ValueNone at the outer level takes the first
                // branch. ValueSome(ValueNone) takes the second and keeps the state.
                // ValueSome(ValueSome d) takes the third and writes a cleared input.
                var district = input.DistrictInput.Input.Item;
                if (district.IsNone) {
                    update = new MState<AddressState, Unit>(EmptyDistrictClosure.Instance);
                } else if (district.Item.IsNone) {
                    update = new MState<AddressState, Unit>(NoDistrictClosure.Instance);
                } else {
                    // Only a concrete district is cleared. The region and the rest of the address are kept, and
                    // the district input is rebuilt with its flag argument set to ValueSome(true)
                    // and its value set to the monoid empty.
                    var clearedInput = new GeorgianAddressInput(input.RegionInput, new FormInput<DistrictValue>(MVOption<bool>.NewMVOption(FSharpValueOption<bool>.NewValueSome(true)), Monoid.Empty<DistrictValue>()), input.DetailsInput);
                    // Only the step is built here; the write happens later, when selection runs.
                    update = new MState<AddressState, Unit>(new PutInputClosure(clearedInput));
                }
                // Whichever branch was chosen, the caller gets ValueNone as the selection and a
                // one-element list of ValueNone; only the resulting state differs between
                // branches.
                var selection = new MState<AddressState, (FSharpList<FSharpValueOption<District>>, FSharpValueOption<District>)>(new ResetSelectionClosure(update));
                // Runs against nextState, the state after ma, so the write replaces the state that
                // the input was just read from.
                return selection.State.Invoke(nextState);
            }
        }
        /// <summary>
        /// Makes each district option its own key with a unit payload (null);
        /// SelectedOptionEqualsClosure compares entries of this shape.
        /// </summary>
        [global::System.Serializable]internal sealed class IdentifyOptionClosure : FSharpFunc<FSharpValueOption<District>, Identified<FSharpValueOption<District>, Unit>> {
            [global::System.Diagnostics.DebuggerNonUserCode]internal IdentifyOptionClosure() { }
            public override Identified<FSharpValueOption<District>, Unit> Invoke(FSharpValueOption<District> option) => new Identified<FSharpValueOption<District>, Unit>(option, null);
            internal static readonly IdentifyOptionClosure Instance = new IdentifyOptionClosure();
        }
        [global::System.Serializable]internal sealed class ReadInputClosure : FSharpFunc<AddressState, (GeorgianAddressInput, AddressState)> {
            [global::System.Diagnostics.DebuggerNonUserCode]internal ReadInputClosure() { }
            /// <summary>
            /// Works the same way as GetInputClosure: the input is the result and the state comes
            /// back unchanged.
            /// </summary>
            public override (GeorgianAddressInput, AddressState) Invoke(AddressState state) => (state.Input, state);
            internal static readonly ReadInputClosure Instance = new ReadInputClosure();
        }
        [global::System.Serializable]internal sealed class WriteInputClosure : FSharpFunc<AddressState, (Unit, AddressState)> {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public GeorgianAddressInput input;
            [global::System.Diagnostics.DebuggerNonUserCode]internal WriteInputClosure(GeorgianAddressInput input) { this.input = input; }
            /// <summary>
            /// Replaces the state with one built from the captured input, whatever state came in.
            /// </summary>
            public override (Unit, AddressState) Invoke(AddressState s) => (null, new AddressState(input));
        }
        [global::System.Serializable]internal sealed class KeepStateClosure : FSharpFunc<AddressState, (Unit, AddressState)> {
            [global::System.Diagnostics.DebuggerNonUserCode]internal KeepStateClosure() { }
            public override (Unit, AddressState) Invoke(AddressState s) => (null, s);
            /// <summary>
            /// Step with no effect: unit result, state passed straight through.
            /// </summary>
            internal static readonly KeepStateClosure Instance = new KeepStateClosure();
        }
        [global::System.Serializable]internal sealed class ReturnAfterClosure : FSharpFunc<AddressState, (FSharpValueOption<District>, AddressState)> {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpValueOption<District> value;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public MState<AddressState, Unit> ma;
            [global::System.Diagnostics.DebuggerNonUserCode]internal ReturnAfterClosure(FSharpValueOption<District> value, MState<AddressState, Unit> ma) { this.value = value; this.ma = ma; }
            /// <summary>
            /// Runs ma only for its effect on the state and returns the captured value instead of
            /// ma's result. For example, with value ValueNone and a write step as ma, the result is
            /// ValueNone paired with the written state.
            /// </summary>
            public override (FSharpValueOption<District>, AddressState) Invoke(AddressState s) { var result = ma.State.Invoke(s); return (value, result.Item2); }
        }
        [global::System.Serializable]internal sealed class ReturnInitialKeyClosure : FSharpFunc<AddressState, (FSharpValueOption<District>, AddressState)> {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpValueOption<District> initiallySelectedOptionKey;
            [global::System.Diagnostics.DebuggerNonUserCode]internal ReturnInitialKeyClosure(FSharpValueOption<District> initiallySelectedOptionKey) { this.initiallySelectedOptionKey = initiallySelectedOptionKey; }
            /// <summary>
            /// Returns the key fixed at construction without running any step; the state passes
            /// through untouched.
            /// </summary>
            public override (FSharpValueOption<District>, AddressState) Invoke(AddressState s) => (initiallySelectedOptionKey, s);
        }
        [global::System.Serializable]internal sealed class SelectedOptionEqualsClosure : OptimizedClosures.FSharpFunc<FSharpValueOption<District>, Identified<FSharpValueOption<District>, Unit>, bool> {
            [global::System.Diagnostics.DebuggerNonUserCode]internal SelectedOptionEqualsClosure() { }
            /// <summary>
            /// Two-argument closure: true when the entry's key equals the selected key under the
            /// default equality comparer. ValueNone matches only ValueNone, and ValueSome keys
            /// match by District equality.
            /// </summary>
            public override bool Invoke(FSharpValueOption<District> selectedOptionKey, Identified<FSharpValueOption<District>, Unit> identifiedOption) {
                var key = identifiedOption.Key;
                return global::System.Collections.Generic.EqualityComparer<FSharpValueOption<District>>.Default.Equals(key, selectedOptionKey);
            }
            internal static readonly SelectedOptionEqualsClosure Instance = new SelectedOptionEqualsClosure();
        }
        [global::System.Serializable]internal sealed partial class DistrictChoiceClosure : FSharpFunc<AddressState, (FormChoiceEntry<FSharpValueOption<District>, Unit, RequiredError, District>, AddressState)> {
            /// <summary>
            /// Candidate entries, each keyed by a district option.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpList<Identified<FSharpValueOption<District>, Unit>> options;
            /// <summary>
            /// The district form input held alongside the options.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public FormInput<DistrictValue> formInput;
            /// <summary>
            /// Step that yields a district option together with the state to continue from.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]public MState<AddressState, FSharpValueOption<District>> ma;
            [global::System.Diagnostics.DebuggerNonUserCode]internal DistrictChoiceClosure(FSharpList<Identified<FSharpValueOption<District>, Unit>> options, FormInput<DistrictValue> formInput, MState<AddressState, FSharpValueOption<District>> ma) { this.options = options;this.formInput = formInput; this.ma = ma;}
        }
}
}
