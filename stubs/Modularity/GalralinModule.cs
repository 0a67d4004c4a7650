// Stand-in for the Galralin framework's modules and the host's module loading, which cannot be had here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ixtetor.Galralin.Domain.Repositories;
using Ixtetor.Galralin.Domain.Services;
using Ixtetor.Galralin.Settings;
using Microsoft.Extensions.DependencyInjection;

namespace Ixtetor.Galralin.Modularity;

public abstract class GalralinModule
{
}

[AttributeUsage(AttributeTargets.Class)]
public class DependsOnAttribute : Attribute
{
    public Type[] DependedModuleTypes { get; }

    public DependsOnAttribute(params Type[] dependedModuleTypes)
    {
        DependedModuleTypes = dependedModuleTypes;
    }
}

public static class ModuleLoadingExtensions
{
    /// <summary>
    /// Loads the start module after the modules it depends on, each once, and registers from each loaded
    /// module's assembly every concrete domain service, repository and setting definition provider.
    /// </summary>
    public static IServiceCollection AddGalralinModule(this IServiceCollection services, Type startModuleType)
    {
        var loadedModules = new List<Type>();
        LoadModule(startModuleType, loadedModules);
        foreach (var assembly in loadedModules.Select(m => m.Assembly).Distinct())
        {
            foreach (var type in assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && IsRegistered(t)))
            {
                services.AddTransient(type);
                foreach (var serviceType in type.GetInterfaces())
                {
                    services.AddTransient(serviceType, type);
                }
            }
        }
        return services;
    }

    private static void LoadModule(Type moduleType, List<Type> loadedModules)
    {
        if (loadedModules.Contains(moduleType))
        {
            return;
        }
        foreach (var dependsOn in moduleType.GetCustomAttributes<DependsOnAttribute>())
        {
            foreach (var dependedModuleType in dependsOn.DependedModuleTypes)
            {
                LoadModule(dependedModuleType, loadedModules);
            }
        }
        loadedModules.Add(moduleType);
    }

    private static bool IsRegistered(Type type)
    {
        return typeof(DomainService).IsAssignableFrom(type)
            || typeof(SettingDefinitionProvider).IsAssignableFrom(type)
            || type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IRepository<,>));
    }
}
