/*
 * Registers the shared MVU app and its collaborators in one call. All of them are scoped except
 * the type lookup and the IAndroid default.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using GarteNex.Mobile.App.Shared.T;
using GarteNex.Mobile.App.Shared.P;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;


public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddAppClient(this IServiceCollection services)
    {
        services
            .AddScoped<MvuApp>()
            .AddScoped<MvuApp.Store>()
            .AddScoped<MvuApp.IEnvironmentValues, EnvironmentValues>()
            .AddScoped<MvuApp.IEntityOnline, EntityOnline>()
            .AddScoped<MvuApp.ICommandHandler, CommandHandler>()
            .AddT()
            .AddP()
            .AddSingleton<ITypeLookup, TypeLookup>();
        // TryAdd leaves in place any IAndroid registered before this call, so AndroidNo is only
        // the fallback.
        services.TryAddSingleton<IAndroid, AndroidNo>();

        return services;
    }
}
