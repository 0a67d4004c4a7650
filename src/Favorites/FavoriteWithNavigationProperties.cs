/*
 * Concrete pairing of a favorite with its favorite list.
 */
namespace Ixtetor.Galralin.UserFavorites.Favorites;

public class FavoriteWithNavigationProperties : FavoriteWithNavigationPropertiesBase
{
}
