namespace Fills;

/// <summary>
/// Same as TrySelector with an argument passed in first, so the selector needs to capture nothing.
/// </summary>
public delegate bool TrySelector<TArg, TSource, TResult>(TArg arg, TSource source, out TResult result);
