using System;

namespace Ixtetor.Galralin.UserFavorites.FavoriteLists;

public class FavoriteList : FavoriteListBase
{
    protected FavoriteList()
    {
        /* This constructor is for deserialization / ORM purpose */
    }

    /// <summary>
    /// All arguments go to FavoriteListBase, which applies the validation.
    /// </summary>
    public FavoriteList(Guid id, string name, Guid userId, string clientId = null)
        : base(id, name, userId, clientId)
    {
    }
}
