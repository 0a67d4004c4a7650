/*
 * Creates and updates favorite lists through the injected list repository, and validates input
 * before any repository call. Create builds a list with a freshly generated id and inserts it.
 * Update loads the list by id, overwrites the name, user id and client id, applies the concurrency
 * stamp, then saves.
 */
using Ixtetor.Galralin.Domain.Services;
using Ixtetor.Galralin.Data;
using System;
using System.Threading.Tasks;


namespace Ixtetor.Galralin.UserFavorites.FavoriteLists;

public abstract class FavoriteListManagerBase : DomainService
{
    protected IFavoriteListRepository _favoriteListRepository;

    public FavoriteListManagerBase(IFavoriteListRepository favoriteListRepository)
    {
        _favoriteListRepository = favoriteListRepository;
    }

    public virtual async Task<FavoriteList> CreateAsync(
        string name, 
        Guid userId, 
        string clientId = null)
    {
        Check.NotNullOrWhiteSpace(name, nameof(name));
        Check.Length(name, nameof(name), 128, 1);
        Check.Length(clientId, nameof(clientId), 128);

        var favoriteList = new FavoriteList(
         GuidGenerator.Create(),
         name, 
         userId, 
         clientId
        );

        return await _favoriteListRepository.InsertAsync(favoriteList);
    }

    public virtual async Task<FavoriteList> UpdateAsync(
        Guid id,
        string name, 
        Guid userId, 
        string clientId = null, 
        string concurrencyStamp = null )
    {
        Check.NotNullOrWhiteSpace(name, nameof(name));
        Check.Length(name, nameof(name), 128, 1);
        Check.Length(clientId, nameof(clientId), 128);

        // Validation runs before this read, so bad input fails without a database call.
        var favoriteList = await _favoriteListRepository.GetAsync(id);
        
        favoriteList.Name = name;
        favoriteList.UserId = userId;
        // Every field is overwritten, so leaving out clientId stores null rather than keeping the
        // old value.
        favoriteList.ClientId = clientId;
        
        favoriteList.SetConcurrencyStampIfNotNull(concurrencyStamp);
        
        return await _favoriteListRepository.UpdateAsync(favoriteList);
    }

}
