// Stand-in: one handler mapping of .NET MAUI (a view type and the handler type that shows it), kept in
// the app's service collection.
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;

namespace StandIn;

internal sealed record HandlerRegistration(Type ViewType, Type HandlerType)
{
    /// <summary>
    /// The handler type of the last mapping that fits the view, or null.
    /// </summary>
    public static Type? HandlerTypeOf(IServiceProvider services, object view) =>
        services.GetServices<HandlerRegistration>().LastOrDefault(registration => registration.ViewType.IsInstanceOfType(view))?.HandlerType;

    public sealed class Collection(IServiceCollection services) : IMauiHandlersCollection
    {
        public IMauiHandlersCollection AddHandler<TType, TTypeRender>()
            where TType : class
            where TTypeRender : class
        {
            services.AddSingleton(new HandlerRegistration(typeof(TType), typeof(TTypeRender)));
            return this;
        }
    }
}
