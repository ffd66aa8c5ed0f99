/*
 * Builds state-monad steps that turn a form's optional choice input into a FormChoiceEntry, which
 * holds the options split around the selected one plus a validation result. Each step reads the
 * wrapped TState from FormInput.State and pulls the choice input out through inputGetter. It picks
 * a key: the input's value, run through mapping in one variant, or the initial key when the input
 * is empty. It then splits the options at the first one whose Key equals that key. Picking the
 * initial key resets the input through inputSetter, and validation errors stay blanked unless the
 * input's transience is explicitly false. TrySplitAtFirstMatch is a list walk that yields such a
 * prefix, match and remainder.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
namespace GarteNex.Platform.Mvu
{
    public static partial class FormChoiceEntry
    {
        /// <summary>
        /// Runs as a state step over FormInput.State&lt;TState&gt;, and mapping turns the raw input
        /// value into a TMapping key that is compared with each option's Key. Example: options
        /// keyed 1, 2 and 3 with initial key 1 and an input whose mapped value is 2 give the split
        /// ([opt1], opt2, [opt3]), run validator(2) and leave state as is. A mapped value of 1
        /// gives ([], opt1, [opt2; opt3]) and resets the input to empty.
        /// </summary>
        public static MState<FormInput.State<TState>, FormChoiceEntry<TMapping, TIdentifier, TInputNotation, TErrors>> fromInputStateMapped<TMapping, TIdentifier, TOriginalNotation, TState, TInputNotation, TErrors>(
            FSharpList<Identified<TMapping, TIdentifier>> options, 
            TMapping initiallySelectedOptionKey, 
            FSharpFunc<TOriginalNotation, TMapping> mapping, 
            FSharpFunc<TState, FormInput<MVOption<TOriginalNotation>>> inputGetter, 
            FSharpFunc<FormInput<MVOption<TOriginalNotation>>, FSharpFunc<TState, TState>> inputSetter, 
            FSharpFunc<TMapping, ValidationResult<TInputNotation, TErrors>> validator)
        {
            // Reads the wrapped TState and hands back the same FormInput.State, so running this
            // step never changes state.
            MState<FormInput.State<TState>, TState> getState = new MState<FormInput.State<TState>, TState>(
                FuncConvert.FromFunc((FormInput.State<TState> state) => new System.ValueTuple<TState, FormInput.State<TState>>(state.Input, state)));
            // Nothing runs until the returned MState is invoked with a starting state.
            return new MState<FormInput.State<TState>, FormChoiceEntry<TMapping, TIdentifier, TInputNotation, TErrors>>(FuncConvert.FromFunc((FormInput.State<TState> state0) =>
            {
                System.ValueTuple<TState, FormInput.State<TState>> r1 = getState.State.Invoke(state0);

                FormInput.State<TState> returnedState = r1.Item2;
                TState currentState = r1.Item1;

                // The choice input is read once from the starting state, and both maybeValidate
                // and the key selection below close over this snapshot. A missing transience value
                // counts as true, so errors stay hidden until transience is explicitly false.
                var finalResult = inputGetter.Invoke(currentState);

                // While the input is untouched, errors are hidden and only success is kept
                Func<ValidationResult<TInputNotation, TErrors>, ValidationResult<TInputNotation, TErrors>> maybeValidate =
                    validationResult => ValueOption.DefaultValue(true, finalResult.Transience.Item)
                            ? new ValidationResult<TInputNotation, TErrors>(
                                validationResult.ValidationResult.IsError
                                    ? FSharpResult<TErrors, FSharpList<TInputNotation>>.NewError(FSharpList<TInputNotation>.Empty)
                                    : FSharpResult<TErrors, FSharpList<TInputNotation>>.NewOk(validationResult.ValidationResult.ResultValue))
                            : validationResult;

                // ValueNone here means no value is stored, which leads to the initial key and
                // untouched state in the else branch below.
                FSharpValueOption<TOriginalNotation> foo = finalResult.Input.Item;

                MState<FormInput.State<TState>, TMapping> getSelectedOptionState;
                if (foo.IsSome)
                {
                    // Converts the stored value into a key that can be compared with the options'
                    // Key using the default equality comparer.
                    TMapping selectedOptionKey = mapping.Invoke(foo.Value);

                    MState<FormInput.State<TState>, Unit> affectState;
                    // When the chosen key equals the initial key, the stored input is reset to
                    // FormInput.empty instead of being kept.
                    if (EqualityComparer<TMapping>.Default.Equals(selectedOptionKey, initiallySelectedOptionKey))
                    {
                        // The cleared TState is computed eagerly from the snapshot taken at the
                        // start, not from the state that is later passed to affectState.
                        TState clearedState = FSharpFunc<FormInput<MVOption<TOriginalNotation>>, TState>.InvokeFast(
                            inputSetter,
                            FormInput.empty<MVOption<TOriginalNotation>>(),
                            currentState);
                        // Ignores the incoming state and substitutes a new FormInput.State that
                        // wraps the cleared TState. The null result stands for F# unit.
                        affectState = new MState<FormInput.State<TState>, Unit>(FuncConvert.FromFunc((FormInput.State<TState> _) =>
                            new System.ValueTuple<Unit, FormInput.State<TState>>(
                                null!,
                                new FormInput.State<TState>(clearedState)
                            )
                        ));
                    }
                    else
                    {
                        // Any other key leaves the state exactly as it was received.
                        affectState = new MState<FormInput.State<TState>, Unit>(FuncConvert.FromFunc((FormInput.State<TState> self) =>
                            new System.ValueTuple<Unit, FormInput.State<TState>>(null!, self)));
                    }

                    // Yields the mapped key and threads state through affectState, so any clearing
                    // takes effect only when this step is run.
                    getSelectedOptionState = new MState<FormInput.State<TState>, TMapping>(FuncConvert.FromFunc((FormInput.State<TState> state) =>
                        new System.ValueTuple<TMapping, FormInput.State<TState>>(
                            selectedOptionKey,
                            affectState.State.Invoke(state).Item2
                        )
                    ));
                }
                else
                {
                    // With no input, the initial key is selected and the state passes through
                    // unchanged.
                    getSelectedOptionState = new MState<FormInput.State<TState>, TMapping>(FuncConvert.FromFunc((FormInput.State<TState> state) =>
                        new System.ValueTuple<TMapping, FormInput.State<TState>>(
                            initiallySelectedOptionKey,
                            state
                        )
                    ));
                }

                // Second stage: gets the key and the possibly cleared state, then builds the entry
                // from the options.
                MState<FormInput.State<TState>, FormChoiceEntry<TMapping, TIdentifier, TInputNotation, TErrors>> maybeExtraFormChoiceEntry0 =
                    new MState<FormInput.State<TState>, FormChoiceEntry<TMapping, TIdentifier, TInputNotation, TErrors>>(FuncConvert.FromFunc((FormInput.State<TState> selectionState) =>
                    {
                        System.ValueTuple<TMapping, FormInput.State<TState>> r2 = getSelectedOptionState.State.Invoke(selectionState);
                        FormInput.State<TState> state = r2.Item2;
                        TMapping selectedOptionKey = r2.Item1;

                        // Finds the first option whose Key equals the selected key. On a match the
                        // result holds the options before it, the option itself and the options
                        // after it.
                        FSharpValueOption<System.ValueTuple<FSharpList<Identified<TMapping, TIdentifier>>, Identified<TMapping, TIdentifier>, FSharpList<Identified<TMapping, TIdentifier>>>> split =
                            ListSplitting.listTrySplit3<TMapping, Identified<TMapping, TIdentifier>>(
                                selectedOptionKey,
                                FuncConvert.FromFunc<TMapping, Identified<TMapping, TIdentifier>, bool>((optionKey, identifiedOption) =>
                                    EqualityComparer<TMapping>.Default.Equals(identifiedOption.Key, optionKey)),
                                options);

                        FormChoiceEntry<TMapping, TIdentifier, TInputNotation, TErrors> entry;
                        // The fallback reads options.Head, so options must be non-empty on this
                        // path because Head of an empty F# list throws. The validator is not
                        // called on this path.
                        if (split.IsNone)
                        {
                            // The selected key is not among the options: the first option is shown with an empty error
                            entry = new FormChoiceEntry<TMapping, TIdentifier, TInputNotation, TErrors>(
                                ListModule.Empty<Identified<TMapping, TIdentifier>>(),
                                options.Head,
                                options.Tail,
                                new ValidationResult<TInputNotation, TErrors>
                                (
                                    FSharpResult<TErrors, FSharpList<TInputNotation>>
                                        .NewError(FSharpList<TInputNotation>.Empty)
                                )
                            );
                        }
                        else
                        {
                            // On a match the split is kept, the validator runs on the selected
                            // key, and its result is passed through maybeValidate.
                            entry = new FormChoiceEntry<TMapping, TIdentifier, TInputNotation, TErrors>(
                                split.Value.Item1,
                                split.Value.Item2,
                                split.Value.Item3,
                                maybeValidate(validator.Invoke(selectedOptionKey))
                            );
                        }

                        // Pairs the entry with the state from getSelectedOptionState, so any
                        // clearing of the input is carried forward.
                        return new System.ValueTuple<FormChoiceEntry<TMapping, TIdentifier, TInputNotation, TErrors>, FormInput.State<TState>>(entry, state);
                    }));

                // Runs the second stage on the state returned by getState, which is state0
                // unchanged.
                var returnValue = maybeExtraFormChoiceEntry0.State.Invoke(returnedState);

                return returnValue;
            }));
        }

        /// <summary>
        /// Follows the same flow as fromInputStateMapped, except that the input already stores a
        /// TIdentifier key, so there is no mapping step, and options are keyed by TIdentifier.
        /// Example: with options keyed "a" and "b" and initial key "a", input "b" gives ([optA],
        /// optB, []) and runs validator("b"). Input "a" gives ([], optA, [optB]) and resets the
        /// input to empty. No input gives the same split as "a" without touching state.
        /// </summary>
        public static MState<FormInput.State<TState>, FormChoiceEntry<TIdentifier, TOriginalNotation, TInputNotation, TErrors>> fromInputState<TIdentifier, TOriginalNotation, TState, TInputNotation, TErrors>(
            FSharpList<Identified<TIdentifier, TOriginalNotation>> options, 
            TIdentifier initiallySelectedOptionKey, 
            FSharpFunc<TState, FormInput<MVOption<TIdentifier>>> inputGetter, 
            FSharpFunc<FormInput<MVOption<TIdentifier>>, FSharpFunc<TState, TState>> inputSetter,
            FSharpFunc<TIdentifier, ValidationResult<TInputNotation, TErrors>> validator)
        {
            // Reads the wrapped TState without changing anything, as in the mapped variant.
            MState<FormInput.State<TState>, TState> getState = new MState<FormInput.State<TState>, TState>(
                FuncConvert.FromFunc((FormInput.State<TState> state) => new System.ValueTuple<TState, FormInput.State<TState>>(state.Input, state)));

            return new MState<FormInput.State<TState>, FormChoiceEntry<TIdentifier, TOriginalNotation, TInputNotation, TErrors>>(FuncConvert.FromFunc((FormInput.State<TState> state0) =>
            {
                System.ValueTuple<TState, FormInput.State<TState>> r1 = getState.State.Invoke(state0);

                FormInput.State<TState> returnedState = r1.Item2;
                TState currentState = r1.Item1;

                // The input is read once as a snapshot, and errors are masked unless its
                // transience is explicitly false.
                var finalResult = inputGetter.Invoke(currentState);

                // While the input is untouched, errors are hidden and only success is kept
                Func<ValidationResult<TInputNotation, TErrors>, ValidationResult<TInputNotation, TErrors>> maybeValidate =
                    validationResult => ValueOption.DefaultValue(true, finalResult.Transience.Item)
                            ? new ValidationResult<TInputNotation, TErrors>(
                                validationResult.ValidationResult.IsError
                                    ? FSharpResult<TErrors, FSharpList<TInputNotation>>.NewError(FSharpList<TInputNotation>.Empty)
                                    : FSharpResult<TErrors, FSharpList<TInputNotation>>.NewOk(validationResult.ValidationResult.ResultValue))
                            : validationResult;

                FSharpValueOption<TIdentifier> foo = finalResult.Input.Item;

                MState<FormInput.State<TState>, TIdentifier> getSelectedOptionState;
                if (foo.IsSome)
                {
                    // The stored value is already the option key, so it is used as is.
                    TIdentifier selectedOptionKey = foo.Value;

                    MState<FormInput.State<TState>, Unit> affectState;
                    // Selecting the initial key resets the input through inputSetter, using the
                    // snapshot taken above.
                    if (EqualityComparer<TIdentifier>.Default.Equals(selectedOptionKey, initiallySelectedOptionKey))
                    {
                        TState clearedState = FSharpFunc<FormInput<MVOption<TIdentifier>>, TState>.InvokeFast(
                            inputSetter,
                            FormInput.empty<MVOption<TIdentifier>>(),
                            currentState);
                        affectState = new MState<FormInput.State<TState>, Unit>(FuncConvert.FromFunc((FormInput.State<TState> _) =>
                            new System.ValueTuple<Unit, FormInput.State<TState>>(
                                null!,
                                new FormInput.State<TState>(clearedState)
                            )
                        ));
                    }
                    else
                    {
                        affectState = new MState<FormInput.State<TState>, Unit>(FuncConvert.FromFunc((FormInput.State<TState> self) =>
                            new System.ValueTuple<Unit, FormInput.State<TState>>(null!, self)));
                    }

                    // Clearing happens through affectState, and only when this step is run.
                    getSelectedOptionState = new MState<FormInput.State<TState>, TIdentifier>(FuncConvert.FromFunc((FormInput.State<TState> state) =>
                        new System.ValueTuple<TIdentifier, FormInput.State<TState>>(
                            selectedOptionKey,
                            affectState.State.Invoke(state).Item2
                        )
                    ));
                }
                else
                {
                    getSelectedOptionState = new MState<FormInput.State<TState>, TIdentifier>(FuncConvert.FromFunc((FormInput.State<TState> state) =>
                        new System.ValueTuple<TIdentifier, FormInput.State<TState>>(
                            initiallySelectedOptionKey,
                            state
                        )
                    ));
                }

                MState<FormInput.State<TState>, FormChoiceEntry<TIdentifier, TOriginalNotation, TInputNotation, TErrors>> maybeExtraFormChoiceEntry0 =
                    new MState<FormInput.State<TState>, FormChoiceEntry<TIdentifier, TOriginalNotation, TInputNotation, TErrors>>(FuncConvert.FromFunc((FormInput.State<TState> selectionState) =>
                    {
                        System.ValueTuple<TIdentifier, FormInput.State<TState>> r2 = getSelectedOptionState.State.Invoke(selectionState);
                        FormInput.State<TState> state = r2.Item2;
                        TIdentifier selectedOptionKey = r2.Item1;

                        // The first option whose Key equals the selected key splits the list into
                        // the options before it, the option itself and the options after it.
                        FSharpValueOption<System.ValueTuple<FSharpList<Identified<TIdentifier, TOriginalNotation>>, Identified<TIdentifier, TOriginalNotation>, FSharpList<Identified<TIdentifier, TOriginalNotation>>>> split =
                            ListSplitting.listTrySplit3<TIdentifier, Identified<TIdentifier, TOriginalNotation>>(
                                selectedOptionKey,
                                FuncConvert.FromFunc<TIdentifier, Identified<TIdentifier, TOriginalNotation>, bool>((optionKey, identifiedOption) =>
                                    EqualityComparer<TIdentifier>.Default.Equals(identifiedOption.Key, optionKey)),
                                options);

                        FormChoiceEntry<TIdentifier, TOriginalNotation, TInputNotation, TErrors> entry;
                        // An unmatched key falls back to options.Head with an empty error list, so
                        // options must be non-empty here.
                        if (split.IsNone)
                        {
                            // The selected key is not among the options: the first option is shown with an empty error
                            entry = new FormChoiceEntry<TIdentifier, TOriginalNotation, TInputNotation, TErrors>(
                                ListModule.Empty<Identified<TIdentifier, TOriginalNotation>>(),
                                options.Head,
                                options.Tail,
                                new ValidationResult<TInputNotation, TErrors>
                                (
                                    FSharpResult<TErrors, FSharpList<TInputNotation>>
                                        .NewError(FSharpList<TInputNotation>.Empty)
                                )
                            );
                        }
                        else
                        {
                            // The validator receives the selected key, and maybeValidate blanks
                            // its errors while transience is not explicitly false.
                            entry = new FormChoiceEntry<TIdentifier, TOriginalNotation, TInputNotation, TErrors>(
                                split.Value.Item1,
                                split.Value.Item2,
                                split.Value.Item3,
                                maybeValidate(validator.Invoke(selectedOptionKey))
                            );
                        }

                        return new System.ValueTuple<FormChoiceEntry<TIdentifier, TOriginalNotation, TInputNotation, TErrors>, FormInput.State<TState>>(entry, state);
                    }));

                // returnedState is state0, because getState does not alter it.
                var returnValue = maybeExtraFormChoiceEntry0.State.Invoke(returnedState);

                return returnValue;
            }));
        }

        public static partial class ListSplitting
        {
            /// <summary>
            /// Walks list from the front, counting skipped items in index, and stops at the first
            /// item for which predicate(arg, item) is true. The prefix comes from originalList, not
            /// from list, so originalList must hold at least index items when a match is found or
            /// ListModule.Take throws. Example: list [a; b; c] with a starting index of 0 and a
            /// predicate that matches b returns the first item of originalList, then b, then [c].
            /// </summary>
            internal static FSharpValueOption<System.ValueTuple<FSharpList<TOriginal>, TItem, FSharpList<TItem>>> TrySplitAtFirstMatch<TArg, TItem, TOriginal>(TArg arg, FSharpFunc<TArg, FSharpFunc<TItem, bool>> predicate, FSharpList<TOriginal> originalList, FSharpList<TItem> list, int index)
            {
                // The empty F# list has a null TailOrNull, so the loop ends after every item has
                // been checked. An empty list returns ValueNone at once.
                while (list.TailOrNull is not null)
                {
                    FSharpList<TItem> tl = list.TailOrNull;
                    TItem hd = list.HeadOrDefault;
                    // InvokeFast calls the curried predicate with both arguments in one call.
                    if (FSharpFunc<TArg, TItem>.InvokeFast(predicate, arg, hd))
                    {
                        // The matched item and tl, the items after it, come from list; only the
                        // prefix comes from originalList.
                        return FSharpValueOption<System.ValueTuple<FSharpList<TOriginal>, TItem, FSharpList<TItem>>>
                            .NewValueSome(new System.ValueTuple<FSharpList<TOriginal>, TItem, FSharpList<TItem>>(
                                ListModule.Take(index, originalList), hd, tl));
                    }
                    // index now equals the number of items skipped, which is the length of the
                    // prefix to take if a later item matches.
                    index = index + 1;
                    list = tl;
                }
                // No item matched the predicate.
                return FSharpValueOption<System.ValueTuple<FSharpList<TOriginal>, TItem, FSharpList<TItem>>>.ValueNone;
            }
        }
    }
}
