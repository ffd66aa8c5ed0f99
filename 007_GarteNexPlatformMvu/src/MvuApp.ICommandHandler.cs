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
    /// Turns commands into events; every registered handler is set up once per subscription to the
    /// app.
    /// </summary>
    public interface ICommandHandler : ICommandHandler<TCommand, TEvent>;
}
