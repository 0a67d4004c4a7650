/*
 * Runs EF Core queries over favourite lists: filtered, sorted and paged listing with a matching
 * count, and lookup of one list by exact name within one user. Listing and counting share
 * ApplyFilter, so a count equals the rows the same filters give before paging. Sorting goes
 * through System.Linq.Dynamic.Core, so the sorting argument is a text expression such as "Name
 * desc".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading;
using System.Threading.Tasks;
using Ixtetor.Galralin.Domain.Entities;
using Ixtetor.Galralin.EntityFrameworkCore;
using Ixtetor.Galralin.UserFavorites.FavoriteLists;
using Microsoft.EntityFrameworkCore;

namespace Ixtetor.Galralin.UserFavorites.EntityFrameworkCore;

public class EfCoreFavoriteListRepository : EfCoreRepository<UserFavoritesDbContext, FavoriteList, Guid>, IFavoriteListRepository
{
    public EfCoreFavoriteListRepository(UserFavoritesDbContext dbContext) : base(dbContext)
    {
    }

    /// <summary>
    /// Filters, then orders by the sorting text or by Name when it is blank, then drops skipCount
    /// rows and keeps at most maxResultCount. With Books, Films and Music, "Name desc" gives Music,
    /// Films, Books, and skip 1 with take 1 leaves Films.
    /// </summary>
    public virtual async Task<List<FavoriteList>> GetListAsync(
        string filterText = null, string clientId = null, string name = null, Guid? userId = null,
        string sorting = null, int maxResultCount = int.MaxValue, int skipCount = 0,
        CancellationToken cancellationToken = default)
    {
        return await ApplyFilter(DbSet, filterText, clientId, name, userId)
            .OrderBy(string.IsNullOrWhiteSpace(sorting) ? nameof(FavoriteList.Name) : sorting)
            .Skip(skipCount).Take(maxResultCount).ToListAsync(cancellationToken);
    }

    public virtual async Task<long> GetCountAsync(
        string filterText = null, string clientId = null, string name = null, Guid? userId = null,
        CancellationToken cancellationToken = default)
    {
        return await ApplyFilter(DbSet, filterText, clientId, name, userId).LongCountAsync(cancellationToken);
    }

    public virtual async Task<FavoriteList> GetAsync(string name, Guid userId)
    {
        // Unlike FindAsync, a missing list raises EntityNotFoundException naming the list instead
        // of giving null.
        return await FindAsync(name, userId) ?? throw new EntityNotFoundException(typeof(FavoriteList), name);
    }

    public virtual async Task<FavoriteList> FindAsync(string name, Guid userId)
    {
        // The same name under another user is a different list. When several rows match, the first
        // the database returns is taken.
        return await DbSet.FirstOrDefaultAsync(e => e.Name == name && e.UserId == userId);
    }

    protected virtual IQueryable<FavoriteList> ApplyFilter(
        IQueryable<FavoriteList> query, string filterText, string clientId, string name, Guid? userId)
    {
        // Each text filter is skipped when null or white space, and userId when null. Text filters
        // match substrings, filterText in either ClientId or Name. All given filters must hold
        // together.
        return query
            .Where(e => string.IsNullOrWhiteSpace(filterText) || e.ClientId.Contains(filterText) || e.Name.Contains(filterText))
            .Where(e => string.IsNullOrWhiteSpace(clientId) || e.ClientId.Contains(clientId))
            .Where(e => string.IsNullOrWhiteSpace(name) || e.Name.Contains(name))
            .Where(e => userId == null || e.UserId == userId);
    }
}
