/*
 * Creates and updates favorites through the injected favorite repository. Both operations first
 * validate the name, object type and client id. Create generates a new id and inserts. Update
 * loads by id, overwrites every field, applies the concurrency stamp and saves.
 */
using Ixtetor.Galralin.Domain.Services;
using Ixtetor.Galralin.Data;
using System;
using System.Threading.Tasks;


namespace Ixtetor.Galralin.UserFavorites.Favorites;

public abstract class FavoriteManagerBase : DomainService
{
    protected IFavoriteRepository _favoriteRepository;

    public FavoriteManagerBase(IFavoriteRepository favoriteRepository)
    {
        _favoriteRepository = favoriteRepository;
    }

    public virtual async Task<Favorite> CreateAsync(
        Guid? favoriteListId, 
        string name, 
        string objectType, 
        Guid userId, 
        string clientId = null, 
        string description = null)
    {
        Check.NotNullOrWhiteSpace(name, nameof(name));
        Check.Length(name, nameof(name), 128, 1);
        // The manager calls NotNullOrWhiteSpace on the object type, while the entity constructor
        // itself only calls NotNull.
        Check.NotNullOrWhiteSpace(objectType, nameof(objectType));
        Check.Length(objectType, nameof(objectType), 512, 3);
        Check.Length(clientId, nameof(clientId), 128);

        // favoriteListId is stored as given; this method does not check that the list exists or
        // belongs to the same user.
        var favorite = new Favorite(
         GuidGenerator.Create(),
         favoriteListId, 
         name, 
         objectType, 
         userId, 
         clientId, 
         description
        );

        return await _favoriteRepository.InsertAsync(favorite);
    }

    public virtual async Task<Favorite> UpdateAsync(
        Guid id,
        Guid? favoriteListId, 
        string name, 
        string objectType, 
        Guid userId, 
        string clientId = null, 
        string description = null, 
        string concurrencyStamp = null )
    {
        Check.NotNullOrWhiteSpace(name, nameof(name));
        Check.Length(name, nameof(name), 128, 1);
        Check.NotNullOrWhiteSpace(objectType, nameof(objectType));
        Check.Length(objectType, nameof(objectType), 512, 3);
        Check.Length(clientId, nameof(clientId), 128);

        // An invalid argument therefore fails before this read.
        var favorite = await _favoriteRepository.GetAsync(id);
        
        // Every field is replaced, so passing null for favoriteListId, clientId or description
        // clears it.
        favorite.FavoriteListId = favoriteListId;
        favorite.Name = name;
        favorite.ObjectType = objectType;
        favorite.UserId = userId;
        favorite.ClientId = clientId;
        favorite.Description = description;
        
        favorite.SetConcurrencyStampIfNotNull(concurrencyStamp);
        
        return await _favoriteRepository.UpdateAsync(favorite);
    }

}
