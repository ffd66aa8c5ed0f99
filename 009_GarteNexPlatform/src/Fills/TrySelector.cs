namespace Fills;

/// <summary>
/// Selects a result from a source where one exists; result is meaningful only when true is
/// returned.
/// </summary>
public delegate bool TrySelector<TSource, TResult>(TSource source, out TResult result);
