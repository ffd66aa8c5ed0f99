/*
 * Builds state-passing steps over FormInput.State<Input> for the last name and birth date of a
 * profile form. Each class is an FSharpFunc that takes the current form state and returns a value
 * paired with the next state, wrapped in MState. Steps are chained by invoking one step's State
 * function on the state returned by the step before. LastNameEntry reads the Input, picks the
 * typed or the initial text, may clear the last-name field, then validates. Both validators report
 * a missing value with RequiredError.edg but empty the error list while the field is transient.
 */
namespace GarteNex.Mobile.App.Pages.Profile;

using System;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using P.MobileUser;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class InputModule
{
    /// <summary>
    /// Yields the stored initial text and passes the state through untouched; LastNameEntry uses it
    /// when the last-name field holds no typed input.
    /// </summary>
    internal sealed class ReturnInitialValue : FSharpFunc<FormInput.State<Input>, (string, FormInput.State<Input>)>
    {
        public string initialValue;

        internal ReturnInitialValue(string initialValue)
        {
            this.initialValue = initialValue;
        }

        public override (string, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            return (initialValue, s);
        }
    }

    internal sealed class ValidateLastName : FSharpFunc<FormInput.State<Input>, (FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>, FormInput.State<Input>)>
    {
        public FormInput<MVOption<string>> formInput;
        public MState<FormInput.State<Input>, string> ma;

        internal ValidateLastName(FormInput<MVOption<string>> formInput, MState<FormInput.State<Input>, string> ma)
        {
            this.formInput = formInput;
            this.ma = ma;
        }

        public override (FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            // ma runs first, so both the validated text and the state handed on come from it
            // rather than from s.
            var (value, state) = ma.State.Invoke(s);

            // Null, empty or whitespace-only text fails with exactly one RequiredError.edg; any
            // other text, untrimmed, becomes ValueSome LastName.
            FSharpResult<FSharpValueOption<LastName>, FSharpList<RequiredError>> result =
                string.IsNullOrWhiteSpace(value)
                    ? FSharpResult<FSharpValueOption<LastName>, FSharpList<RequiredError>>.NewError(
                        FSharpList<RequiredError>.Cons(RequiredError.edg, FSharpList<RequiredError>.Empty))
                    : FSharpResult<FSharpValueOption<LastName>, FSharpList<RequiredError>>.NewOk(
                        FSharpValueOption<LastName>.NewValueSome(LastName.NewLastName(value)));
            var validation = new ValidationResult<RequiredError, FSharpValueOption<LastName>>(result);

            // A Transience of ValueNone (Tag 0) counts as transient, so a field with no transience
            // flag also hides its error.
            FSharpValueOption<bool> transience = formInput.Transience.Item;
            bool isTransient = transience.Tag == 1 ? transience.Item : true;
            // While transient, a failure stays Error but with an empty list: e.g. "  " gives Error
            // [edg], which becomes Error [] so no message shows yet. Ok results are never altered.
            if (isTransient && result.IsError)
            {
                validation = new ValidationResult<RequiredError, FSharpValueOption<LastName>>(
                    FSharpResult<FSharpValueOption<LastName>, FSharpList<RequiredError>>.NewError(FSharpList<RequiredError>.Empty));
            }

            // The raw text travels with the validation, so a failing value can still be shown as
            // it was typed.
            return (new FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>(value, validation), state);
        }
    }

    /// <summary>
    /// Combines the Input produced by ma with the initial last name to yield a validated last-name
    /// entry.
    /// </summary>
    internal sealed class LastNameEntry : FSharpFunc<FormInput.State<Input>, (FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>, FormInput.State<Input>)>
    {
        public string initialValue;
        public MState<FormInput.State<Input>, Input> ma;

        internal LastNameEntry(string initialValue, MState<FormInput.State<Input>, Input> ma)
        {
            this.initialValue = initialValue;
            this.ma = ma;
        }

        public override (FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            // The Input is read from the state ma returns, and that state, not s, is threaded into
            // the following steps.
            var (input, state) = ma.State.Invoke(s);
            FormInput<MVOption<string>> lastNameInput = input.cxe;
            FSharpValueOption<string> current = lastNameInput.Input.Item;

            MState<FormInput.State<Input>, string> value;
            // Tag 0 is ValueNone: nothing typed yet, so the initial value stands in as the text to
            // validate.
            if (current.Tag == 0)
            {
                value = new MState<FormInput.State<Input>, string>(new ReturnInitialValue(initialValue));
            }
            else
            {
                string text = current.Item;
                MState<FormInput.State<Input>, Unit> reset;
                // Text equal to the initial value counts as no edit: e.g. with initial "Smith",
                // typed "Smith" replaces cxe with an empty FormInput and copies the other five
                // fields, while typed "Doe" keeps the state as it is.
                if (string.Equals(text, initialValue))
                {
                    var unchanged = new Input(input.cxd, FormInput.empty<MVOption<string>>(), input.cxf, input.cxg, input.cxh, input.cxi);
                    reset = new MState<FormInput.State<Input>, Unit>(new SetInput(unchanged));
                }
                else
                {
                    reset = new MState<FormInput.State<Input>, Unit>(KeepState.Instance);
                }
                // Nothing runs here; the steps are only built, and they run when entry's State is
                // invoked below.
                value = new MState<FormInput.State<Input>, string>(new ReturnTextAfter(text, reset));
            }

            // ValidateLastName receives lastNameInput as read before any reset, so the transience
            // it checks is that of the field as typed.
            var entry = new MState<FormInput.State<Input>, FormValueEntry<string, RequiredError, FSharpValueOption<LastName>>>(new ValidateLastName(lastNameInput, value));
            return entry.State.Invoke(state);
        }
    }

    /// <summary>
    /// Reads the current Input out of the state without changing it; it holds no data, so one
    /// shared Instance serves every use.
    /// </summary>
    internal sealed class GetInput : FSharpFunc<FormInput.State<Input>, (Input, FormInput.State<Input>)>
    {
        internal GetInput()
        {
        }

        public override (Input, FormInput.State<Input>) Invoke(FormInput.State<Input> state)
        {
            return (state.Input, state);
        }

        internal static readonly GetInput Instance = new GetInput();
    }

    /// <summary>
    /// Replaces the whole state with a new FormInput.State built only from the given Input,
    /// ignoring s; the null result is the runtime form of F# unit.
    /// </summary>
    internal sealed class SetInput : FSharpFunc<FormInput.State<Input>, (Unit, FormInput.State<Input>)>
    {
        public Input input;

        internal SetInput(Input input)
        {
            this.input = input;
        }

        public override (Unit, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            return (null, new FormInput.State<Input>(input));
        }
    }

    /// <summary>
    /// A no-op step with a unit result and the same state; LastNameEntry uses the shared Instance
    /// when no reset is needed.
    /// </summary>
    internal sealed class KeepState : FSharpFunc<FormInput.State<Input>, (Unit, FormInput.State<Input>)>
    {
        internal KeepState()
        {
        }

        public override (Unit, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            return (null, s);
        }

        internal static readonly KeepState Instance = new KeepState();
    }

    /// <summary>
    /// Runs ma only for its effect on the state, drops its unit result, and yields the stored birth
    /// date a with the updated state.
    /// </summary>
    internal sealed class BirthDateAfter : FSharpFunc<FormInput.State<Input>, (FSharpValueOption<BirthDate>, FormInput.State<Input>)>
    {
        public FSharpValueOption<BirthDate> a;
        public MState<FormInput.State<Input>, Unit> ma;

        internal BirthDateAfter(FSharpValueOption<BirthDate> a, MState<FormInput.State<Input>, Unit> ma)
        {
            this.a = a;
            this.ma = ma;
        }

        public override (FSharpValueOption<BirthDate>, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            var (_, state) = ma.State.Invoke(s);
            return (a, state);
        }
    }

    /// <summary>
    /// Birth-date counterpart of ReturnInitialValue: yields the stored optional birth date with the
    /// state unchanged.
    /// </summary>
    internal sealed class ReturnInitialBirthDate : FSharpFunc<FormInput.State<Input>, (FSharpValueOption<BirthDate>, FormInput.State<Input>)>
    {
        public FSharpValueOption<BirthDate> initialValue;

        internal ReturnInitialBirthDate(FSharpValueOption<BirthDate> initialValue)
        {
            this.initialValue = initialValue;
        }

        public override (FSharpValueOption<BirthDate>, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            return (initialValue, s);
        }
    }

    internal sealed class ValidateBirthDate : FSharpFunc<FormInput.State<Input>, (FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>, FormInput.State<Input>)>
    {
        public FormInput<MVOption<FSharpValueOption<BirthDate>>> formInput;
        public MState<FormInput.State<Input>, FSharpValueOption<BirthDate>> ma;

        internal ValidateBirthDate(FormInput<MVOption<FSharpValueOption<BirthDate>>> formInput, MState<FormInput.State<Input>, FSharpValueOption<BirthDate>> ma)
        {
            this.formInput = formInput;
            this.ma = ma;
        }

        public override (FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>, FormInput.State<Input>) Invoke(FormInput.State<Input> s)
        {
            var (value, state) = ma.State.Invoke(s);

            // Tag 1 is ValueSome. A ValueNone birth date fails with one RequiredError.edg, while a
            // present date passes as Ok, still wrapped in its ValueSome.
            FSharpResult<FSharpValueOption<BirthDate>, FSharpList<RequiredError>> result =
                value.Tag != 1
                    ? FSharpResult<FSharpValueOption<BirthDate>, FSharpList<RequiredError>>.NewError(
                        FSharpList<RequiredError>.Cons(RequiredError.edg, FSharpList<RequiredError>.Empty))
                    : FSharpResult<FSharpValueOption<BirthDate>, FSharpList<RequiredError>>.NewOk(value);
            var validation = new ValidationResult<RequiredError, FSharpValueOption<BirthDate>>(result);

            // Same transience rule as ValidateLastName: an absent or true transience turns a
            // failure into Error with an empty list.
            FSharpValueOption<bool> transience = formInput.Transience.Item;
            bool isTransient = transience.Tag == 1 ? transience.Item : true;
            if (isTransient && result.IsError)
            {
                validation = new ValidationResult<RequiredError, FSharpValueOption<BirthDate>>(
                    FSharpResult<FSharpValueOption<BirthDate>, FSharpList<RequiredError>>.NewError(FSharpList<RequiredError>.Empty));
            }

            return (new FormValueEntry<FSharpValueOption<BirthDate>, RequiredError, FSharpValueOption<BirthDate>>(value, validation), state);
        }
    }
}
