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
    /// Opens the live feed of each entity target that a run names; see IEntityOnline.
    /// </summary>
    public interface IEntityOnline : IEntityOnline<TEntityTarget, TState, TEvent>;
}
