/*
 * Checks the Mvu form entries by running each entry's state computation over a form input and
 * looking at both the value it returns and the form input it leaves behind. In TextEntry and
 * ChoiceEntry the whole form input is the field's input, so the read and write functions pass it
 * through unchanged. The tests cover when validation errors become visible and how a value equal
 * to the initial one is removed from the input. They also cover how a choice splits its options
 * around the selection and how multi-choice toggles that repeat the initial selection are dropped.
 */
using System;
using System.Linq;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.Mvu;

public class FormEntryTests
{
    /// <summary>
    /// The text entry's validation: any non-empty text is Ok, and the empty string fails with the
    /// single error "required".
    /// </summary>
    static ValidationResult<string, string> Required(string text) =>
        new(text.Length > 0
            ? FSharpResult<string, FSharpList<string>>.NewOk(text)
            : FSharpResult<string, FSharpList<string>>.NewError(ListModule.OfArray(new[] { "required" })));

    /// <summary>
    /// A form of one text field whose initial value is empty; the form input is the field's input.
    /// </summary>
    static (FormValueEntry<string, string, string> Entry, FormInput<MVOption<string>> Input) TextEntry(FormInput<MVOption<string>> input)
    {
        // The empty string is the initial value; the first function reads the field's input from
        // the form, the second writes it back by replacing the form input, and the last validates.
        var entry = FormValueEntry.fromInputState<string, FormInput<MVOption<string>>, string, string>(
            "",
            FuncConvert.FromFunc((FormInput<MVOption<string>> form) => form),
            FuncConvert.FromFunc((FormInput<MVOption<string>> field, FormInput<MVOption<string>> _) => field),
            FuncConvert.FromFunc<string, ValidationResult<string, string>>(Required));
        // The entry runs against a state built from the input; the returned state's Input is the
        // form input after the entry has run.
        var (value, state) = MState.Run(entry, FormInput.State.ofInput(input));
        return (value, state.Input);
    }

    /// <summary>
    /// Returns the error list for an error result and the empty list for Ok, so a test can check
    /// what would be shown either way.
    /// </summary>
    static FSharpList<string> Errors(ValidationResult<string, string> validationResult) =>
        validationResult.ValidationResult.IsError ? validationResult.ValidationResult.ErrorValue : FSharpList<string>.Empty;

    [Fact]
    public void AValueEntryValidatesTheEnteredValueAndShowsErrorsOnlyOnceTheInputIsFinal()
    {
        // A final, non-empty input gives the text as the value and an Ok validation.
        var (valid, _) = TextEntry(FormInput.ofNonTransientInput(MVOption.OfValue("Nino")));
        Assert.Equal("Nino", valid.Value);
        Assert.Equal(FSharpResult<string, FSharpList<string>>.NewOk("Nino"), valid.ValidationResult.ValidationResult);

        // While the input is still transient, the empty text already fails validation but carries
        // no message to show.
        var (typing, _) = TextEntry(FormInput.ofTransientInput(MVOption.OfValue("")));
        Assert.True(typing.ValidationResult.ValidationResult.IsError);
        Assert.Empty(Errors(typing.ValidationResult));

        // With no input at all, no errors are shown either.
        var (untouched, _) = TextEntry(FormInput.empty<MVOption<string>>());
        Assert.Empty(Errors(untouched.ValidationResult));

        // Only a final empty input shows the "required" message.
        var (final, _) = TextEntry(FormInput.ofNonTransientInput(MVOption.OfValue("")));
        Assert.Equal(new[] { "required" }, Errors(final.ValidationResult));
    }

    [Fact]
    public void AValueEqualToTheInitialOneIsClearedFromTheFormInput()
    {
        // A value that differs from the initial one stays in the form input unchanged.
        var (_, kept) = TextEntry(FormInput.ofNonTransientInput(MVOption.OfValue("Nino")));
        Assert.Equal(FormInput.ofNonTransientInput(MVOption.OfValue("Nino")), kept);

        // The empty text equals the initial value, so the entry still reports it as its value but
        // the form input is reset to empty.
        var (entry, cleared) = TextEntry(FormInput.ofNonTransientInput(MVOption.OfValue("")));
        Assert.Equal("", entry.Value);
        Assert.Equal(FormInput.empty<MVOption<string>>(), cleared);
    }

