/*
 * Builds state steps that turn a multi-choice form's pending per-option true/false changes into a
 * list of options flagged as selected, plus a validation result. Changes that already match the
 * computed selection are pruned along the way. Each public builder wraps a chain of FSharpFunc
 * step objects in an MState over FormInput.State. The first step reads the model from the state,
 * an input step folds the changes in the model's FormInput over the initially selected keys, and a
 * validated step applies any model update and then runs the validator. The mapped variant converts
 * each change key to an option key through mapping, while the unmapped variant uses change keys
 * directly and mirrors the mapped classes one for one. The state is replaced only when pruning
 * removed at least one change, and the pruned input is then written back through inputSetter.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// The builders only wrap step objects in an MState; no work happens until its State function is
/// invoked with a FormInput.State.
/// </summary>
public static class FormMultiChoiceEntry
{
    /// <summary>
    /// Change keys of type c are turned into option keys by mapping before comparison, so several
    /// change keys may map to one option; the fold then lets the later key in map order decide that
    /// option's selection.
    /// </summary>
    public static MState<FormInput.State<d>, FormMultiChoiceEntry<a, b, e, f>>
        fromInputStateMapped<a, b, c, d, e, f>
        (
            FSharpList<Identified<a, b>> options,
            FSharpSet<a> initiallySelectedOptionKeys,
            [InlineIfLambda] FSharpFunc<c, a> mapping,
            [InlineIfLambda] FSharpFunc<d, FormInput<MMap<c, bool>>> inputGetter,
            [InlineIfLambda] FSharpFunc<FormInput<MMap<c, bool>>, FSharpFunc<d, d>> inputSetter,
            [InlineIfLambda] FSharpFunc<FSharpList<Identified<a, FormOptionSelection<b>>>, ValidationResult<e, f>> validator
        )
    {
        // This first step yields the current model as its value and leaves the state untouched;
        // MappedInputStep runs it before reading the input.
        var ma = new MState<FormInput.State<d>, d>(ValueFromState<d>.Instance);

        return new MState<FormInput.State<d>, FormMultiChoiceEntry<a, b, e, f>>(
            new MappedInputStep<a, b, c, d, e, f>(
                options,
                initiallySelectedOptionKeys,
                mapping,
                inputGetter,
                inputSetter,
                validator,
                ma));
    }

    /// <summary>
    /// Variant where the change map is keyed by the option key type itself, so no mapping function
    /// is taken.
    /// </summary>
    public static MState<FormInput.State<c>, FormMultiChoiceEntry<a, b, d, e>>
        fromInputState<a, b, c, d, e>
        (
            FSharpList<Identified<a, b>> options,
            FSharpSet<a> initiallySelectedOptionKeys,
            [InlineIfLambda] FSharpFunc<c, FormInput<MMap<a, bool>>> inputGetter,
            [InlineIfLambda] FSharpFunc<FormInput<MMap<a, bool>>, FSharpFunc<c, c>> inputSetter,
            [InlineIfLambda] FSharpFunc<FSharpList<Identified<a, FormOptionSelection<b>>>, ValidationResult<d, e>> validator
        )
    {
        var ma = new MState<FormInput.State<c>, c>(StateValueExtractor<c>.Instance);

        return new MState<FormInput.State<c>, FormMultiChoiceEntry<a, b, d, e>>(
            new InputSelectionStep<a, b, c, d, e>(
                options,
                initiallySelectedOptionKeys,
                inputGetter,
                inputSetter,
                validator,
                ma));
    }

    /// <summary>
    /// Returns the model held in lg together with the same state object; one shared instance is
    /// enough because the class carries no data.
    /// </summary>
    internal sealed class ValueFromState<d> : FSharpFunc<FormInput.State<d>, (d, FormInput.State<d>)>
    {
        internal static readonly ValueFromState<d> Instance = new ValueFromState<d>();

        internal ValueFromState()
        {
        }

        public override (d, FormInput.State<d>) Invoke(FormInput.State<d> state) =>
            (state.lg, state);
    }

    /// <summary>
    /// Fold step over the stored changes; the accumulator pairs the changes still kept with the
    /// selection built so far.
    /// </summary>
    internal sealed class SelectionFolder<a, c>
        : OptimizedClosures.FSharpFunc<(FSharpMap<c, bool>, FSharpSet<a>), c, bool, (FSharpMap<c, bool>, FSharpSet<a>)>
    {
        public FSharpFunc<c, a> mapping;

        internal SelectionFolder(FSharpFunc<c, a> mapping)
        {
            this.mapping = mapping;
        }

        public override (FSharpMap<c, bool>, FSharpSet<a>) Invoke((FSharpMap<c, bool>, FSharpSet<a>) accumulator, c key, bool value)
        {
            var (changes, selectedOptionKeys) = accumulator;
            var optionKey = mapping.Invoke(key);
            // The test is made against the selection accumulated so far, not the initial set, so
            // an earlier key that mapped to the same option affects this check.
            var isSelected = SetModule.Contains(optionKey, selectedOptionKeys);

            // A change equal to the current selection is redundant and dropped. Example: initial
            // {A}, change x→true with x mapping to A gives isSelected true, so x is removed;
            // change y→true with y mapping to B is kept and B is added.
            var remainingChanges = value == isSelected
                ? MapModule.Remove(key, changes)
                : changes;

            // The selection always follows the change value, whether the change was kept or
            // dropped.
            var updatedOptionKeys = value
                ? SetModule.Add(optionKey, selectedOptionKeys)
                : SetModule.Remove(optionKey, selectedOptionKeys);

            return (remainingChanges, updatedOptionKeys);
        }
    }

    /// <summary>
    /// Used when pruning removed nothing; it returns unit (null in F#) and the same state object,
    /// so the model is not rewritten.
    /// </summary>
    internal sealed class UnchangedStateStep<d> : FSharpFunc<FormInput.State<d>, (Unit, FormInput.State<d>)>
    {
        internal static readonly UnchangedStateStep<d> Instance = new UnchangedStateStep<d>();

        internal UnchangedStateStep()
        {
        }

        public override (Unit, FormInput.State<d>) Invoke(FormInput.State<d> s) =>
            (null, s);
    }

    /// <summary>
    /// Replaces the whole state with a new one wrapping the updated model; the incoming state is
    /// ignored.
    /// </summary>
    internal sealed class ApplyInputStep<d> : FSharpFunc<FormInput.State<d>, (Unit, FormInput.State<d>)>
    {
        public d input;

        internal ApplyInputStep(d input)
        {
            this.input = input;
        }

        public override (Unit, FormInput.State<d>) Invoke(FormInput.State<d> s) =>
            (null, new FormInput.State<d>(input));
    }

    /// <summary>
    /// Pairs each option with a flag saying whether its key is in the final selection, keeping the
    /// option's value and its place in the list.
    /// </summary>
    internal sealed class OptionSelectionMapper<a, b>
        : FSharpFunc<Identified<a, b>, Identified<a, FormOptionSelection<b>>>
    {
        public FSharpSet<a> selectedOptionKeys;

        internal OptionSelectionMapper(FSharpSet<a> selectedOptionKeys)
        {
            this.selectedOptionKeys = selectedOptionKeys;
        }

        public override Identified<a, FormOptionSelection<b>> Invoke(Identified<a, b> option)
        {
            var isSelected = SetModule.Contains(option.Key, selectedOptionKeys);
            return new Identified<a, FormOptionSelection<b>>(
                option.Key,
                new FormOptionSelection<b>(isSelected, option.Value));
        }
    }

    /// <summary>
    /// Final step: it applies the pending model update, then builds the entry from the selection
    /// computed earlier by MappedInputStep.
    /// </summary>
    internal sealed class ValidatedEntryStep<a, b, c, d, e, f>
        : FSharpFunc<FormInput.State<d>, (FormMultiChoiceEntry<a, b, e, f>, FormInput.State<d>)>
    {
        public FSharpList<Identified<a, b>> options;
        public FSharpFunc<FSharpList<Identified<a, FormOptionSelection<b>>>, ValidationResult<e, f>> validator;
        public FormInput<MMap<c, bool>> formInput;
        public FSharpSet<a> selectedOptionKeys;
        public MState<FormInput.State<d>, Unit> PriorStep;

        internal ValidatedEntryStep(
            FSharpList<Identified<a, b>> options,
            FSharpFunc<FSharpList<Identified<a, FormOptionSelection<b>>>, ValidationResult<e, f>> validator,
            FormInput<MMap<c, bool>> formInput,
            FSharpSet<a> selectedOptionKeys,
            MState<FormInput.State<d>, Unit> priorStep)
        {
            this.options = options;
            this.validator = validator;
            this.formInput = formInput;
            this.selectedOptionKeys = selectedOptionKeys;
            PriorStep = priorStep;
        }

        public override (FormMultiChoiceEntry<a, b, e, f>, FormInput.State<d>) Invoke(FormInput.State<d> s)
        {
            // The update runs first so that the returned state carries the model with pruned
            // changes; its unit value is discarded.
            var (_, state) = PriorStep.State.Invoke(s);

            var selections = ListModule.Map<Identified<a, b>, Identified<a, FormOptionSelection<b>>>(
                new OptionSelectionMapper<a, b>(selectedOptionKeys),
                options);

            // The validator sees every option, selected or not, in the order of the options list.
            var validationResult = validator.Invoke(selections);

            // formInput is the input read before pruning, so this flag comes from the original
            // input. When ju.Item is absent or true, an error result is replaced by an error with
            // an empty list, so it stays an error but carries no messages; an Ok value passes
            // through unchanged.
            if (ValueOption.DefaultValue(true, formInput.ju.Item))
            {
                var result = validationResult.ValidationResult;
                var shownResult = result.IsError
                    ? FSharpResult<f, FSharpList<e>>.NewError(FSharpList<e>.Empty)
                    : FSharpResult<f, FSharpList<e>>.NewOk(result.ResultValue);
                validationResult = new ValidationResult<e, f>(shownResult);
            }

            // The state returned here is the one produced by the update step, not the s that was
            // passed in.
            return (new FormMultiChoiceEntry<a, b, e, f>(selections, validationResult), state);
        }
    }

    /// <summary>
    /// Reads the model, computes the selection and the pruned changes, and chooses the update step
    /// that ValidatedEntryStep will apply.
    /// </summary>
    internal sealed class MappedInputStep<a, b, c, d, e, f>
        : FSharpFunc<FormInput.State<d>, (FormMultiChoiceEntry<a, b, e, f>, FormInput.State<d>)>
    {
        public FSharpList<Identified<a, b>> options;
        public FSharpSet<a> initiallySelectedOptionKeys;
        public FSharpFunc<c, a> mapping;
        public FSharpFunc<d, FormInput<MMap<c, bool>>> inputGetter;
        public FSharpFunc<FormInput<MMap<c, bool>>, FSharpFunc<d, d>> inputSetter;
        public FSharpFunc<FSharpList<Identified<a, FormOptionSelection<b>>>, ValidationResult<e, f>> validator;
        public MState<FormInput.State<d>, d> PriorStep;

        internal MappedInputStep(
            FSharpList<Identified<a, b>> options,
            FSharpSet<a> initiallySelectedOptionKeys,
            FSharpFunc<c, a> mapping,
            FSharpFunc<d, FormInput<MMap<c, bool>>> inputGetter,
            FSharpFunc<FormInput<MMap<c, bool>>, FSharpFunc<d, d>> inputSetter,
            FSharpFunc<FSharpList<Identified<a, FormOptionSelection<b>>>, ValidationResult<e, f>> validator,
            MState<FormInput.State<d>, d> priorStep)
        {
            this.options = options;
            this.initiallySelectedOptionKeys = initiallySelectedOptionKeys;
            this.mapping = mapping;
            this.inputGetter = inputGetter;
            this.inputSetter = inputSetter;
            this.validator = validator;
            PriorStep = priorStep;
        }

        public override (FormMultiChoiceEntry<a, b, e, f>, FormInput.State<d>) Invoke(FormInput.State<d> s)
        {
            // PriorStep is the ValueFromState step, so state is the same object as s and model is
            // its lg.
            var (model, state) = PriorStep.State.Invoke(s);

            var formInput = inputGetter.Invoke(model);
            // The map inside jv is both the data being folded and the starting set of kept
            // changes, which the fold only ever shrinks.
            var changes = formInput.jv.Item;

            // Fold walks the changes in key order starting from the initial selection; an empty
            // change map yields the initial selection and prunes nothing.
            var (remainingChanges, selectedOptionKeys) =
                MapModule.Fold<c, bool, (FSharpMap<c, bool>, FSharpSet<a>)>(
                    new SelectionFolder<a, c>(mapping),
                    (changes, initiallySelectedOptionKeys),
                    changes);

            MState<FormInput.State<d>, Unit> update;
            // FSharpMap equality is structural, so this holds exactly when no change was pruned,
            // and the model is then left alone.
            if (EqualityComparer<FSharpMap<c, bool>>.Default.Equals(remainingChanges, changes))
            {
                update = new MState<FormInput.State<d>, Unit>(UnchangedStateStep<d>.Instance);
            }
            else
            {
                // When every change was pruned, the input is reset to FormInput.empty, which drops
                // ju as well; otherwise ju is kept together with the smaller map.
                var updatedInput = MapModule.IsEmpty(remainingChanges)
                    ? FormInput.empty<MMap<c, bool>>()
                    : new FormInput<MMap<c, bool>>(formInput.ju, MMap<c, bool>.NewMMap(remainingChanges));
                // inputSetter is curried; InvokeFast applies both arguments at once, writing the
                // new input into the model.
                var updatedModel = FSharpFunc<FormInput<MMap<c, bool>>, d>.InvokeFast(inputSetter, updatedInput, model);
                update = new MState<FormInput.State<d>, Unit>(new ApplyInputStep<d>(updatedModel));
            }

            // The update is not run here; it is handed to ValidatedEntryStep, which runs it before
            // building the entry.
            var entry = new MState<FormInput.State<d>, FormMultiChoiceEntry<a, b, e, f>>(
                new ValidatedEntryStep<a, b, c, d, e, f>(options, validator, formInput, selectedOptionKeys, update));

            return entry.State.Invoke(state);
        }
    }

    /// <summary>
    /// Same role as ValueFromState, for the unmapped builder.
    /// </summary>
    internal sealed class StateValueExtractor<c> : FSharpFunc<FormInput.State<c>, (c, FormInput.State<c>)>
    {
        internal static readonly StateValueExtractor<c> Instance = new StateValueExtractor<c>();

        internal StateValueExtractor()
        {
        }

        public override (c, FormInput.State<c>) Invoke(FormInput.State<c> state) =>
            (state.lg, state);
    }

    /// <summary>
    /// Like SelectionFolder, but the change key is itself the option key, so each option is visited
    /// at most once because map keys are unique.
    /// </summary>
    internal sealed class KeySelectionFolder<a>
        : OptimizedClosures.FSharpFunc<(FSharpMap<a, bool>, FSharpSet<a>), a, bool, (FSharpMap<a, bool>, FSharpSet<a>)>
    {
        internal static readonly KeySelectionFolder<a> Instance = new KeySelectionFolder<a>();

        internal KeySelectionFolder()
        {
        }

        public override (FSharpMap<a, bool>, FSharpSet<a>) Invoke((FSharpMap<a, bool>, FSharpSet<a>) accumulator, a key, bool value)
        {
            var (changes, selectedOptionKeys) = accumulator;
            var isSelected = SetModule.Contains(key, selectedOptionKeys);

            // Example: initial {A} with changes {A→false, B→true} drops nothing and yields {B};
            // changes {A→true} drops A and leaves an empty map.
            var remainingChanges = value == isSelected
                ? MapModule.Remove(key, changes)
                : changes;

            var updatedOptionKeys = value
                ? SetModule.Add(key, selectedOptionKeys)
                : SetModule.Remove(key, selectedOptionKeys);

            return (remainingChanges, updatedOptionKeys);
        }
    }

    /// <summary>
    /// Unit step for the unmapped builder that keeps the state as it is.
    /// </summary>
    internal sealed class NoChangeStateStep<c> : FSharpFunc<FormInput.State<c>, (Unit, FormInput.State<c>)>
    {
        internal static readonly NoChangeStateStep<c> Instance = new NoChangeStateStep<c>();

        internal NoChangeStateStep()
        {
        }

        public override (Unit, FormInput.State<c>) Invoke(FormInput.State<c> s) =>
            (null, s);
    }

    /// <summary>
    /// Replaces the state with one wrapping the updated model, as ApplyInputStep does.
    /// </summary>
    internal sealed class ApplyInputStepAlt<c> : FSharpFunc<FormInput.State<c>, (Unit, FormInput.State<c>)>
    {
        public c input;

        internal ApplyInputStepAlt(c input)
        {
            this.input = input;
        }

        public override (Unit, FormInput.State<c>) Invoke(FormInput.State<c> s) =>
            (null, new FormInput.State<c>(input));
    }

    /// <summary>
    /// Flags each option by membership of its key in the final selection, as OptionSelectionMapper
    /// does.
    /// </summary>
    internal sealed class SelectionMarkingMapper<a, b>
        : FSharpFunc<Identified<a, b>, Identified<a, FormOptionSelection<b>>>
    {
        public FSharpSet<a> selectedOptionKeys;

        internal SelectionMarkingMapper(FSharpSet<a> selectedOptionKeys)
        {
            this.selectedOptionKeys = selectedOptionKeys;
        }

        public override Identified<a, FormOptionSelection<b>> Invoke(Identified<a, b> option) =>
            new Identified<a, FormOptionSelection<b>>(
                option.Key,
                new FormOptionSelection<b>(SetModule.Contains(option.Key, selectedOptionKeys), option.Value));
    }

    /// <summary>
    /// Mirrors ValidatedEntryStep for change maps keyed by the option key type.
    /// </summary>
    internal sealed class ValidatedSelectionStep<a, b, c, d, e>
        : FSharpFunc<FormInput.State<c>, (FormMultiChoiceEntry<a, b, d, e>, FormInput.State<c>)>
    {
        public FSharpList<Identified<a, b>> options;
        public FSharpFunc<FSharpList<Identified<a, FormOptionSelection<b>>>, ValidationResult<d, e>> validator;
        public FormInput<MMap<a, bool>> formInput;
        public FSharpSet<a> selectedOptionKeys;
        public MState<FormInput.State<c>, Unit> PriorStep;

        internal ValidatedSelectionStep(
            FSharpList<Identified<a, b>> options,
            FSharpFunc<FSharpList<Identified<a, FormOptionSelection<b>>>, ValidationResult<d, e>> validator,
            FormInput<MMap<a, bool>> formInput,
            FSharpSet<a> selectedOptionKeys,
            MState<FormInput.State<c>, Unit> priorStep)
        {
            this.options = options;
            this.validator = validator;
            this.formInput = formInput;
            this.selectedOptionKeys = selectedOptionKeys;
            PriorStep = priorStep;
        }

        public override (FormMultiChoiceEntry<a, b, d, e>, FormInput.State<c>) Invoke(FormInput.State<c> s)
        {
            // Runs the update first so the returned state holds the model with the pruned input.
            var (_, state) = PriorStep.State.Invoke(s);

            var selections = ListModule.Map<Identified<a, b>, Identified<a, FormOptionSelection<b>>>(
                new SelectionMarkingMapper<a, b>(selectedOptionKeys),
                options);

            var validationResult = validator.Invoke(selections);

            // The flag is read from the input before pruning; when it is absent or true, error
            // messages are emptied while Ok passes through.
            if (ValueOption.DefaultValue(true, formInput.ju.Item))
            {
                var result = validationResult.ValidationResult;
                var shownResult = result.IsError
                    ? FSharpResult<e, FSharpList<d>>.NewError(FSharpList<d>.Empty)
                    : FSharpResult<e, FSharpList<d>>.NewOk(result.ResultValue);
                validationResult = new ValidationResult<d, e>(shownResult);
            }

            return (new FormMultiChoiceEntry<a, b, d, e>(selections, validationResult), state);
        }
    }

    /// <summary>
    /// Mirrors MappedInputStep but folds with the shared KeySelectionFolder instance instead of a
    /// per-call mapping closure.
    /// </summary>
    internal sealed class InputSelectionStep<a, b, c, d, e>
        : FSharpFunc<FormInput.State<c>, (FormMultiChoiceEntry<a, b, d, e>, FormInput.State<c>)>
    {
        public FSharpList<Identified<a, b>> options;
        public FSharpSet<a> initiallySelectedOptionKeys;
        public FSharpFunc<c, FormInput<MMap<a, bool>>> inputGetter;
        public FSharpFunc<FormInput<MMap<a, bool>>, FSharpFunc<c, c>> inputSetter;
        public FSharpFunc<FSharpList<Identified<a, FormOptionSelection<b>>>, ValidationResult<d, e>> validator;
        public MState<FormInput.State<c>, c> PriorStep;

        internal InputSelectionStep(
            FSharpList<Identified<a, b>> options,
            FSharpSet<a> initiallySelectedOptionKeys,
            FSharpFunc<c, FormInput<MMap<a, bool>>> inputGetter,
            FSharpFunc<FormInput<MMap<a, bool>>, FSharpFunc<c, c>> inputSetter,
            FSharpFunc<FSharpList<Identified<a, FormOptionSelection<b>>>, ValidationResult<d, e>> validator,
            MState<FormInput.State<c>, c> priorStep)
        {
            this.options = options;
            this.initiallySelectedOptionKeys = initiallySelectedOptionKeys;
            this.inputGetter = inputGetter;
            this.inputSetter = inputSetter;
            this.validator = validator;
            PriorStep = priorStep;
        }

        public override (FormMultiChoiceEntry<a, b, d, e>, FormInput.State<c>) Invoke(FormInput.State<c> s)
        {
            var (model, state) = PriorStep.State.Invoke(s);

            var formInput = inputGetter.Invoke(model);
            // Pending changes keyed by option key; they seed both the fold input and the
            // kept-changes accumulator.
            var changes = formInput.jv.Item;

            // Starts from the initially selected keys, so with no changes the selection equals
            // that set.
            var (remainingChanges, selectedOptionKeys) =
                MapModule.Fold<a, bool, (FSharpMap<a, bool>, FSharpSet<a>)>(
                    KeySelectionFolder<a>.Instance,
                    (changes, initiallySelectedOptionKeys),
                    changes);

            MState<FormInput.State<c>, Unit> update;
            // Structural equality means no change was pruned, so the no-op step is used and the
            // model is not rewritten.
            if (EqualityComparer<FSharpMap<a, bool>>.Default.Equals(remainingChanges, changes))
            {
                update = new MState<FormInput.State<c>, Unit>(NoChangeStateStep<c>.Instance);
            }
            else
            {
                // Reset to FormInput.empty when nothing remains; otherwise keep ju with the
                // reduced map.
                var updatedInput = MapModule.IsEmpty(remainingChanges)
                    ? FormInput.empty<MMap<a, bool>>()
                    : new FormInput<MMap<a, bool>>(formInput.ju, MMap<a, bool>.NewMMap(remainingChanges));
                // Writes the pruned input into the model through the curried setter.
                var updatedModel = FSharpFunc<FormInput<MMap<a, bool>>, c>.InvokeFast(inputSetter, updatedInput, model);
                update = new MState<FormInput.State<c>, Unit>(new ApplyInputStepAlt<c>(updatedModel));
            }

            var entry = new MState<FormInput.State<c>, FormMultiChoiceEntry<a, b, d, e>>(
                new ValidatedSelectionStep<a, b, c, d, e>(options, validator, formInput, selectedOptionKeys, update));

            // Running the entry step applies the update and returns the entry with the resulting
            // state.
            return entry.State.Invoke(state);
        }
    }
}
