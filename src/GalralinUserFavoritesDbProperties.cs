using Ixtetor.Galralin.Data;

namespace Ixtetor.Galralin.UserFavorites;

public static class GalralinUserFavoritesDbProperties
{
    public const string ConnectionStringName = "UserFavorites";

    /// <summary>
    /// Both prefix and schema start from the shared Galralin values and are settable so the host can
    /// change them before the data model is built.
    /// </summary>
    public static string DbTablePrefix { get; set; } = GalralinCommonDbProperties.DbTablePrefix;

    public static string DbSchema { get; set; } = GalralinCommonDbProperties.DbSchema;
}
