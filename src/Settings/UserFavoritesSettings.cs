/*
 * Holds only one group name constant, UserFavorites, and no setting names.
 */
namespace Ixtetor.Galralin.UserFavorites.Settings;

public static class UserFavoritesSettings
{
    public const string GroupName = "UserFavorites";
}
