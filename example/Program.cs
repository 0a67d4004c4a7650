/*
 * Adds one favourite for a fixed user to a named list in a SQLite database, then prints all of
 * that user's favourites with their list names and a count. It reads the connection string from
 * appsettings.json in the application's base directory. It registers the DbContext and the
 * module's services, and creates the schema when the database has none. The list is looked up by
 * name for the user and created only when absent, so repeated runs with the same LIST reuse one
 * list.
 */
using System;
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.UserFavorites;
using Ixtetor.Galralin.UserFavorites.EntityFrameworkCore;
using Ixtetor.Galralin.UserFavorites.FavoriteLists;
using Ixtetor.Galralin.UserFavorites.Favorites;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

// The host's part: LIST NAME OBJECTTYPE [DESCRIPTION] adds a favourite for one fixed user.
if (args.Length < 3)
{
    Console.WriteLine("usage: LIST NAME OBJECTTYPE [DESCRIPTION]");
    // Too few arguments give exit code 1; a completed run returns 0.
    return 1;
}
var userId = Guid.Parse("3f2504e0-4f89-11d3-9a0c-0305e82c3301");
var configuration = new ConfigurationBuilder().SetBasePath(AppContext.BaseDirectory).AddJsonFile("appsettings.json").Build();
var connectionString = configuration.GetConnectionString(GalralinUserFavoritesDbProperties.ConnectionStringName);
using var services = new ServiceCollection()
    .AddDbContext<UserFavoritesDbContext>(options => options.UseSqlite(connectionString))
    .AddGalralinModule(typeof(GalralinUserFavoritesDomainModule))
    .BuildServiceProvider();
services.GetRequiredService<UserFavoritesDbContext>().Database.EnsureCreated();

// FindAsync matches the exact name within this user, so a list of the same name under another user
// is not reused.
var list = await services.GetRequiredService<IFavoriteListRepository>().FindAsync(args[0], userId)
    ?? await services.GetRequiredService<FavoriteListManager>().CreateAsync(args[0], userId);
await services.GetRequiredService<FavoriteManager>()
    .CreateAsync(list.Id, args[1], args[2], userId, description: args.Length > 3 ? args[3] : null);

var favorites = services.GetRequiredService<IFavoriteRepository>();
// With no sorting given, rows come ordered by favourite name. A favourite in no list comes back
// with a null FavoriteList, hence the ?. when printing.
foreach (var item in await favorites.GetListWithNavigationPropertiesAsync(userId: userId))
{
    Console.WriteLine($"{item.FavoriteList?.Name}: {item.Favorite.Name} ({item.Favorite.ObjectType}) {item.Favorite.Description}");
}
Console.WriteLine($"{await favorites.GetCountAsync(userId: userId)} favourites");
return 0;
