using System.Linq;
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.UserFavorites.FavoriteLists;
using Ixtetor.Galralin.UserFavorites.Favorites;
using Ixtetor.Galralin.UserFavorites.Settings;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ixtetor.Galralin.UserFavorites.Tests;

public class ModuleLoadingTests
{
    [Fact]
    public void Loading_the_module_registers_its_managers_and_settings_provider()
    {
        var services = new ServiceCollection().AddGalralinModule(typeof(GalralinUserFavoritesDomainModule));

        var registered = services.Select(s => s.ServiceType).ToList();
        Assert.Contains(typeof(FavoriteManager), registered);
        Assert.Contains(typeof(FavoriteListManager), registered);
        Assert.Contains(typeof(UserFavoritesSettingDefinitionProvider), registered);
    }
}
