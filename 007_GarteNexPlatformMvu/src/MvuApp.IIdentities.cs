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
    /// The identity the app runs as, then each change of it.
    /// </summary>
    public interface IIdentities : IObservable<TIdentity>;
}
