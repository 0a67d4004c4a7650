/*
 * Query contract for favorite lists beyond the generic repository: a filtered, sorted and paged
 * listing, a matching count, and lookups by name plus user id.
 */
using Ixtetor.Galralin.Domain.Repositories;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixtetor.Galralin.UserFavorites.FavoriteLists;

public interface IFavoriteListRepository : IRepository<FavoriteList, Guid>
{
    /// <summary>
    /// With the defaults, skipCount 0 and maxResultCount int.MaxValue, every matching list comes
    /// back in one page.
    /// </summary>
    Task<List<FavoriteList>> GetListAsync(
        string filterText = null,
        string clientId = null,
        string name = null,
        Guid? userId = null,
        string sorting = null,
        int maxResultCount = int.MaxValue,
        int skipCount = 0,
        CancellationToken cancellationToken = default);

    Task<long> GetCountAsync(
        string filterText = null,
        string clientId = null,
        string name = null,
        Guid? userId = null,
        CancellationToken cancellationToken = default);

    Task<FavoriteList> GetAsync(string name, Guid userId);
    
    Task<FavoriteList> FindAsync(string name, Guid userId);

}
