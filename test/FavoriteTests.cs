/*
 * xUnit tests of favourite creation and update and of the repository's filtered, paired and
 * per-user queries. Most tests start from SeedAsync, which creates one list and three favourites
 * spread over two users. The expected names and counts below follow from that seed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixtetor.Galralin.Domain.Entities;
using Ixtetor.Galralin.UserFavorites.FavoriteLists;
using Ixtetor.Galralin.UserFavorites.Favorites;
using Xunit;

namespace Ixtetor.Galralin.UserFavorites.Tests;

public class FavoriteTests : UserFavoritesTestBase
{
    private FavoriteManager Manager => Get<FavoriteManager>();
    private IFavoriteRepository Repository => Get<IFavoriteRepository>();

    // Books (UserA) holds Dune of UserA; Alien (UserA) and Dune (UserB) are in no list.
    private async Task<(Guid Books, Favorite DuneA, Favorite Alien)> SeedAsync()
    {
        var books = (await Get<FavoriteListManager>().CreateAsync("Books", UserA)).Id;
        // Only Dune of UserA gets a ClientId and a Description, which the clientId and filterText
        // checks later rely on.
        var duneA = await Manager.CreateAsync(books, "Dune", "Book", UserA, "web", "sand");
        await Manager.CreateAsync(null, "Dune", "Book", UserB);
        return (books, duneA, await Manager.CreateAsync(null, "Alien", "Film", UserA));
    }

    [Theory]
    [InlineData(" ", "Book")]
    [InlineData("Dune", "ab")]
    [InlineData("Dune", "   ")]
    public async Task CreateAsync_refuses_a_blank_name_or_a_blank_or_too_short_objectType(string name, string objectType)
    {
        // The cases are a blank name, a two-character objectType that the manager refuses as too
        // short, and a blank objectType. None may be stored.
        await Assert.ThrowsAsync<ArgumentException>(() => Manager.CreateAsync(null, name, objectType, UserA));
        Assert.Equal(0, await Repository.GetCountAsync());
    }

    [Fact]
    public async Task UpdateAsync_overwrites_every_field_with_a_new_stamp()
    {
        var (_, duneA, _) = await SeedAsync();
        var stamp = duneA.ConcurrencyStamp;
        // Passing null for the list, client id and description clears them, which moves Dune out
        // of Books.
        await Manager.UpdateAsync(duneA.Id, null, "Arrival", "Film", UserB, null, null, stamp);

        var stored = await Fresh<IFavoriteRepository>().GetAsync(duneA.Id);
        Assert.Equal((null, "Arrival", "Film", UserB, null, null),
            (stored.FavoriteListId, stored.Name, stored.ObjectType, stored.UserId, stored.ClientId, stored.Description));
        Assert.NotEqual(stamp, stored.ConcurrencyStamp);
    }

    [Fact]
    public async Task CreateAsync_in_a_list_or_none_shows_in_GetListWithNavigationPropertiesAsync()
    {
        var (books, duneA, alien) = await SeedAsync();

        // In descending name order the three favourites are Dune, Dune, Alien, so taking two
        // leaves both Dunes.
        var sorted = await Repository.GetListWithNavigationPropertiesAsync(sorting: "Favorite.Name desc", maxResultCount: 2);
        Assert.Equal("Dune,Dune", Names(sorted.Select(x => x.Favorite)));
        var inBooks = Assert.Single(await Repository.GetListWithNavigationPropertiesAsync(favoriteListId: books));
        Assert.Equal((duneA.Id, "Books"), (inBooks.Favorite.Id, inBooks.FavoriteList.Name));
        Assert.Null((await Repository.GetWithNavigationPropertiesAsync(alien.Id)).FavoriteList);
        // Only Dune of UserA has "sand" in a searched column. "Boo" matches the ObjectType of both
        // Dunes, and Books holds one favourite of UserA.
        Assert.Equal(1, await Repository.GetCountAsync(filterText: "sand"));
        Assert.Equal(2, await Repository.GetCountAsync(objectType: "Boo"));
        Assert.Equal(1, await Repository.GetCountAsync(userId: UserA, favoriteListId: books));
    }

    [Fact]
    public async Task GetListAsync_filters_sorts_and_pages_favourites()
    {
        await SeedAsync();
        Assert.Equal("Dune", Names(await Repository.GetListAsync(clientId: "we")));
        Assert.Equal("Dune", Names(await Repository.GetListAsync(name: "Du", userId: UserA)));
        // Descending order is Dune, Dune, Alien, so skipping two leaves Alien.
        Assert.Equal("Alien", Names(await Repository.GetListAsync(sorting: "Name desc", skipCount: 2, maxResultCount: 1)));
    }

    [Fact]
    public async Task GetAsync_and_FindAsync_look_up_a_name_within_one_user()
    {
        await SeedAsync();
        Assert.Equal(UserB, (await Repository.GetAsync("Dune", UserB)).UserId);
        // Alien exists only for UserA, so for UserB FindAsync gives null and GetAsync throws.
        Assert.Null(await Repository.FindAsync("Alien", UserB));
        await Assert.ThrowsAsync<EntityNotFoundException>(() => Repository.GetAsync("Alien", UserB));
    }
}
