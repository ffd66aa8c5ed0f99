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
    /// The current location of the app, then each navigation.
    /// </summary>
    public interface ILocations : IObservable<TLocation>;
}
