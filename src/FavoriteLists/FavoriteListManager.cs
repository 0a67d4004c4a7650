/*
 * Concrete list manager that adds nothing to its base's create and update.
 */
namespace Ixtetor.Galralin.UserFavorites.FavoriteLists;

public class FavoriteListManager : FavoriteListManagerBase
{
    public FavoriteListManager(IFavoriteListRepository favoriteListRepository) : base(favoriteListRepository)
    {
    }
}
