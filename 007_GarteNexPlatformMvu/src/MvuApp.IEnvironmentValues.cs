using System;

namespace GarteNex.Platform.Mvu;

public abstract partial class MvuApp<
    TState,
    TEvent,
    TStateEvent,
    TLocation,
    TIdentity,
    TEnvironmentValue,
    TEntityTarget,
    TOutLocation,
    TOutValue,
    TError,
    TView,
    TCommand,
    TMvuApp
>
{
    /// <summary>
    /// The values of the host that views read besides the state, such as the language.
    /// </summary>
    public interface IEnvironmentValues : IObservable<TEnvironmentValue>;
}
