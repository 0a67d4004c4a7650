/*
 * Result shape that carries a favorite together with its favorite list entity.
 */
using Ixtetor.Galralin.UserFavorites.FavoriteLists;

namespace Ixtetor.Galralin.UserFavorites.Favorites;

public abstract class FavoriteWithNavigationPropertiesBase
{
    public Favorite Favorite { get; set; }

    public FavoriteList FavoriteList { get; set; }
}
