/*
 * Exposes the record's one field as a module function, returning the F# Result that is Ok with the
 * value or Error with the list of errors; passing a null record throws NullReferenceException.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

[CompilationMapping(SourceConstructFlags.Module)]
public static class ValidationResult
{
    /// <summary>The value, or the errors found.</summary>
    public static FSharpResult<TResult, FSharpList<TError>> ResultOf<TError, TResult>(ValidationResult<TError, TResult> validationResult) =>
        validationResult.ValidationResult;
}
