/*
 * Holds the builder for value-option computation expressions: Bind unwraps or stops, Return wraps,
 * and ReturnFrom passes a value option through unchanged.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

[CompilationMapping(SourceConstructFlags.Module)]
public static class Builders
{
    /// <summary>
    /// The computation expression builder behind voption { ... }: let! stops at the first
    /// ValueNone.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class Builder
    {
        /// <summary>
        /// f runs only for ValueSome. A ValueNone skips it and becomes ValueNone of the new type.
        /// </summary>
        public FSharpValueOption<B> Bind<A, B>(FSharpValueOption<A> m, FSharpFunc<A, FSharpValueOption<B>> f) =>
            m.IsSome ? f.Invoke(m.Value) : FSharpValueOption<B>.ValueNone;

        public FSharpValueOption<A> Return<A>(A value) => FSharpValueOption<A>.NewValueSome(value);

        public FSharpValueOption<A> ReturnFrom<A>(FSharpValueOption<A> m) => m;
    }
}
