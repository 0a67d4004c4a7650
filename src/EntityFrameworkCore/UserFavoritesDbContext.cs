/*
 * EF Core context for favourites and favourite lists, mapping both to tables named from the
 * module's table prefix and schema.
 */
using Ixtetor.Galralin.UserFavorites.FavoriteLists;
using Ixtetor.Galralin.UserFavorites.Favorites;
using Microsoft.EntityFrameworkCore;

namespace Ixtetor.Galralin.UserFavorites.EntityFrameworkCore;

public class UserFavoritesDbContext : DbContext
{
    public DbSet<Favorite> Favorites { get; set; }

    public DbSet<FavoriteList> FavoriteLists { get; set; }

    public UserFavoritesDbContext(DbContextOptions<UserFavoritesDbContext> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        builder.Entity<FavoriteList>()
            .ToTable(GalralinUserFavoritesDbProperties.DbTablePrefix + "FavoriteLists", GalralinUserFavoritesDbProperties.DbSchema);
        builder.Entity<Favorite>()
            .ToTable(GalralinUserFavoritesDbProperties.DbTablePrefix + "Favorites", GalralinUserFavoritesDbProperties.DbSchema)
            .HasOne<FavoriteList>().WithMany().HasForeignKey(x => x.FavoriteListId);
    }
}
