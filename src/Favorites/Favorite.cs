/*
 * Concrete favorite entity whose constructors pass straight through to the base: one for
 * deserialization, one with full validation.
 */
using System;
using Ixtetor.Galralin.UserFavorites.FavoriteLists;

namespace Ixtetor.Galralin.UserFavorites.Favorites;

public class Favorite : FavoriteBase
{
    protected Favorite()
    {
        /* This constructor is for deserialization / ORM purpose */
    }

    public Favorite(Guid id, Guid? favoriteListId, string name, string objectType, Guid userId, string clientId = null, string description = null)
        : base(id, favoriteListId, name, objectType, userId, clientId, description)
    {
    }
}