    static FormChoiceEntry<string, string, string, string> ChoiceEntry(FormInput<MVOption<string>> input)
    {
        // Three options keyed a, b and c, with a passed as the initial choice.
        var options = ListModule.OfArray(new[] { Identified.OfValues("a", "A"), Identified.OfValues("b", "B"), Identified.OfValues("c", "C") });
        var entry = FormChoiceEntry.fromInputState<string, string, FormInput<MVOption<string>>, string, string>(
            options,
            "a",
            FuncConvert.FromFunc((FormInput<MVOption<string>> form) => form),
            FuncConvert.FromFunc((FormInput<MVOption<string>> field, FormInput<MVOption<string>> _) => field),
            FuncConvert.FromFunc((string key) => new ValidationResult<string, string>(FSharpResult<string, FSharpList<string>>.NewOk(key))));
        // Only the entry is needed here, so the resulting state is dropped.
        return MState.Run(entry, FormInput.State.ofInput(input)).Item1;
    }

    [Fact]
    public void AChoiceEntrySplitsTheOptionsAroundTheSelectionAndFallsBackToTheFirstForAnUnknownKey()
    {
        // Choosing b leaves a before the selection and c after it.
        var chosen = ChoiceEntry(FormInput.ofNonTransientInput(MVOption.OfValue("b")));
        Assert.Equal(new[] { "a" }, chosen.OptionsBefore.Select(option => option.Key));
        Assert.Equal("b", chosen.OptionSelected.Key);
        Assert.Equal(new[] { "c" }, chosen.OptionsAfter.Select(option => option.Key));
        Assert.Equal(FSharpResult<string, FSharpList<string>>.NewOk("b"), chosen.ValidationResult.ValidationResult);

        // The key z matches no option, so the selection falls back to a, which is both the first
        // option and the initial one, and validation reports an error.
        var unknown = ChoiceEntry(FormInput.ofNonTransientInput(MVOption.OfValue("z")));
        Assert.Empty(unknown.OptionsBefore);
        Assert.Equal("a", unknown.OptionSelected.Key);
        Assert.True(unknown.ValidationResult.ValidationResult.IsError);
    }

    [Fact]
    public void AMultiChoiceEntryAppliesTogglesAndDropsThoseThatRepeatTheSelection()
    {
        var options = ListModule.OfArray(new[] { Identified.OfValues("a", "A"), Identified.OfValues("b", "B"), Identified.OfValues("c", "C") });
        // Two toggles appended into one map: select a and select b.
        var toggles = FormInput.ofNonTransientInput(MMap<string, bool>.Append(MMap.OfKeyValue("a", true), MMap.OfKeyValue("b", true)));
        // The initial selection is {a}, and validation counts the options that end up selected.
        var entry = FormMultiChoiceEntry.fromInputState<string, string, FormInput<MMap<string, bool>>, string, int>(
            options,
            SetModule.OfArray(new[] { "a" }),
            FuncConvert.FromFunc((FormInput<MMap<string, bool>> form) => form),
            FuncConvert.FromFunc((FormInput<MMap<string, bool>> field, FormInput<MMap<string, bool>> _) => field),
            FuncConvert.FromFunc((FSharpList<Identified<string, FormOptionSelection<string>>> selections) =>
                new ValidationResult<string, int>(FSharpResult<int, FSharpList<string>>.NewOk(selections.Count(selection => selection.Value.IsSelected)))));

        var (value, state) = MState.Run(entry, FormInput.State.ofInput(toggles));

        // a stays selected, b becomes selected and c is untouched.
        Assert.Equal(new[] { true, true, false }, value.Options.Select(option => option.Value.IsSelected));
        // Two selected options give Ok 2.
        Assert.Equal(FSharpResult<int, FSharpList<string>>.NewOk(2), value.ValidationResult.ValidationResult);
        // "a" was selected already, so only the toggle of "b" stays in the form input.
        Assert.Equal(new[] { "b" }, state.Input.Input.Item.Select(toggle => toggle.Key));
    }
}
