/*
 * Checks that loading the favourites module makes its managers, repositories and setting
 * definition provider resolvable. Also checks that the DbContext names both tables from the
 * module's prefix.
 */
using Ixtetor.Galralin.UserFavorites.EntityFrameworkCore;
using Ixtetor.Galralin.UserFavorites.FavoriteLists;
using Ixtetor.Galralin.UserFavorites.Favorites;
using Ixtetor.Galralin.UserFavorites.Settings;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Ixtetor.Galralin.UserFavorites.Tests;

public class ModuleLoadingTests : UserFavoritesTestBase
{
    [Fact]
    public void Loading_the_module_registers_managers_repositories_and_settings_provider()
    {
        Assert.NotNull(Get<FavoriteManager>());
        Assert.NotNull(Get<FavoriteListManager>());
        // The repository interfaces must resolve to the EF Core classes, which AddGalralinModule
        // registers under each interface they implement.
        Assert.IsType<EfCoreFavoriteRepository>(Get<IFavoriteRepository>());
        Assert.IsType<EfCoreFavoriteListRepository>(Get<IFavoriteListRepository>());
        Assert.NotNull(Get<UserFavoritesSettingDefinitionProvider>());
    }

    [Fact]
    public void Tables_are_named_from_the_db_properties()
    {
        var model = Get<UserFavoritesDbContext>().Model;

        Assert.Equal("GalralinFavorites", model.FindEntityType(typeof(Favorite)).GetTableName());
        Assert.Equal("GalralinFavoriteLists", model.FindEntityType(typeof(FavoriteList)).GetTableName());
    }
}
