using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

[CompilationMapping(SourceConstructFlags.Module)]
public static class OptionBuilders
{
    /// <summary>
    /// The computation expression builder behind option { ... }: let! stops at the first None.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class Builder
    {
        public FSharpOption<B> Bind<A, B>(FSharpOption<A> m, FSharpFunc<A, FSharpOption<B>> f) =>
            FSharpOption<A>.get_IsSome(m) ? f.Invoke(m.Value) : FSharpOption<B>.None;

        public FSharpOption<A> Return<A>(A value) => FSharpOption<A>.Some(value);

        public FSharpOption<A> ReturnFrom<A>(FSharpOption<A> m) => m;
    }
}
