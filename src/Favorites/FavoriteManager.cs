/*
 * Concrete favorite manager that inherits create and update unchanged.
 */
namespace Ixtetor.Galralin.UserFavorites.Favorites;

public class FavoriteManager : FavoriteManagerBase
{
    public FavoriteManager(IFavoriteRepository favoriteRepository) : base(favoriteRepository)
    {
    }
}
