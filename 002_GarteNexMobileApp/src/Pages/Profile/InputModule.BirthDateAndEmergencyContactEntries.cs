/*
 * Builds the birth-date and emergency-contact entries of a profile form as state-passing functions
 * over FormInput.State<Input>, each taking a state and returning a result paired with the next
 * state. An entry first runs its source computation to get the current Input, reads its own field,
 * and falls back to the initial value when nothing was entered. When the entered value equals the
 * initial one, a copy of Input with that field emptied is handed to SetInput; otherwise KeepState
 * is used. The chosen value computation is then wrapped in a validation step that yields a
 * FormValueEntry of the raw value and its validation result.
 */
namespace GarteNex.Mobile.App.Pages.Profile;

using System;
using System.Collections.Generic;
using GarteNex.Mobile.App;
using GarteNex.P;
using GarteNex.P.MobileUser;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class InputModule
{
    /// <summary>
    /// Entry for the birth-date field, which is read from the cxf slot of Input; validation itself
    /// is left to ValidateBirthDate.
    /// </summary>
    [Serializable]
    internal sealed class BirthDateEntry : FSharpFunc<FormInput.State<Input>, (FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>, FormInput.State<Input>)>
    {
        /// <summary>
        /// Value the field had before editing; it is used when nothing was entered and is compared
        /// with any entered value.
        /// </summary>
        public FSharpValueOption<BirthDate> initialValue;
        /// <summary>
        /// Computation that yields the current Input; it runs first so the rest of the entry sees
        /// the state it leaves behind.
        /// </summary>
        public MState<FormInput.State<Input>, Input> ma;

        internal BirthDateEntry(FSharpValueOption<BirthDate> initialValue, MState<FormInput.State<Input>, Input> ma)
        {
            this.initialValue = initialValue;
            this.ma = ma;
        }

        public override (FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            // The state returned here, not the incoming s, is threaded into the final validation
            // run.
            var (input, state) = ma.State.Invoke(s);
            FormInput<MVOption<FSharpValueOption<BirthDate>>> formInput = input.cxf;
            FSharpValueOption<FSharpValueOption<BirthDate>> entered = formInput.Input.Item;

            MState<FormInput.State<Input>, FSharpValueOption<BirthDate>> value;
            // Outer ValueNone means the field was never entered, so the initial value is used and
            // no reset step is built.
            if (entered.IsNone)
            {
                value = new MState<FormInput.State<Input>, FSharpValueOption<BirthDate>>(new ReturnInitialBirthDate(initialValue));
            }
            else
            {
                FSharpValueOption<BirthDate> birthDate = entered.Item;
                MState<FormInput.State<Input>, Unit> reset;
                // An entered value equal to the initial one, including both being ValueNone, leads
                // to the field being emptied.
                if (EqualityComparer<FSharpValueOption<BirthDate>>.Default.Equals(birthDate, initialValue))
                {
                    // Input is rebuilt with only the third slot replaced by an empty form input;
                    // the other five slots are passed through in their original order.
                    var cleared = new Input(input.cxd, input.cxe, FormInput.empty<MVOption<FSharpValueOption<BirthDate>>>(), input.cxg, input.cxh, input.cxi);
                    reset = new MState<FormInput.State<Input>, Unit>(new SetInput(cleared));
                }
                else
                {
                    reset = new MState<FormInput.State<Input>, Unit>(KeepState.Instance);
                }

                // BirthDateAfter gets both the entered date and the reset step chosen above.
                value = new MState<FormInput.State<Input>, FSharpValueOption<BirthDate>>(new BirthDateAfter(birthDate, reset));
            }

            // The validation step keeps the original formInput, so it sees the field as it was
            // before any reset.
            var entry = new MState<FormInput.State<Input>, FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>>(new ValidateBirthDate(formInput, value));
            return entry.State.Invoke(state);
        }
    }

    /// <summary>
    /// Runs a Unit-valued step only for its effect on the state, then returns a fixed string.
    /// </summary>
    [Serializable]
    internal sealed class ReturnTextAfter : FSharpFunc<FormInput.State<Input>, (string, FormInput.State<Input>)>
    {
        public string value;
        public MState<FormInput.State<Input>, Unit> ma;

        internal ReturnTextAfter(string value, MState<FormInput.State<Input>, Unit> ma)
        {
            this.value = value;
            this.ma = ma;
        }

        public override (string, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            // The step's Unit result is dropped, but its state is kept, so a field reset made by
            // the step survives.
            var (_, state) = ma.State.Invoke(s);
            return (value, state);
        }
    }

    /// <summary>
    /// Yields the stored initial string and leaves the state untouched.
    /// </summary>
    [Serializable]
    internal sealed class ReturnInitialText : FSharpFunc<FormInput.State<Input>, (string, FormInput.State<Input>)>
    {
        public string initialValue;

        internal ReturnInitialText(string initialValue)
        {
            this.initialValue = initialValue;
        }

        public override (string, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            return (initialValue, s);
        }
    }

    /// <summary>
    /// Shared predicate used with SeqModule.ForAll; char.IsDigit is true for any Unicode decimal
    /// digit, not only ASCII 0 to 9.
    /// </summary>
    [Serializable]
    internal sealed class IsDigit : FSharpFunc<char, bool>
    {
        internal static readonly IsDigit Instance = new IsDigit();

        internal IsDigit()
        {
        }

        public override bool Invoke(char c)
        {
            return char.IsDigit(c);
        }
    }

    /// <summary>
    /// Turns the emergency-contact text into a validated entry.
    /// </summary>
    [Serializable]
    internal sealed class EmergencyContactValidation : FSharpFunc<FormInput.State<Input>, (FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>, FormInput.State<Input>)>
    {
        /// <summary>
        /// Field input whose Transience decides whether error messages are shown.
        /// </summary>
        public FormInput<MVOption<string>> formInput;
        public MState<FormInput.State<Input>, string> ma;

        internal EmergencyContactValidation(FormInput<MVOption<string>> formInput, MState<FormInput.State<Input>, string> ma)
        {
            this.formInput = formInput;
            this.ma = ma;
        }

        public override (FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            // Text and state both come from the value computation built by EmergencyContactEntry.
            var (text, state) = ma.State.Invoke(s);

            ValidationResult<FormatError, FSharpValueOption<EmergencyContact>> validation;
            // Empty or whitespace text counts as valid with no contact, so the field is optional.
            if (string.IsNullOrWhiteSpace(text))
            {
                validation = new ValidationResult<FormatError, FSharpValueOption<EmergencyContact>>(
                    FSharpResult<FSharpValueOption<EmergencyContact>, FSharpList<FormatError>>.NewOk(FSharpValueOption<EmergencyContact>.ValueNone));
            }
            else
            {
                // For example, "123456789" passes and becomes Some contact, while "12345" or
                // "12345678a" fails with the single error edh.
                bool isValid = text.Length == 9 && SeqModule.ForAll(IsDigit.Instance, text);
                var check = isValid
                    ? new ValidationResult<FormatError, Unit>(FSharpResult<Unit, FSharpList<FormatError>>.NewOk(null))
                    : new ValidationResult<FormatError, Unit>(FSharpResult<Unit, FSharpList<FormatError>>.NewError(FSharpList<FormatError>.Cons(FormatError.edh, FSharpList<FormatError>.Empty)));

                FSharpResult<Unit, FSharpList<FormatError>> checkResult = check.ValidationResult;
                // The Unit check is mapped onto the contact result: its error list is carried over
                // unchanged, and on success the original text is wrapped as an EmergencyContact.
                var result = checkResult.IsError
                    ? FSharpResult<FSharpValueOption<EmergencyContact>, FSharpList<FormatError>>.NewError(checkResult.ErrorValue)
                    : FSharpResult<FSharpValueOption<EmergencyContact>, FSharpList<FormatError>>.NewOk(FSharpValueOption<EmergencyContact>.NewValueSome(EmergencyContact.NewEmergencyContact(text)));
                validation = new ValidationResult<FormatError, FSharpValueOption<EmergencyContact>>(result);
            }

            // A missing Transience counts as transient. Errors are then swapped for an empty list,
            // so the result stays an Error with no messages, while an Ok result is kept as it is.
            if (ValueOption.DefaultValue(true, formInput.Transience.Item))
            {
                FSharpResult<FSharpValueOption<EmergencyContact>, FSharpList<FormatError>> current = validation.ValidationResult;
                var hidden = current.IsError
                    ? FSharpResult<FSharpValueOption<EmergencyContact>, FSharpList<FormatError>>.NewError(FSharpList<FormatError>.Empty)
                    : FSharpResult<FSharpValueOption<EmergencyContact>, FSharpList<FormatError>>.NewOk(current.ResultValue);
                validation = new ValidationResult<FormatError, FSharpValueOption<EmergencyContact>>(hidden);
            }

            // The raw text is returned next to the validation so the form can show what was typed
            // even when it is invalid.
            return (new FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>(text, validation), state);
        }
    }

    /// <summary>
    /// Counterpart of BirthDateEntry for the emergency contact, read from the cxg slot as a string.
    /// </summary>
    [Serializable]
    internal sealed class EmergencyContactEntry : FSharpFunc<FormInput.State<Input>, (FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>, FormInput.State<Input>)>
    {
        public string initialValue;
        public MState<FormInput.State<Input>, Input> ma;

        internal EmergencyContactEntry(string initialValue, MState<FormInput.State<Input>, Input> ma)
        {
            this.initialValue = initialValue;
            this.ma = ma;
        }

        public override (FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            var (input, state) = ma.State.Invoke(s);
            FormInput<MVOption<string>> formInput = input.cxg;
            FSharpValueOption<string> entered = formInput.Input.Item;

            MState<FormInput.State<Input>, string> value;
            if (entered.IsNone)
            {
                // No entry yet, so the initial text is used with the state unchanged.
                value = new MState<FormInput.State<Input>, string>(new ReturnInitialText(initialValue));
            }
            else
            {
                string text = entered.Item;
                MState<FormInput.State<Input>, Unit> reset;
                // Ordinal string equality, so "123456789" with a trailing space differs from the
                // initial value and is kept.
                if (EqualityComparer<string>.Default.Equals(text, initialValue))
                {
                    // Only the fourth slot is replaced; cxf stays as it is, so the birth-date
                    // field is left alone.
                    var cleared = new Input(input.cxd, input.cxe, input.cxf, FormInput.empty<MVOption<string>>(), input.cxh, input.cxi);
                    reset = new MState<FormInput.State<Input>, Unit>(new SetInput(cleared));
                }
                else
                {
                    reset = new MState<FormInput.State<Input>, Unit>(KeepState.Instance);
                }

                // ReturnTextAfter runs the reset before returning the entered text.
                value = new MState<FormInput.State<Input>, string>(new ReturnTextAfter(text, reset));
            }

            var entry = new MState<FormInput.State<Input>, FormValueEntry<string, FormatError, FSharpValueOption<EmergencyContact>>>(new EmergencyContactValidation(formInput, value));
            return entry.State.Invoke(state);
        }
    }

    /// <summary>
    /// Wraps a plain bool as UsesGesl through its NewUsesGesl constructor, as a shared function
    /// value.
    /// </summary>
    [Serializable]
    internal sealed class ToUsesGesl : FSharpFunc<bool, UsesGesl>
    {
        internal static readonly ToUsesGesl Instance = new ToUsesGesl();

        internal ToUsesGesl()
        {
        }

        public override UsesGesl Invoke(bool item)
        {
            return UsesGesl.NewUsesGesl(item);
        }
    }

    [Serializable]
    internal sealed partial class SomeUsesGesl : FSharpFunc<UsesGesl, FSharpValueOption<UsesGesl>>
    {
        internal SomeUsesGesl()
        {
        }
    }
}
