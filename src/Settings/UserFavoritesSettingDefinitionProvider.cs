/*
 * Setting provider whose Define registers nothing, so it defines no settings.
 */
using Ixtetor.Galralin.Settings;

namespace Ixtetor.Galralin.UserFavorites.Settings;

public class UserFavoritesSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
    }
}
