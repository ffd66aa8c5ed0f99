/*
 * Defines command handlers that turn one command stream into any number of event streams. It also
 * defines abstract bases whose instances are built by a nested factory interface; each base keeps
 * its factory and, in one variant, a single argument for derived handlers to use.
 */
using System;
using System.Collections.Generic;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// TCommandHandler must be the implementing type itself, so a factory's Create returns the concrete
/// handler type.
/// </summary>
public interface ICommandHandler<TCommand, TEvent, TCommandHandler>
    : ICommandHandler<TCommand, TEvent>
    where TCommandHandler : ICommandHandler<TCommand, TEvent, TCommandHandler>
{
    public abstract class Base<TFactory, TArg>
        : ICommandHandler<TCommand, TEvent, TCommandHandler>
        where TFactory : ICommandHandler<TCommand, TEvent, TCommandHandler>.Base<TFactory, TArg>.IFactory
    {
        protected readonly TFactory Parent;

        protected readonly TArg Arg;

        public abstract IEnumerable<IObservable<TEvent>> Setup(IObservable<TCommand> commands);

        protected Base(TFactory parent, TArg arg)
        {
            this.Parent = parent;
            this.Arg = arg;
        }

        public interface IFactory
        {
            TCommandHandler Create(TArg arg);
        }
    }

    public abstract class Base<TFactory>
        : ICommandHandler<TCommand, TEvent, TCommandHandler>
        where TFactory : ICommandHandler<TCommand, TEvent, TCommandHandler>.Base<TFactory>.IFactory
    {
        protected readonly TFactory Parent;

        public abstract IEnumerable<IObservable<TEvent>> Setup(IObservable<TCommand> commands);

        protected Base(TFactory parent)
        {
            this.Parent = parent;
        }

        public interface IFactory
        {
            TCommandHandler Create();
        }
    }
}

/// <summary>
/// Variance lets a handler of broader commands or narrower events stand in where narrower commands
/// or broader events are expected.
/// </summary>
public interface ICommandHandler<in TCommand, out TEvent>
{
    IEnumerable<IObservable<TEvent>> Setup(IObservable<TCommand> commands);
}
