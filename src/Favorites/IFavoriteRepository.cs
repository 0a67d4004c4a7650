/*
 * Query contract for favorites: a single or paged lookup joined with the owning list, a plain
 * paged listing, a count, and lookups by name and user id.
 */
using Ixtetor.Galralin.Domain.Repositories;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixtetor.Galralin.UserFavorites.Favorites;

public interface IFavoriteRepository : IRepository<Favorite, Guid>
{
    Task<FavoriteWithNavigationProperties> GetWithNavigationPropertiesAsync(
        Guid id,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// The defaults, skipCount 0 and maxResultCount int.MaxValue, return all matches.
    /// </summary>
    Task<List<FavoriteWithNavigationProperties>> GetListWithNavigationPropertiesAsync(
        string filterText = null,
        string clientId = null,
        string name = null,
        string objectType = null,
        Guid? userId = null,
        Guid? favoriteListId = null,
        string sorting = null,
        int maxResultCount = int.MaxValue,
        int skipCount = 0,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// This plain list takes no favoriteListId filter, while the navigation-property list and the
    /// count both do.
    /// </summary>
    Task<List<Favorite>> GetListAsync(
        string filterText = null,
        string clientId = null,
        string name = null,
        string objectType = null,
        Guid? userId = null,
        string sorting = null,
        int maxResultCount = int.MaxValue,
        int skipCount = 0,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The count takes the same filters as GetListWithNavigationPropertiesAsync, so it can give the
    /// total for that paged list.
    /// </summary>
    Task<long> GetCountAsync(
        string filterText = null,
        string clientId = null,
        string name = null,
        string objectType = null,
        Guid? userId = null,
        Guid? favoriteListId = null,
        CancellationToken cancellationToken = default);

    Task<Favorite> GetAsync(string name, Guid userId);

    Task<Favorite> FindAsync(string name, Guid userId);

}
