/*
 * Runs EF Core queries over favourites in two shapes: plain Favorite rows and
 * FavoriteWithNavigationProperties, which pairs a favourite with its list. Listings and counts
 * pass through ApplyFilter first. The paired forms then go through WithNavigationProperties, a
 * left join against the FavoriteLists set of the same DbContext. Sorting text is parsed by
 * System.Linq.Dynamic.Core, and name lookups are scoped to one user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading;
using System.Threading.Tasks;
using Ixtetor.Galralin.Domain.Entities;
using Ixtetor.Galralin.EntityFrameworkCore;
using Ixtetor.Galralin.UserFavorites.Favorites;
using Microsoft.EntityFrameworkCore;

namespace Ixtetor.Galralin.UserFavorites.EntityFrameworkCore;

public class EfCoreFavoriteRepository : EfCoreRepository<UserFavoritesDbContext, Favorite, Guid>, IFavoriteRepository
{
    public EfCoreFavoriteRepository(UserFavoritesDbContext dbContext) : base(dbContext)
    {
    }

    public virtual async Task<FavoriteWithNavigationProperties> GetWithNavigationPropertiesAsync(
        Guid id, CancellationToken cancellationToken = default)
    {
        // Gives null when no favourite has this id.
        return await WithNavigationProperties(DbSet.Where(e => e.Id == id)).FirstOrDefaultAsync(cancellationToken);
    }

    public virtual async Task<List<FavoriteWithNavigationProperties>> GetListWithNavigationPropertiesAsync(
        string filterText = null, string clientId = null, string name = null, string objectType = null,
        Guid? userId = null, Guid? favoriteListId = null, string sorting = null, int maxResultCount = int.MaxValue,
        int skipCount = 0, CancellationToken cancellationToken = default)
    {
        // Sorting applies to the paired shape, so paths go through its Favorite or FavoriteList
        // member, as in the default "Favorite.Name" or "Favorite.Name desc".
        return await WithNavigationProperties(ApplyFilter(DbSet, filterText, clientId, name, objectType, userId, favoriteListId))
            .OrderBy(string.IsNullOrWhiteSpace(sorting) ? "Favorite.Name" : sorting)
            .Skip(skipCount).Take(maxResultCount).ToListAsync(cancellationToken);
    }

    public virtual async Task<List<Favorite>> GetListAsync(
        string filterText = null, string clientId = null, string name = null, string objectType = null,
        Guid? userId = null, string sorting = null, int maxResultCount = int.MaxValue, int skipCount = 0,
        CancellationToken cancellationToken = default)
    {
        // The list id filter is passed as null, so this form cannot narrow by list, unlike the
        // paired listing and the count.
        return await ApplyFilter(DbSet, filterText, clientId, name, objectType, userId, null)
            .OrderBy(string.IsNullOrWhiteSpace(sorting) ? nameof(Favorite.Name) : sorting)
            .Skip(skipCount).Take(maxResultCount).ToListAsync(cancellationToken);
    }

    public virtual async Task<long> GetCountAsync(
        string filterText = null, string clientId = null, string name = null, string objectType = null,
        Guid? userId = null, Guid? favoriteListId = null, CancellationToken cancellationToken = default)
    {
        // Takes the same filters as GetListWithNavigationPropertiesAsync, so the count matches
        // that listing before paging.
        return await ApplyFilter(DbSet, filterText, clientId, name, objectType, userId, favoriteListId)
            .LongCountAsync(cancellationToken);
    }

    public virtual async Task<Favorite> GetAsync(string name, Guid userId)
    {
        // A missing favourite raises EntityNotFoundException naming it, where FindAsync gives
        // null.
        return await FindAsync(name, userId) ?? throw new EntityNotFoundException(typeof(Favorite), name);
    }

    public virtual async Task<Favorite> FindAsync(string name, Guid userId)
    {
        // Matches the exact name for one user only. The same name under two users is two separate
        // favourites, as with Dune in the tests.
        return await DbSet.FirstOrDefaultAsync(e => e.Name == name && e.UserId == userId);
    }

    // Pairs each favourite with its list, or with null when it is in none.
    protected virtual IQueryable<FavoriteWithNavigationProperties> WithNavigationProperties(IQueryable<Favorite> favorites)
    {
        // The group join into lists followed by DefaultIfEmpty is the LINQ form of a left outer
        // join. An inner join would drop favourites whose FavoriteListId matches no list.
        return from favorite in favorites
               join favoriteList in DbContext.FavoriteLists on favorite.FavoriteListId equals favoriteList.Id into lists
               from favoriteList in lists.DefaultIfEmpty()
               select new FavoriteWithNavigationProperties { Favorite = favorite, FavoriteList = favoriteList };
    }

    protected virtual IQueryable<Favorite> ApplyFilter(IQueryable<Favorite> query, string filterText,
        string clientId, string name, string objectType, Guid? userId, Guid? favoriteListId)
    {
        // filterText matches a substring of ClientId, Name, ObjectType or Description, any one
        // being enough. The other text filters each search one column. Blank text and null ids
        // disable their filter, and given filters combine with AND. For example, filterText "sand"
        // finds only the favourite whose Description is "sand".
        return query
            .Where(e => string.IsNullOrWhiteSpace(filterText) || e.ClientId.Contains(filterText) || e.Name.Contains(filterText)
                || e.ObjectType.Contains(filterText) || e.Description.Contains(filterText))
            .Where(e => string.IsNullOrWhiteSpace(clientId) || e.ClientId.Contains(clientId))
            .Where(e => string.IsNullOrWhiteSpace(name) || e.Name.Contains(name))
            .Where(e => string.IsNullOrWhiteSpace(objectType) || e.ObjectType.Contains(objectType))
            .Where(e => userId == null || e.UserId == userId)
            .Where(e => favoriteListId == null || e.FavoriteListId == favoriteListId);
    }
}
