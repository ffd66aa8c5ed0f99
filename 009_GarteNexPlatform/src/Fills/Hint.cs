namespace Fills;

/// <summary>
/// Carries a type and nothing else. Passed as an argument, it lets the compiler infer a type
/// parameter that no other argument names, so the caller need not spell out every type argument.
/// </summary>
public readonly struct Hint<T>
{
}
