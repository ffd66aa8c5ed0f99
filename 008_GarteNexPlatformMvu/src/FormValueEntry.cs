/*
 * Builds state steps that turn one input of a form model into a validated entry. Each step reads
 * the model from a FormInput.State, picks a value, may rewrite the model, and then validates. Each
 * public factory wraps a step object in an MState, and when that step runs it reads the model,
 * pulls the input with the getter and checks the input's jv option. A present value (mapped first
 * in the Mapped variant) becomes the entry value; if it equals the initial value, the model's
 * input is reset to FormInput.empty and that model becomes the new state. An absent value falls
 * back to the initial value and leaves the state as it was. The validator then runs on the chosen
 * value, and its errors are emptied unless the input's ju flag is an explicit false; the Of
 * classes repeat the first set for options that already hold the entry's value type.
 */
namespace GarteNex.Platform.Mvu;

using GarteNex.Platform.Domain;
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static class FormValueEntry
{
    /// <summary>
    /// Factory for inputs whose stored option type T1 differs from the entry type T2. The mapping
    /// converts the stored value before it is compared with initialValue and before validation.
    /// Nothing runs until the returned MState's function is invoked with a state.
    /// </summary>
    public static MState<FormInput.State<T>, FormValueEntry<T2, Error, Error2>> fromInputStateMapped<T2, T1, T, Error, Error2>(T2 initialValue, [InlineIfLambda] FSharpFunc<T1, T2> mapping, [InlineIfLambda] FSharpFunc<T, FormInput<MVOption<T1>>> inputGetter, [InlineIfLambda] FSharpFunc<FormInput<MVOption<T1>>, FSharpFunc<T, T>> inputSetter, [InlineIfLambda] FSharpFunc<T2, ValidationResult<Error, Error2>> validator)
    {
        // The first step only reads the model out of the state, so the composed step can see the
        // model without changing the state.
        MState<FormInput.State<T>, T> ma = new (StateValueReader<T>.Instance);
        return new MState<FormInput.State<T>, FormValueEntry<T2, Error, Error2>>(new MappedFormValueStep<T2, T1, T, Error, Error2>(initialValue, mapping, inputGetter, inputSetter, validator, ma));
    }

    /// <summary>
    /// Same flow as fromInputStateMapped but with no mapping: the option inside the input already
    /// holds a T2, so its value is compared with initialValue and validated as it is.
    /// </summary>
    public static MState<FormInput.State<T1>, FormValueEntry<T2, Error, Error2>> fromInputState<T2, T1, Error, Error2>(T2 initialValue, [InlineIfLambda] FSharpFunc<T1, FormInput<MVOption<T2>>> inputGetter, [InlineIfLambda] FSharpFunc<FormInput<MVOption<T2>>, FSharpFunc<T1, T1>> inputSetter, [InlineIfLambda] FSharpFunc<T2, ValidationResult<Error, Error2>> validator)
    {
        MState<FormInput.State<T1>, T1> ma = new (StateValueReaderOf<T1>.Instance);
        return new MState<FormInput.State<T1>, FormValueEntry<T2, Error, Error2>>(new MappedFormValueStepOf<T2, T1, Error, Error2>(initialValue, inputGetter, inputSetter, validator, ma));
    }

    /// <summary>
    /// State step that yields the model stored in the state's lg field, paired with the same state
    /// unchanged.
    /// </summary>
    internal sealed class StateValueReader<T> : FSharpFunc<FormInput.State<T>, ValueTuple<T, FormInput.State<T>>>
    {
        internal static readonly StateValueReader<T> Instance = new ();

        public override ValueTuple<T, FormInput.State<T>> Invoke(FormInput.State<T> state) => new (state.lg, state);
    }

    /// <summary>
    /// State step that ignores the state it receives and returns a fresh state built from the
    /// captured model. It is used only when the input has been reset to empty.
    /// </summary>
    internal sealed class InputStateSetter<T> : FSharpFunc<FormInput.State<T>, ValueTuple<Unit, FormInput.State<T>>>
    {
        public T input;

        internal InputStateSetter(T input)
        {
            this.input = input;
        }

        public override ValueTuple<Unit, FormInput.State<T>> Invoke(FormInput.State<T> s) => new (null, new FormInput.State<T>(input));
    }

    /// <summary>
    /// State step that passes the state through as it is. It holds no data, so one shared instance
    /// serves every call.
    /// </summary>
    internal sealed class StateKeeper<T> : FSharpFunc<FormInput.State<T>, ValueTuple<Unit, FormInput.State<T>>>
    {
        internal static readonly StateKeeper<T> Instance = new ();

        public override ValueTuple<Unit, FormInput.State<T>> Invoke(FormInput.State<T> s) => new (null, s);
    }

    /// <summary>
    /// Runs a state-only action for its effect on the state, then pairs the resulting state with a
    /// value fixed at construction. The value therefore does not depend on what the action does.
    /// </summary>
    internal sealed class ValueThenAction<T2, T> : FSharpFunc<FormInput.State<T>, ValueTuple<T2, FormInput.State<T>>>
    {
        public T2 Value;
        public MState<FormInput.State<T>, Unit> Action;

        internal ValueThenAction(T2 value, MState<FormInput.State<T>, Unit> action)
        {
            Value = value;
            Action = action;
        }

        public override ValueTuple<T2, FormInput.State<T>> Invoke(FormInput.State<T> s)
        {
            // Only Item2 of the action's result is kept, because its Unit value carries nothing.
            ValueTuple<Unit, FormInput.State<T>> result = Action.State.Invoke(s);
            return new ValueTuple<T2, FormInput.State<T>>(Value, result.Item2);
        }
    }

    /// <summary>
    /// Step for an absent input: it yields the initial value and passes the state through.
    /// </summary>
    internal sealed class InitialValueReturner<T2, T> : FSharpFunc<FormInput.State<T>, ValueTuple<T2, FormInput.State<T>>>
    {
        public T2 initialValue;

        internal InitialValueReturner(T2 initialValue)
        {
            this.initialValue = initialValue;
        }

        public override ValueTuple<T2, FormInput.State<T>> Invoke(FormInput.State<T> s) => new (initialValue, s);
    }

    /// <summary>
    /// Final step: it runs the value step, validates that value, and builds the entry from the
    /// value and the possibly softened validation result. The state returned by the value step is
    /// carried forward.
    /// </summary>
    internal sealed class ValidationStep<T2, T1, T, Error, Error2> : FSharpFunc<FormInput.State<T>, ValueTuple<FormValueEntry<T2, Error, Error2>, FormInput.State<T>>>
    {
        public FSharpFunc<T2, ValidationResult<Error, Error2>> validator;
        public FormInput<MVOption<T1>> formInput;
        public MState<FormInput.State<T>, T2> Action;

        internal ValidationStep(FSharpFunc<T2, ValidationResult<Error, Error2>> validator, FormInput<MVOption<T1>> formInput, MState<FormInput.State<T>, T2> action)
        {
            this.validator = validator;
            this.formInput = formInput;
            Action = action;
        }

        public override ValueTuple<FormValueEntry<T2, Error, Error2>, FormInput.State<T>> Invoke(FormInput.State<T> s)
        {
            // The value step runs before validation, so any reset of the input in the model is
            // already part of the state returned here.
            ValueTuple<T2, FormInput.State<T>> valueTuple = Action.State.Invoke(s);
            FormInput.State<T> item = valueTuple.Item2;
            T2 value = valueTuple.Item1;
            ValidationResult<Error, Error2> validationResult = validator.Invoke(value);
            ValidationResult<Error, Error2> validationResult2 = validationResult;
            // A missing ju flag defaults to true, so errors are hidden unless the flag is an
            // explicit false. Example: with the flag None or Some true, an Error result becomes an
            // Error with an empty list; with Some false, the validator's errors are kept.
            if (ValueOption.DefaultValue<bool>(true, formInput.ju.Item))
            {
                FSharpResult<Error2, FSharpList<Error>> validationResult3 = validationResult.ValidationResult;
                // Ok results keep their value. On failure only the error list is swapped for the
                // empty list, so the result stays an Error but carries no messages.
                FSharpResult<Error2, FSharpList<Error>> fSharpResult = validationResult3.IsError ? FSharpResult<Error2, FSharpList<Error>>.NewError(FSharpList<Error>.Empty) : FSharpResult<Error2, FSharpList<Error>>.NewOk(validationResult3.ResultValue);
                validationResult2 = new ValidationResult<Error, Error2>(fSharpResult);
            }
            FormValueEntry<T2, Error, Error2> entry = new (value, validationResult2);
            return new ValueTuple<FormValueEntry<T2, Error, Error2>, FormInput.State<T>>(entry, item);
        }
    }

    /// <summary>
    /// Step behind fromInputStateMapped. On each run it builds the value step afresh from the input
    /// found in the current model.
    /// </summary>
    internal sealed class MappedFormValueStep<T2, T1, T, Error, Error2> : FSharpFunc<FormInput.State<T>, ValueTuple<FormValueEntry<T2, Error, Error2>, FormInput.State<T>>>
    {
        public T2 initialValue;
        public FSharpFunc<T1, T2> mapping;
        public FSharpFunc<T, FormInput<MVOption<T1>>> inputGetter;
        public FSharpFunc<FormInput<MVOption<T1>>, FSharpFunc<T, T>> inputSetter;
        public FSharpFunc<T2, ValidationResult<Error, Error2>> validator;
        public MState<FormInput.State<T>, T> Action;

        internal MappedFormValueStep(T2 initialValue, FSharpFunc<T1, T2> mapping, FSharpFunc<T, FormInput<MVOption<T1>>> inputGetter, FSharpFunc<FormInput<MVOption<T1>>, FSharpFunc<T, T>> inputSetter, FSharpFunc<T2, ValidationResult<Error, Error2>> validator, MState<FormInput.State<T>, T> action)
        {
            this.initialValue = initialValue;
            this.mapping = mapping;
            this.inputGetter = inputGetter;
            this.inputSetter = inputSetter;
            this.validator = validator;
            Action = action;
        }

        public override ValueTuple<FormValueEntry<T2, Error, Error2>, FormInput.State<T>> Invoke(FormInput.State<T> s)
        {
            // Reads the model from the state. The state returned here, item, is the one the later
            // steps start from.
            ValueTuple<T, FormInput.State<T>> valueTuple = Action.State.Invoke(s);
            FormInput.State<T> item = valueTuple.Item2;
            T item2 = valueTuple.Item1;
            FormInput<MVOption<T1>> formInput = inputGetter.Invoke(item2);
            // The input's jv option decides the branch: a present value is mapped, and an absent
            // one falls back to initialValue.
            FSharpValueOption<T1> input = formInput.jv.Item;
            MState<FormInput.State<T>, T2> valueState;
            if (input.IsSome)
            {
                T2 value = mapping.Invoke(input.Item);
                MState<FormInput.State<T>, Unit> stateUpdate;
                // Uses the default equality comparer on the mapped value. Example with a mapping
                // that returns its argument and initialValue 0: a stored 0 gives value 0 and
                // resets the input to empty, while a stored 5 gives value 5 and leaves the state
                // alone.
                if (EqualityComparer<T2>.Default.Equals(value, initialValue))
                {
                    // inputSetter is curried: it takes the new input first and then the model to
                    // update. The result is the model read above with this input replaced by
                    // FormInput.empty.
                    T model = inputSetter.Invoke(FormInput.empty<MVOption<T1>>()).Invoke(item2);
                    stateUpdate = new (new InputStateSetter<T>(model));
                }
                else
                {
                    stateUpdate = new (StateKeeper<T>.Instance);
                }
                // Pairs the mapped value with the chosen state update. The entry value stays the
                // mapped one even when the input is reset.
                valueState = new (new ValueThenAction<T2, T>(value, stateUpdate));
            }
            else
            {
                // With no stored value, the entry gets initialValue and the state passes through
                // unchanged.
                valueState = new (new InitialValueReturner<T2, T>(initialValue));
            }
            // The formInput read from the model before any reset is handed to validation, so its
            // ju flag reflects the input as it was at the start.
            MState<FormInput.State<T>, FormValueEntry<T2, Error, Error2>> validation = new (new ValidationStep<T2, T1, T, Error, Error2>(validator, formInput, valueState));
            // Invoked with the state returned by the reader, which is the same object as s because
            // the reader returns its input state.
            return validation.State.Invoke(item);
        }
    }

    /// <summary>
    /// Same as StateValueReader, used on the fromInputState path.
    /// </summary>
    internal sealed class StateValueReaderOf<T1> : FSharpFunc<FormInput.State<T1>, ValueTuple<T1, FormInput.State<T1>>>
    {
        internal static readonly StateValueReaderOf<T1> Instance = new ();

        public override ValueTuple<T1, FormInput.State<T1>> Invoke(FormInput.State<T1> state) => new (state.lg, state);
    }

    /// <summary>
    /// Same as InputStateSetter: ignores the incoming state and builds a new one from the captured
    /// model.
    /// </summary>
    internal sealed class InputStateSetterOf<T1> : FSharpFunc<FormInput.State<T1>, ValueTuple<Unit, FormInput.State<T1>>>
    {
        public T1 input;

        internal InputStateSetterOf(T1 input)
        {
            this.input = input;
        }

        public override ValueTuple<Unit, FormInput.State<T1>> Invoke(FormInput.State<T1> s) => new (null, new FormInput.State<T1>(input));
    }

    internal sealed class StateKeeperOf<T1> : FSharpFunc<FormInput.State<T1>, ValueTuple<Unit, FormInput.State<T1>>>
    {
        internal static readonly StateKeeperOf<T1> Instance = new ();

        public override ValueTuple<Unit, FormInput.State<T1>> Invoke(FormInput.State<T1> s) => new (null, s);
    }

    /// <summary>
    /// Runs the update for its effect on the state and returns the stored value with the resulting
    /// state.
    /// </summary>
    internal sealed class ValueThenActionOf<T2, T1> : FSharpFunc<FormInput.State<T1>, ValueTuple<T2, FormInput.State<T1>>>
    {
        public T2 Value;
        public MState<FormInput.State<T1>, Unit> Action;

        internal ValueThenActionOf(T2 value, MState<FormInput.State<T1>, Unit> action)
        {
            Value = value;
            Action = action;
        }

        public override ValueTuple<T2, FormInput.State<T1>> Invoke(FormInput.State<T1> s)
        {
            ValueTuple<Unit, FormInput.State<T1>> result = Action.State.Invoke(s);
            return new ValueTuple<T2, FormInput.State<T1>>(Value, result.Item2);
        }
    }

    /// <summary>
    /// Yields initialValue when the input holds no value, leaving the state unchanged.
    /// </summary>
    internal sealed class InitialValueReturnerOf<T2, T1> : FSharpFunc<FormInput.State<T1>, ValueTuple<T2, FormInput.State<T1>>>
    {
        public T2 initialValue;

        internal InitialValueReturnerOf(T2 initialValue)
        {
            this.initialValue = initialValue;
        }

        public override ValueTuple<T2, FormInput.State<T1>> Invoke(FormInput.State<T1> s) => new (initialValue, s);
    }

    /// <summary>
    /// Validation step of the fromInputState path. It applies the same rule as ValidationStep,
    /// hiding errors unless the input's ju flag is an explicit false.
    /// </summary>
    internal sealed class ValidationStepOf<T2, T1, Error, Error2> : FSharpFunc<FormInput.State<T1>, ValueTuple<FormValueEntry<T2, Error, Error2>, FormInput.State<T1>>>
    {
        public FSharpFunc<T2, ValidationResult<Error, Error2>> validator;
        public FormInput<MVOption<T2>> formInput;
        public MState<FormInput.State<T1>, T2> Action;

        internal ValidationStepOf(FSharpFunc<T2, ValidationResult<Error, Error2>> validator, FormInput<MVOption<T2>> formInput, MState<FormInput.State<T1>, T2> action)
        {
            this.validator = validator;
            this.formInput = formInput;
            Action = action;
        }

        public override ValueTuple<FormValueEntry<T2, Error, Error2>, FormInput.State<T1>> Invoke(FormInput.State<T1> s)
        {
            ValueTuple<T2, FormInput.State<T1>> valueTuple = Action.State.Invoke(s);
            FormInput.State<T1> item = valueTuple.Item2;
            T2 value = valueTuple.Item1;
            ValidationResult<Error, Error2> validationResult = validator.Invoke(value);
            ValidationResult<Error, Error2> validationResult2 = validationResult;
            if (ValueOption.DefaultValue<bool>(true, formInput.ju.Item))
            {
                FSharpResult<Error2, FSharpList<Error>> validationResult3 = validationResult.ValidationResult;
                FSharpResult<Error2, FSharpList<Error>> fSharpResult = validationResult3.IsError ? FSharpResult<Error2, FSharpList<Error>>.NewError(FSharpList<Error>.Empty) : FSharpResult<Error2, FSharpList<Error>>.NewOk(validationResult3.ResultValue);
                validationResult2 = new ValidationResult<Error, Error2>(fSharpResult);
            }
            return new ValueTuple<FormValueEntry<T2, Error, Error2>, FormInput.State<T1>>(new FormValueEntry<T2, Error, Error2>(value, validationResult2), item);
        }
    }

    /// <summary>
    /// Step behind fromInputState. It matches MappedFormValueStep except that the stored value is
    /// used directly, with no mapping.
    /// </summary>
    internal sealed class MappedFormValueStepOf<T2, T1, Error, Error2> : FSharpFunc<FormInput.State<T1>, ValueTuple<FormValueEntry<T2, Error, Error2>, FormInput.State<T1>>>
    {
        public T2 initialValue;
        public FSharpFunc<T1, FormInput<MVOption<T2>>> inputGetter;
        public FSharpFunc<FormInput<MVOption<T2>>, FSharpFunc<T1, T1>> inputSetter;
        public FSharpFunc<T2, ValidationResult<Error, Error2>> validator;
        public MState<FormInput.State<T1>, T1> Action;

        internal MappedFormValueStepOf(T2 initialValue, FSharpFunc<T1, FormInput<MVOption<T2>>> inputGetter, FSharpFunc<FormInput<MVOption<T2>>, FSharpFunc<T1, T1>> inputSetter, FSharpFunc<T2, ValidationResult<Error, Error2>> validator, MState<FormInput.State<T1>, T1> action)
        {
            this.initialValue = initialValue;
            this.inputGetter = inputGetter;
            this.inputSetter = inputSetter;
            this.validator = validator;
            Action = action;
        }

        public override ValueTuple<FormValueEntry<T2, Error, Error2>, FormInput.State<T1>> Invoke(FormInput.State<T1> s)
        {
            ValueTuple<T1, FormInput.State<T1>> valueTuple = Action.State.Invoke(s);
            FormInput.State<T1> item = valueTuple.Item2;
            T1 item2 = valueTuple.Item1;
            FormInput<MVOption<T2>> formInput = inputGetter.Invoke(item2);
            FSharpValueOption<T2> input = formInput.jv.Item;
            MState<FormInput.State<T1>, T2> valueState;
            if (input.IsSome)
            {
                T2 value = input.Item;
                MState<FormInput.State<T1>, Unit> stateUpdate;
                // A stored value equal to initialValue clears the input in the model; any other
                // value leaves the state untouched.
                if (EqualityComparer<T2>.Default.Equals(value, initialValue))
                {
                    // The empty input is passed through the curried setter to produce the updated
                    // model that becomes the new state.
                    FormInput<MVOption<T2>> value2 = FormInput.empty<MVOption<T2>>();
                    T1 item3 = inputSetter.Invoke(value2).Invoke(item2);
                    stateUpdate = new (new InputStateSetterOf<T1>(item3));
                }
                else
                {
                    stateUpdate = new (StateKeeperOf<T1>.Instance);
                }
                valueState = new (new ValueThenActionOf<T2, T1>(value, stateUpdate));
            }
            else
            {
                valueState = new (new InitialValueReturnerOf<T2, T1>(initialValue));
            }
            // The validator therefore runs on either the stored value or initialValue. The ju flag
            // comes from the input as it was before any reset.
            MState<FormInput.State<T1>, FormValueEntry<T2, Error, Error2>> validation = new (new ValidationStepOf<T2, T1, Error, Error2>(validator, formInput, valueState));
            return validation.State.Invoke(item);
        }
    }
}
