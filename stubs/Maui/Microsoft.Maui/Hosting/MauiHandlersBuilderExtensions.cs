// Stand-in for Microsoft.Maui.Hosting.MauiHandlersBuilderExtensions (.NET MAUI): handler mappings are
// kept in the app's service collection, where the activity looks them up.
using System;
using StandIn;

namespace Microsoft.Maui.Hosting;

public static class MauiHandlersBuilderExtensions
{
    public static MauiAppBuilder ConfigureMauiHandlers(this MauiAppBuilder builder, Action<IMauiHandlersCollection>? configureDelegate)
    {
        configureDelegate?.Invoke(new HandlerRegistration.Collection(builder.Services));
        return builder;
    }
}
