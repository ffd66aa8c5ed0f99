using System;
using System.Reactive;

namespace Fills;

public static class FillsObserver
{
    /// <summary>
    /// An observer that passes the state with each value to onNext. Errors are rethrown and
    /// completion is ignored, as with Observer.Create.
    /// </summary>
    public static IObserver<T> Create<TState, T>(TState state, Action<TState, T> onNext, Hint<T> hint) =>
        Observer.Create<T>(value => onNext(state, value));
}
