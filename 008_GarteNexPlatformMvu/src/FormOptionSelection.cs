namespace GarteNex.Platform.Mvu;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static class FormOptionSelection
{
    /// Determines whether a form option has been selected.
    ///
    /// The form option information containing the selection state.
    ///
    /// 
    ///   - `true` if the option is selected; `false` otherwise.
    /// 
 
    public static bool isSelected<T>(FormOptionSelection<T> info) => info.jy;

    /// Retrieves the selection state from the provided form option information.
    ///
    /// A function that maps a boolean selection state to a value of type 'a.
    ///
    /// Form option information containing selection state and value.
    ///
    /// 
    ///   - A value of type 'a that results from applying the mapping function to the selection state.
    /// 
 
    public static a selectedAs<a, b>([InlineIfLambda] FSharpFunc<bool, a> mapping, FormOptionSelection<b> info) => mapping.Invoke(info.jy);

    /// Extract the wrapped value of type `'a` from a `FormOptionSelection<'a>`.
    ///
    /// The record containing the selection state and its associated value.
    ///
    /// 
    ///   - A value of type `'a` extracted from `info`.
    /// 
 
    public static T valueOf<T>(FormOptionSelection<T> info) => info.jz;

    /// Extract the inner value from a form option selection.
    ///
    /// A function that transforms the inner value of type 'a to a value of type 'b.
    ///
    /// The form option selection containing the inner value.
    ///
    /// 
    ///   - The result of applying <paramref name="mapping"/> to the inner value of <paramref name="info"/>.
    /// 
 
    public static b valueAs<a, b>([InlineIfLambda] FSharpFunc<a, b> mapping, FormOptionSelection<a> info) => mapping.Invoke(info.jz);

    /// Applies a mapping function to the value contained in a `FormOptionSelection`.
    ///
    /// A function that transforms a value of type 'a to a value of type 'b.
    ///
    /// The option selection to map.
    ///
    /// 
    ///   - A new `FormOptionSelection` with the transformed value.
    /// 
 
    public static FormOptionSelection<b> map<a, b>([InlineIfLambda] FSharpFunc<a, b> fab, FormOptionSelection<a> ma) => new (ma.jy, fab.Invoke(ma.jz));

    /// Constructs a new form option selection by replacing the value while preserving the selection state.
    ///
    /// The new value to assign to the selection.
    ///
    /// The existing form option selection whose selection state will be preserved.
    ///
    /// 
    ///   - A `FormOptionSelection<'a>` containing the original selection indicator and the newly provided value.
    /// 
 
    public static FormOptionSelection<a> mapTo<a, b>(a c, FormOptionSelection<b> ma) => new (ma.jy, c);
}
