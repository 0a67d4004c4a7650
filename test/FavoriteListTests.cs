/*
 * xUnit tests of favourite list creation, update and querying, each on a fresh in-memory database
 * from UserFavoritesTestBase. Creation and update go through FavoriteListManager, and reads use
 * IFavoriteListRepository. Reads often come from a new scope, so the stored row is checked rather
 * than an entity a context still tracks.
 */
using System;
using System.Threading.Tasks;
using Ixtetor.Galralin.Domain.Entities;
using Ixtetor.Galralin.UserFavorites.FavoriteLists;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Ixtetor.Galralin.UserFavorites.Tests;

public class FavoriteListTests : UserFavoritesTestBase
{
    private FavoriteListManager Manager => Get<FavoriteListManager>();
    private IFavoriteListRepository Repository => Get<IFavoriteListRepository>();

    [Theory]
    [InlineData("   ", null)]
    [InlineData("long", null)]
    [InlineData("Books", "long")]
    public async Task CreateAsync_refuses_a_blank_or_too_long_name_or_clientId(string name, string clientId)
    {
        // Long turns "long" into a 129-character string, so the cases are a blank name, an
        // overlong name and an overlong clientId. After each refusal nothing may be stored.
        await Assert.ThrowsAsync<ArgumentException>(() => Manager.CreateAsync(Long(name), UserA, Long(clientId)));
        Assert.Equal(0, await Repository.GetCountAsync());
    }

    [Fact]
    public async Task UpdateAsync_replaces_the_fields_checks_the_stamp_and_gives_a_new_one()
    {
        var list = await Manager.CreateAsync("Books", UserA, "web");
        var stamp = list.ConcurrencyStamp;
        // An unknown id raises EntityNotFoundException. A stamp differing from the stored one
        // makes the save fail with DbUpdateConcurrencyException, and the stored name stays Books.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => Manager.UpdateAsync(Guid.NewGuid(), "Films", UserA));
        await Assert.ThrowsAsync<DbUpdateConcurrencyException>(() => Manager.UpdateAsync(list.Id, "Films", UserA, null, "stale"));
        Assert.Equal("Books", (await Fresh<IFavoriteListRepository>().GetAsync(list.Id)).Name);

        // A fresh manager keeps the changes left in the first context by the failed save out of
        // this update. Passing the stamp the list was created with lets the update through.
        await Fresh<FavoriteListManager>().UpdateAsync(list.Id, "Films", UserB, null, stamp);
        var stored = await Fresh<IFavoriteListRepository>().GetAsync(list.Id);
        // Passing null for clientId replaces "web", so the update overwrites every field rather
        // than merging.
        Assert.Equal(("Films", UserB, null), (stored.Name, stored.UserId, stored.ClientId));
        Assert.NotEqual(stamp, stored.ConcurrencyStamp);

        // With no stamp argument the update still succeeds, even though the stamp changed in the
        // previous step.
        await Fresh<FavoriteListManager>().UpdateAsync(list.Id, "Music", UserA);
        Assert.Equal("Music", (await Fresh<IFavoriteListRepository>().GetAsync(list.Id)).Name);
    }

    [Fact]
    public async Task GetListAsync_filters_sorts_and_pages_and_GetCountAsync_matches_it()
    {
        await Manager.CreateAsync("Books", UserA, "web");
        await Manager.CreateAsync("Music", UserA, "app");
        await Manager.CreateAsync("Films", UserB, "web");

        // A blank filterText filters nothing, and the default order is by Name. "us" matches only
        // Music, while "web" matches two lists through ClientId.
        Assert.Equal("Books,Films,Music", Names(await Repository.GetListAsync(filterText: " ")));
        Assert.Equal("Music", Names(await Repository.GetListAsync(filterText: "us")));
        Assert.Equal("Books,Films", Names(await Repository.GetListAsync(filterText: "web")));
        Assert.Equal("Music", Names(await Repository.GetListAsync(clientId: "ap")));
        Assert.Equal("Films", Names(await Repository.GetListAsync(name: "Fil")));
        Assert.Equal("Books,Music", Names(await Repository.GetListAsync(userId: UserA)));
        // Descending order is Music, Films, Books, so skipping one and taking one leaves Films.
        Assert.Equal("Films", Names(await Repository.GetListAsync(sorting: "Name desc", skipCount: 1, maxResultCount: 1)));
        Assert.Equal(2, await Repository.GetCountAsync(clientId: "web"));
    }

    [Fact]
    public async Task GetAsync_and_FindAsync_look_up_a_name_within_one_user()
    {
        await Manager.CreateAsync("Books", UserA);
        await Manager.CreateAsync("Books", UserB);

        Assert.Equal(UserA, (await Repository.GetAsync("Books", UserA)).UserId);
        Assert.Equal(UserB, (await Repository.FindAsync("Books", UserB)).UserId);
        Assert.Null(await Repository.FindAsync("Films", UserA));
        await Assert.ThrowsAsync<EntityNotFoundException>(() => Repository.GetAsync("Films", UserA));
    }
}
