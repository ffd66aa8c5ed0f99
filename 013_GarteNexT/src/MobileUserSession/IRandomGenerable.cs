using System;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// A type whose values can be drawn at random, as a session's verification tokens are; the
/// same Random, in the same state, gives the same value.
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IRandomGenerable<T> where T : IRandomGenerable<T>
{
    static abstract T Generate(Random random);
}
