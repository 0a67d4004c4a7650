// Stand-in for the Galralin framework's modules and the host's module loading.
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
public class DependsOnAttribute(params Type[] dependedModuleTypes) : Attribute
{
    public Type[] DependedModuleTypes { get; } = dependedModuleTypes;
}

public static class ModuleLoadingExtensions
{
    // Loads the modules, dependencies first and each once, and registers from their assemblies every concrete
    // domain service, repository and setting definition provider, as itself and as its interfaces.
    public static IServiceCollection AddGalralinModule(this IServiceCollection services, Type startModuleType)
    {
        var modules = new List<Type>();
        LoadModule(startModuleType, modules);
        var types = modules.Select(m => m.Assembly).Distinct().SelectMany(a => a.GetTypes());
        foreach (var type in types.Where(t => t.IsClass && !t.IsAbstract && IsRegistered(t)))
        {
            foreach (var serviceType in type.GetInterfaces().Prepend(type))
            {
                services.AddTransient(serviceType, type);
            }
        }
        return services;
    }

    private static void LoadModule(Type moduleType, List<Type> modules)
    {
        if (modules.Contains(moduleType))
        {
            return;
        }
        foreach (var dependedModuleType in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(d => d.DependedModuleTypes))
        {
            LoadModule(dependedModuleType, modules);
        }
        modules.Add(moduleType);
    }

    private static bool IsRegistered(Type type)
    {
        return typeof(DomainService).IsAssignableFrom(type) || typeof(SettingDefinitionProvider).IsAssignableFrom(type)
            || type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IRepository<,>));
    }
}
